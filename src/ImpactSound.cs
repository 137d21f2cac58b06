/*
 * Plays the impact clip on collisions at relative speed 5 or more.
 */
using UnityEngine;

[System.Serializable]
public class ImpactSound : MonoBehaviour {
public AudioClip impact;
	public void OnCollisionEnter( Collision hit){
		if(hit.relativeVelocity.magnitude >= 5){
		audio.PlayOneShot(impact);
		}
	}
}
