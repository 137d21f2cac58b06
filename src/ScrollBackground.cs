/*
 * Scrolls the material's texture sideways, its offset growing by Speed each second of game time.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
	public float Speed;
	
	public void Update()
	{
		renderer.material.mainTextureOffset = new Vector2(Time.time * Speed, 0);
	}
}
