using UnityEngine;

public class CrashControllerCSharp : MonoBehaviour {
	public AudioClip crashHighSpeedSound; // The sound of a high speed crash.
	public float crashHighVolume = 1.0f; // The volume of a crash at top speed.	
	float crashTime = 0.2f; // The time between crashes.
	int crashesStarted = 0;

	AudioSource carAudio; // Reference to the AudioSource that plays audio clips.

	void Awake() {
		carAudio = gameObject.AddComponent<AudioSource>();	
		carAudio.loop = false;	
		carAudio.playOnAwake = false;	
		carAudio.Stop();

		// crashHighSpeedSound must be assigned before Awake, or reading its length throws.
		crashTime = crashHighSpeedSound.length;	
	}
	
	// When a collision enters.
	void OnCollisionEnter(Collision collInfo) {		
		if (collInfo.contacts.Length > 0) {
			// Speed 10 head-on: 10*0.08=0.8 times Clamp01(0.3+1)=1 gives 0.8; glancing hits scale
			// lower.
			float normalizedVelocity = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 0.08f) * Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
			// Maps 0..1 into 0.5..1, e.g. 0.8 becomes 0.9, so collisions always pass the 0.3
			// check.
			normalizedVelocity = normalizedVelocity * 0.5f + 0.5f;
			Crash(normalizedVelocity);
		}
	}

	// Trigger a crashing sound.
	public void Crash(float volumeFactor) {
		if (volumeFactor > 0.3f) {	
			carAudio.PlayOneShot(crashHighSpeedSound, crashHighVolume * volumeFactor);
		}
	}
}
