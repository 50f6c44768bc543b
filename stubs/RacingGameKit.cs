// Stand-in for the racing kit (namespace RacingGameKit), an outside racing engine that is not rebuilt
// here. A plain kit with only the members the game's scripts and the example's host part call: the
// race manager registers the racers, hands the race camera its target and the countdown through
// IRGKCamera while the intro runs, runs the race clock from StartRace, and takes the finish line's
// trigger to end a lap, and the race after the last; the car's engine reads its speed from the
// rigidbody the host drives.
using System.Collections.Generic;
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Manager : MonoBehaviour
	{
		public int RaceLaps = 3;
		public int RaceActiveLap = 1;
		public bool IsRaceFinished;
		public float TimeCurrent;
		public float TimeTotal;
		public List<Racer_Register> RegisteredRacers = new List<Racer_Register>();
		/// <summary>The race camera, driven through IRGKCamera.</summary>
		public GameObject RaceCamera;

		private Interfaces.IRGKCamera raceCamera;
		private int countDown = 3;
		private float countTime;
		private bool racing;

		void Start()
		{
			raceCamera = RaceCamera.GetComponent(typeof(Interfaces.IRGKCamera)) as Interfaces.IRGKCamera;
			raceCamera.TargetVehicle = RegisteredRacers.Find(r => r.IsPlayer).transform.FindChild("_CameraTarget");
			raceCamera.TargetObjects = RegisteredRacers.ConvertAll(r => r.transform);
			raceCamera.IsStartupAnimationEnabled = true;
			raceCamera.CurrentCount = countDown;
		}

		void Update()
		{
			if (racing)
			{
				if (!IsRaceFinished)
				{
					TimeCurrent += Time.deltaTime;
					TimeTotal += Time.deltaTime;
				}
			}
			else if (countDown > 0)
			{
				// The countdown runs while the intro plays, a count a second, and holds at 0.
				countTime += Time.deltaTime;
				if (countTime >= 1)
				{
					countTime -= 1;
					raceCamera.CurrentCount = --countDown;
				}
			}
		}

		public void StartRace()
		{
			raceCamera.IsStartupAnimationEnabled = false;
			racing = true;
			foreach (Racer_Register racer in RegisteredRacers)
				if (!racer.IsPlayer && Minimap.Instance != null) Minimap.Instance.AddEnemy(racer.transform);
		}

		/// <summary>The finish line: the player crossing it ends a lap, and the race after the last.</summary>
		void OnTriggerEnter(Collider other)
		{
			if (!racing || IsRaceFinished || other.tag != "Player") return;
			if (RaceActiveLap >= RaceLaps) IsRaceFinished = true;
			else
			{
				RaceActiveLap++;
				TimeCurrent = 0;
			}
		}
	}

	/// <summary>Registers its car with the race manager as it wakes.</summary>
	public class Racer_Register : MonoBehaviour
	{
		public bool IsPlayer;
		public float RacerDistance;

		void Awake()
		{
			((Race_Manager)GameObject.Find("_RaceManager").GetComponent(typeof(Race_Manager))).RegisteredRacers.Add(this);
		}
	}

	public class RGK_CameraPositionHelper : MonoBehaviour
	{
		public bool BackCamera;
		public float FieldOfValue = 60;
	}

	public class CustomCar_HumanController : MonoBehaviour
	{
		public RGKCar.RGKCar_Engine CarEngine;
		public bool externalRecover;

		void Awake()
		{
			CarEngine = GetComponent<RGKCar.RGKCar_Engine>();
		}

		/// <summary>Stands the car upright where it is, at rest.</summary>
		public void RecoverCar()
		{
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			rigidbody.velocity = new Vector3();
			Debug.Log("car recovered", gameObject);
		}
	}
}

namespace RacingGameKit.RGKCar
{
	/// <summary>Speed from the car's rigidbody; gear and RPM follow it through five even bands.</summary>
	public class RGKCar_Engine : MonoBehaviour
	{
		public float SpeedAsKM;
		public float RPM = 800;
		public int Gear;

		void Update()
		{
			SpeedAsKM = rigidbody.velocity.magnitude * 3.6f;
			Gear = SpeedAsKM < 1 ? 0 : System.Math.Min(5, 1 + (int)(SpeedAsKM / 50));
			RPM = 800 + (Gear == 5 ? SpeedAsKM - 200 : SpeedAsKM % 50) * 120;
		}
	}
}

namespace RacingGameKit.Interfaces
{
	public interface IRGKCamera
	{
		Transform TargetVehicle { set; }
		List<Transform> TargetObjects { get; set; }
		bool IsStartupAnimationEnabled { set; }
		int CurrentCount { set; }
	}
}

namespace RacingGameKit.AI
{
	/// <summary>Holds the namespace InGameGUI uses; the kit's AI drivers are not part of this stand-in.</summary>
	internal static class Namespace
	{
	}
}
