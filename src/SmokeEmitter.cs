/*
 * Turns off emission on the attached legacy particle emitter every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SmokeEmitter : MonoBehaviour
{
	public virtual void Update()
	{
		particleEmitter.emit = false;
	}
}
