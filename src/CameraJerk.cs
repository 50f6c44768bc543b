/*
 * Follows a vehicle with a damped chase camera, lets the player step through fixed camera points
 * carried by the vehicle, widens field of view with speed and adds a small back-and-forth roll.
 * LateUpdate notices a new target and rebuilds the point list with SetCameraPoints, then runs
 * ProcessCameraAction for placement and view cycling, then applies the roll. Update runs
 * ProcessFoV on its own. CurrentCameraPosition of -1 means the chase view, and any other value
 * indexes CameraPositions. On a fixed point, target is set to null while target_cache keeps the
 * vehicle, which halts the chase placement without counting as a target change.
 */
using UnityEngine;
using System.Collections.Generic;
using RacingGameKit;
using SmartAssembly.Attributes;

public class CameraJerk : MonoBehaviour, RacingGameKit.Interfaces.IRGKCamera {

	public int LockFPSTo = 30;
	public int CurrentCameraPosition = -1;
	
	/// <summary>
	/// Roll limits in degrees; curSpeed is the roll rate in degrees per second, and its sign is the
	/// current direction.
	/// </summary>
	public float MinJerkAngle = -0.1f; 
	public float MaxJerkAngle = 0.1f;
	public float JerkSpeed = 40.0f;
	private float curSpeed = 40.0f;
	
	public Transform target;
	/// <summary>
	/// Last vehicle seen in LateUpdate; it outlives target being nulled on fixed views, so FoV,
	/// roll and the return to chase still know the vehicle.
	/// </summary>
	private Transform target_cache = null;
	
	private Camera CameraComponent;
	private int camera_fov_cache;
	
	private List<Transform> targetObjects;
	public bool DisableTargetChange = false;
	private bool isStartupAnimationEnabled = false;
	private int currentCountDown = 0;
	private int currentTarget = 0;
	
	private List<RGK_CameraPositionHelper> CameraPositions;
	private RGK_CameraPositionHelper BackCameraPosition;
	
	private bool PositionChanging;
	
	public OutsideCameraSettings GameCameraSettings;

	[SmartAssembly.Attributes.DoNotObfuscateAttribute]
	[System.Serializable]
	public class DynamicFoVSettings
	{
		public AnimationCurve ActionFovEffectCurve;
		
		public bool Enabled = true;
		public float StartSpeed = 20;
		public float MaxSpeed = 250;
		
		public float MinFov = 60;
		public float MaxFov = 70;
	}
		
	[System.Serializable]
	public class StarUpCameraAnimationValues
	{
		public float CameraAngle;
		public float CameraHeight = 3;
		public float CameraDistance = 9;
	}
		
	[System.Serializable]
	public class StartUpAnimation
	{
		public StarUpCameraAnimationValues Second3;
		public StarUpCameraAnimationValues Second2;
		public StarUpCameraAnimationValues Second1;
		public StarUpCameraAnimationValues Second0;
	}
	
	[System.Serializable]
	public class OutsideCameraSettings
	{
		public float CameraAngle;
		public float Distance = 9.0f;
		public float Height = 3.0f;
		public float HeightDamping = 3.5f;
		public float RotationDamping = 2.0f;
		
	}

	public DynamicFoVSettings DynamicFOVSettings;
	public StartUpAnimation CamAnimations;
	
	private float NewFov;
	private float SpeedAsKM;
	private float FovDif;
	private float ActualFov;
		
	public float curJerkAngle = 0;
	
	#region IRGKCamera implementation
	public Transform TargetVehicle {
		set {
			target = value;
		}
	}

	private Quaternion rotBK;
	#endregion
	#region IRGKCamera implementation
	public List<Transform> TargetObjects {
		get {
			return this.targetObjects;
		}
		set {
			this.targetObjects = value;
		}
	}
	#endregion
	#region IRGKCamera implementation
	
	public bool IsStartupAnimationEnabled {
		set {
			this.isStartupAnimationEnabled = value;
		}
	}
	#endregion
	#region IRGKCamera implementation
	
	public int CurrentCount {
		set {
			this.currentCountDown = value;
		}
	}
	
	#endregion
	// Use this for initialization
	void Start () {
	
		// Caps the whole application's frame rate, not just this camera.
		Application.targetFrameRate = this.LockFPSTo;
		CameraComponent = (Camera)transform.GetComponent(typeof(Camera));
		target_cache = target;
		SetCameraPoints();
		curSpeed = JerkSpeed;
		raycastLayers = ~ignoreLayers; 
		
		GameObject raceman = GameObject.Find("_RaceManager");
		RaceManager = (Race_Manager)raceman.GetComponent(typeof(Race_Manager));
		
	}
	
