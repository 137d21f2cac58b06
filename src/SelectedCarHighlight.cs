/*
 * Deactivates its own GameObject the first time Update runs.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectedCarHighlight : MonoBehaviour
{
	public virtual void Update()
	{
		gameObject.SetActive(false);
	}
}
