/*
 * Counts Sand-tagged contacts from both collisions and triggers; other code can read the running
 * count through the static Instance.
 */
using UnityEngine;

public class CheckCarOnSand : MonoBehaviour {
	public static CheckCarOnSand Instance;
	/// <summary>
	/// Each entry adds one and each exit subtracts one, so zero means nothing tagged Sand is
	/// touching.
	/// </summary>
	public int jerkActive = 0;
	// Use this for initialization
	void Start () {
		// Instance holds whichever object ran Start last.
		Instance = this;
	}
	
	void OnCollisionEnter (Collision collision) {
		// For collisions, only a rigidbody's tag is checked.
		if(collision.rigidbody != null && collision.rigidbody.tag.Equals("Sand")){
			Debug.Log("Sand OnCollisionEnter", gameObject);
			jerkActive++;
		}	
	}	
	
	void OnCollisionExit(Collision collision){
		if(collision.rigidbody != null && collision.rigidbody.tag.Equals("Sand") ){
			Debug.Log("Sand OnCollisionExit", gameObject);
			jerkActive--;
		}			
	}	
	
	
	void OnTriggerEnter (Collider other) {
		if((other.gameObject.tag.Equals("Sand"))){
			Debug.Log("Sand OnTriggerEnter", gameObject);

			jerkActive++;
		}	
	}	
	
	void OnTriggerExit(Collider other){
		if((other.gameObject.tag.Equals("Sand"))){
			Debug.Log("Sand OnTriggerExit", gameObject);

			jerkActive--;
		}			
	}	
}
