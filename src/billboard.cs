/*
 * Each frame, turns this object to face the object named "_GameCamera", found once in Start,
 * keeping world up as up.
 */
using UnityEngine;

public class billboard : MonoBehaviour
{
	private GameObject camObj;

	private void Start()
	{
		this.camObj = GameObject.Find("_GameCamera");
	}

	private void Update()
	{
		base.transform.LookAt(this.camObj.transform.position, Vector3.up);
	}
}
