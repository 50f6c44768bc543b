/*
 * Runs the intro camera fly-in before a race. Start places the intro camera at StartPos aimed at
 * the race camera's target and disables the race camera. Update moves the intro camera in a
 * straight line toward EndPos over AnimTime seconds; with AnimTime 4, one second in puts it 25% of
 * the way. It then switches to the race camera, disables itself and calls StartRace once.
 */
using UnityEngine;

public class StartUpCamAnim : MonoBehaviour
{
	private void Awake()
	{
		// Resets the time scale so deltaTime advances, since the fly-in is timed from it.
		Time.timeScale = 1f;
	}
	private void Start()
	{
		this.StartUpCam.transform.position = this.StartPos.position;
		this.StartUpCam.transform.LookAt(this.RaceCam.target);
		this.RaceCam.camera.enabled = false;
		Camera.SetupCurrent(this.StartUpCam);
		this.velDir = this.EndPos.position - this.StartPos.position;
	}

	private void Update()
	{
		if (this.time > this.AnimTime)
		{
			this.RaceCam.camera.enabled = true;
			Camera.SetupCurrent(this.RaceCam.gameObject.GetComponent<Camera>());
			this.StartUpCam.enabled = false;
			// Disabling this component stops Update, so StartRace is reached only once.
			base.enabled = false;
			this._RaceManager.StartRace();
		}
		else
		{
			this.time += Time.deltaTime;
			this.StartUpCam.transform.position = this.StartPos.position + this.velDir * (this.time / this.AnimTime);
			this.StartUpCam.transform.LookAt(this.RaceCam.target);
		}
	}

	public Camera StartUpCam;

	public CameraJerk RaceCam;

	public Transform StartPos;

	public Transform EndPos;

	private Vector3 velDir;

	private float time;

	public float AnimTime = 4f;

	public RacingGameKit.Race_Manager _RaceManager;
}
