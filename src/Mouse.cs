/*
 * Draws a crosshair texture at the mouse only on the frame the Fire1 button goes down.
 */
using UnityEngine;

[System.Serializable]
public class Mouse : MonoBehaviour {

	public Texture2D crosshairTexture;
	public bool isshow;
   
    public virtual void Start () {
	}
	
	public virtual void OnGUI () {
		if (isshow==true)
		{
			Vector2 mousePosition=Event.current.mousePosition;
			// With a 64-pixel texture, the rect starts 32 pixels up and left of the cursor and is
			// 32 pixels square.
			GUI.DrawTexture(new Rect(mousePosition.x-crosshairTexture.width/2,mousePosition.y-crosshairTexture.height/2,crosshairTexture.width/2,crosshairTexture.height/2),crosshairTexture);
		}
	}
	
	public virtual void Update () {
		if (Input.GetButtonDown("Fire1"))
		{
			isshow=true;
		}
		else
		{
		   isshow=false;
		}
	}
}
