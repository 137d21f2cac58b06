/*
 * Deletes every PlayerPrefs key on each frame while this component is active.
 */
using System;
using UnityEngine;

[Serializable]
public class DeletePrefrences : MonoBehaviour
{
	public virtual void Update()
	{
		PlayerPrefs.DeleteAll();
	}
}