	public LayerMask ignoreLayers = -1;
	private RaycastHit hit = new RaycastHit();
	
	protected Race_Manager RaceManager;
	
	public EndCam endCam;
	LayerMask raycastLayers  = -1; 
	
	void LateUpdate()
	{
		
		// A null target is not a change, so switching to a fixed point (which nulls target) does
		// not reset the view list.
		if(target_cache != target && target != null)
		{
			target_cache = target;
			SetCameraPoints();
		}
			
		if(target_cache != null)
		{	
            ProcessCameraAction();
			
			// Needs the target to have a parent with a rigidbody; roll only runs above 5 m/s while
			// the sand check's jerkActive is positive.
			if (target_cache.parent.rigidbody.velocity.magnitude > 5 && CheckCarOnSand.Instance.jerkActive > 0)
			{
				// Example at 30 fps with JerkSpeed 40: one step is about 1.33 degrees, far past
				// the ±0.1 range, so from 0 the angle clamps to 0.1 and reverses, then clamps to
				// -0.1 and reverses, flipping between the limits each frame.
				curJerkAngle += curSpeed * Time.deltaTime;
				if (curJerkAngle > MaxJerkAngle){
					curJerkAngle = MaxJerkAngle;
					curSpeed = JerkSpeed * -1;
				}
				if (curJerkAngle < MinJerkAngle){
					curJerkAngle = MinJerkAngle;
					curSpeed = JerkSpeed * 1;
				}
				// Degrees to radians; this rotation about the view axis is applied after the follow
				// position and LookAt, so it adds to that frame's roll.
				transform.RotateAround(transform.forward,Mathf.Deg2Rad*curJerkAngle);
			}
		} 		
	}
	
	void Update () 
	{
		if(this.target_cache != null)
		{
			this.ProcessFoV();
		}
	}
	
	void ProcessFoV ()
	{
		if(this.DynamicFOVSettings.Enabled)
		{			

			// Raises StartSpeed to at least 1 in the stored settings themselves.
			if(this.DynamicFOVSettings.StartSpeed < 1)
				this.DynamicFOVSettings.StartSpeed = 1;

			// Metres per second times 3.6 gives km/h.
			this.SpeedAsKM = this.target_cache.parent.rigidbody.velocity.magnitude * 3.6f;
			this.FovDif = this.DynamicFOVSettings.MaxFov - this.DynamicFOVSettings.MinFov;

			// Only the chase view is driven here; fixed points set their own FoV when selected.
			if(this.CurrentCameraPosition == -1)
            {         
                if(this.SpeedAsKM >= this.DynamicFOVSettings.StartSpeed)
               	{
					// MaxSpeed divides the speed above StartSpeed, so the curve input reaches 1 at
					// StartSpeed plus MaxSpeed. Example: 145 km/h with defaults gives (145-20)/250
					// = 0.5; with a linear curve that is 60 + 10*0.5 = 65. Below StartSpeed the
					// FoV keeps its last value.
					this.NewFov = this.DynamicFOVSettings.ActionFovEffectCurve.Evaluate((this.SpeedAsKM - this.DynamicFOVSettings.StartSpeed) / this.DynamicFOVSettings.MaxSpeed);
					this.ActualFov = this.DynamicFOVSettings.MinFov + this.FovDif * this.NewFov;
					this.CameraComponent.fov = this.ActualFov;
                }
            }
        }
	}
	
	void SetCameraPoints ()
	{
		if (target_cache != null)
		{			
			Transform points;
			// Camera points are looked up under the target's parent, in a child named
			// "_CameraLocations".
			points = target_cache.parent.FindChild("_CameraLocations");
			// A target without locations gets an empty list, so the cycle stays on the chase view.
			this.CameraPositions = new List<RGK_CameraPositionHelper>();
			
			if(points != null)
			{
				Component[] childs = points.GetComponentsInChildren(typeof(RGK_CameraPositionHelper));
				foreach(RGK_CameraPositionHelper helper in childs)
				{
					// Helpers flagged as back cameras are left out of the cycle.
					if (!helper.BackCamera){
						CameraPositions.Add(helper);
					}
				}
			}	
		}
		// A new target starts in the chase view.
		this.CurrentCameraPosition = -1;
	}

