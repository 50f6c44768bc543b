/*
 * Plays a crash sound on collisions, with the volume scaled by how hard and how directly the
 * impact hits. OnCollisionEnter builds a factor from the relative speed and from how closely the
 * impact direction lines up with the contact normal. It maps that factor into 0.5 to 1, and Crash
 * plays the clip only above 0.8.
 */
using UnityEngine;

public class crashScript : MonoBehaviour
{
	private void Awake()
	{
		this.carAudio = base.gameObject.AddComponent<AudioSource>();
		this.carAudio.loop = false;
		this.carAudio.playOnAwake = false;
		this.carAudio.Stop();
		this.crashTime = this.crashHighSpeedSound.length;
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnCollisionEnter(Collision collInfo)
	{
		if (collInfo.contacts.Length > 0)
		{
			// Example: a head-on hit at 12.5 units/s gives 1 × 1 = 1, which maps to 1 and plays at
			// full volume. At 5 units/s the result is 0.4, which maps to 0.7 and stays silent.
			float normalizedVelocity = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 0.08f) * Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
			normalizedVelocity = normalizedVelocity * 0.5f + 0.5f;
			this.Crash(normalizedVelocity);
		}
	}
	public void Crash(float volumeFactor)
	{
		if (volumeFactor > 0.8f)
		{
			this.carAudio.PlayOneShot(this.crashHighSpeedSound, this.crashHighVolume * volumeFactor);
		}
	}
	public AudioClip crashHighSpeedSound;
	public float crashHighVolume = 1f;

	private float crashTime = 0.2f;
	private int crashesStarted;
	private AudioSource carAudio;
}
