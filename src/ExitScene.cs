/*
 * Loads the SelectCarMenu scene whenever Escape, which is the Android back key in Unity, is
 * pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitScene : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("SelectCarMenu");
		}
	}
}
