/*
 * Draws an IMGUI panel of two icon boxes and a button whose left edge is MyBoxLeft; pressing space
 * starts AnimateBox to slide the panel in or out. ExecuteInEditMode makes it draw in the editor as
 * well.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class CarMenuScript : MonoBehaviour
{
	
	public float MyBoxLeft = -200;
	public Texture icon;
	public Texture icon2;
	public GUISkin blankSkin;
	
	
	void OnGUI ()
	{
        GUI.skin = blankSkin;
			
		Rect MyBox= new Rect(MyBoxLeft, 20 , 220, 720);
		Rect myButton = new Rect(MyBoxLeft, 160 , 120, 30);
		Rect MyBox2 = new Rect(MyBoxLeft, 200 , 120, 120);
		
		GUI.Box (MyBox, icon);
		GUI.Button (myButton, "Click");
		GUI.Box (MyBox2, icon2);
}
	
void Update(){
	if(Input.GetKeyDown("space"))
		StartCoroutine(AnimateBox());	
	}
	
/// <summary>
/// Slides MyBoxLeft 5 units per frame from -200 to 20, or from 20 back to -200.
/// </summary>
public IEnumerator AnimateBox(){
		// Only the exact end values start a slide, so pressing space mid-slide (for example at
		// -195) ends the new coroutine at once.
		if(MyBoxLeft==-200){
			while(MyBoxLeft<20){
				MyBoxLeft+=5;
				yield return null;
			}
		}
		else if(MyBoxLeft==20){
			while(MyBoxLeft>-200){
				MyBoxLeft-=5;
				yield return null;
			}
		}
	}
}
