/*
 * Draws a dial in the lower middle of the screen and a needle rotated by the static speed, which
 * is shared by every instance.
 */
using System;
using UnityEngine;

[Serializable]
public class Speedo : MonoBehaviour
{
	public Texture2D dialTex;

	public Texture2D needleTex;

	public Vector2 dialPos;

	public float topSpeed;

	public float stopAngle;

	public float topSpeedAngle;

	[NonSerialized]
	public static float speed;

	private float xPos;

	private float yPos;

	public virtual void OnGUI()
	{
		this.xPos = Screen.width;
		this.yPos = Screen.height;
		GUI.DrawTexture(new Rect(0.52f * this.xPos, 0.7f * this.yPos, 0.18f * this.xPos, 0.29f * this.yPos), this.dialTex);
		Vector2 pivot = new Vector2(0.52f * this.xPos + 0.18f * this.xPos / 2f, 0.7f * this.yPos + 0.29f * this.yPos / 2f);
		Matrix4x4 matrix = GUI.matrix;
		float t = Speedo.speed / this.topSpeed;
		// Lerp clamps t to 0..1, so speeds at or above topSpeed pin the needle at topSpeedAngle;
		// speed 60 of 120 gives the halfway angle.
		float angle = Mathf.Lerp(this.stopAngle, this.topSpeedAngle, t);
		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture(new Rect(pivot.x, pivot.y - 0.08f * this.yPos / 2f, 0.1f * this.xPos, 0.08f * this.yPos), this.needleTex);
		// Restores the saved matrix so later GUI drawing is not rotated.
		GUI.matrix = matrix;
	}
}
