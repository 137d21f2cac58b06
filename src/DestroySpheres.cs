/*
 * Destroys this object when it enters a collider named DeadZoneBox1, DeadZoneBox2 or DeadZoneBox3.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroySpheres : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "DeadZoneBox1" || other.gameObject.name == "DeadZoneBox2" || other.gameObject.name == "DeadZoneBox3")
		{
			Destroy(gameObject);
		}
	}
}
