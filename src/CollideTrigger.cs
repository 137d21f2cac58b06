/*
 * Logs a message when an object named Ground enters this trigger.
 */
using UnityEngine;

public class CollideTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider myTrigger)
	{
		if(myTrigger.gameObject.name == "Ground")
			Debug.Log("Touched the ground!");

	}
	}
