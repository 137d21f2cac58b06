/*
 * When an object named FinishObject enters the trigger, spawns ten copies of sphere at point's
 * position, one every three seconds, the first after three seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CreateSpheres : MonoBehaviour
{
	public GameObject sphere;

	public GameObject point;

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "FinishObject")
		{
			for (int i = 0; i < 10; i++)
			{
				yield return new WaitForSeconds(3);
				Instantiate(sphere, point.transform.position, Quaternion.identity);
			}
		}
	}
}
