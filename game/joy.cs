using UnityEngine;

[System.Serializable]
public class joy : MonoBehaviour
{			
	private GUITexture gui2;
	private Rect defaultRect;
	
	void  Start ()
	{
	
		// Places the texture 35% across and 5% up, 70% wide and full height. pixelInset returns a
		// copy, so each field is written back.
		gui2 = GetComponent<GUITexture>();		
		Rect inset = gui2.pixelInset;
		inset.x = Screen.width*0.35f;
		gui2.pixelInset = inset;
		inset = gui2.pixelInset;
		inset.y = Screen.height*0.05f;
		gui2.pixelInset = inset;
		inset = gui2.pixelInset;
		inset.width = Screen.width*0.7f;
		gui2.pixelInset = inset;
		inset = gui2.pixelInset;
		inset.height = Screen.height;
		gui2.pixelInset = inset;
	
		defaultRect = gui2.pixelInset;
	
	}
	void  Update ()
	{
	
	}
	void Main () {}
}
