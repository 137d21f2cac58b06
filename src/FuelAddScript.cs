/*
 * When an object named Frame enters, sets FuelBarScript.health to 1.02 and plays Sound. It then
 * hides this object and destroys it once the clip's length has passed.
 */
using System;
using UnityEngine;

[Serializable]
public class FuelAddScript : MonoBehaviour
{
	public float fuelValue = 1.02f;

	public AudioClip Sound;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Frame")
		{
			FuelBarScript.health = 1.02f;
			audio.PlayOneShot(Sound);
			renderer.enabled = false;
			Destroy(gameObject, Sound.length);
		}
	}
}
