/*
 * On collision with an object tagged "Hardle" or "buildings", vibrates the device and plays the
 * crash clip once through the camera's audio.
 */
using UnityEngine;

public class CrashSound : MonoBehaviour {

	public Camera Main2dCamera;
	public AudioClip Crashsound;


	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Hardle"||collision.gameObject.tag == "buildings") {
			Handheld.Vibrate();
			Main2dCamera.audio.PlayOneShot(Crashsound);
		}
		}
}