	bool finishEnabled;
	void ProcessCameraAction () 
	{
		// Skipped while a fixed point is active, because that view nulls target.
		if(target != null)
		{
			float wantedAngle = target.eulerAngles.y + this.GameCameraSettings.CameraAngle;
			float wantedHeight = target.position.y + this.GameCameraSettings.Height;
		
			float currentAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
	
			// LerpAngle takes the short way across 0/360. The damping times deltaTime is the share
			// of the remaining gap closed per frame, e.g. 2 at 30 fps is about 0.067.
			currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, this.GameCameraSettings.RotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.GameCameraSettings.HeightDamping * Time.deltaTime);
			
			
			
			Quaternion currentRotation = Quaternion.Euler(0, currentAngle, 0);
			
			Vector3 position = target.position;
	
			// Places the camera Distance metres behind the target along the smoothed yaw, then
			// replaces its height with the smoothed height.
			position -= currentRotation * Vector3.forward * this.GameCameraSettings.Distance;
	
			position.y = currentHeight;
	
			
			
			transform.position = position;
			transform.LookAt(target);
		}
			
		if(this.CurrentCameraPosition == -1)
		{
			// Back in chase view the camera is detached from the vehicle it was parented to on a
			// fixed point.
			transform.parent = null;
		
			if(this.target == null && this.target_cache != null)
				this.target = target_cache;
			
			if(!this.isStartupAnimationEnabled)
			{
				// finishEnabled makes this one-shot: at race end the chase view swings to a
				// 90-degree side angle and endCam is switched on once.
				if(RaceManager.IsRaceFinished && !finishEnabled) {
					this.GameCameraSettings.CameraAngle = 90;
					finishEnabled = true;
					endCam.enabled = true;
					
					Debug.Log("endcam on");
				

				}
			}
			else
			{
				// The countdown value picks a preset that overwrites GameCameraSettings, so the
				// last preset applied stays in effect afterwards; values outside 0–3 reuse the
				// 3-second preset.
				switch (this.currentCountDown)
				{
					case 3:
					this.GameCameraSettings.CameraAngle = this.CamAnimations.Second3.CameraAngle;
					this.GameCameraSettings.Height = this.CamAnimations.Second3.CameraHeight;
					this.GameCameraSettings.Distance = this.CamAnimations.Second3.CameraDistance;
					
					break;
					
					case 2:
					this.GameCameraSettings.CameraAngle = this.CamAnimations.Second2.CameraAngle;
					this.GameCameraSettings.Height = this.CamAnimations.Second2.CameraHeight;
					this.GameCameraSettings.Distance = this.CamAnimations.Second2.CameraDistance;
					break;
					
					case 1:
					this.GameCameraSettings.CameraAngle = this.CamAnimations.Second1.CameraAngle;
					this.GameCameraSettings.Height = this.CamAnimations.Second1.CameraHeight;
					this.GameCameraSettings.Distance = this.CamAnimations.Second1.CameraDistance;
					break;
					
					case 0:
					this.GameCameraSettings.CameraAngle = this.CamAnimations.Second0.CameraAngle;
					this.GameCameraSettings.Height = this.CamAnimations.Second0.CameraHeight;
					this.GameCameraSettings.Distance = this.CamAnimations.Second0.CameraDistance;
					break;
					
					default:
					this.GameCameraSettings.CameraAngle = this.CamAnimations.Second3.CameraAngle;
					this.GameCameraSettings.Height = this.CamAnimations.Second3.CameraHeight;
					this.GameCameraSettings.Distance = this.CamAnimations.Second3.CameraDistance;
					break;
				}
			}
		}

		// The GUI flag is cleared here so one GUI press causes one step.
		if(Input.GetButtonDown("CameraChange") || InGameGUI.cameraChanged)
        {
			InGameGUI.cameraChanged =false;
			// Steps -1, 0, …, Count-1 and back to -1; with no points Count-1 is -1, so the chase
			// view stays put.
			if (this.CurrentCameraPosition == (CameraPositions.Count - 1))
			{
				this.CurrentCameraPosition = -1;
			
                
			}
            else
            {
				this.CurrentCameraPosition++;
                PositionChanging = true;
            }
			
			
			
			if(PositionChanging)
            {
				// Parenting to the point's parent keeps the camera riding with the vehicle;
				// clearing target stops the chase code from moving it.
				transform.parent = this.CameraPositions[this.CurrentCameraPosition].transform.parent;
				transform.position = this.CameraPositions[this.CurrentCameraPosition].transform.position;
				transform.rotation = this.CameraPositions[this.CurrentCameraPosition].transform.rotation;
				this.CameraComponent.fov = this.CameraPositions[this.CurrentCameraPosition].FieldOfValue;
				this.target = null;
				PositionChanging = false;
            }
 
		}
	}	
	
}
