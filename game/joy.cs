using UnityEngine;

[System.Serializable]
public class joy : MonoBehaviour
{			
	private GUITexture gui2;
	private Rect defaultRect;
	
	void  Start ()
	{
	
		// Places the texture 35% across and 5% up, 70% wide and full height. pixelInset returns a
		// copy, so the changed copy is written back.
		gui2 = GetComponent<GUITexture>();		
		Rect inset = gui2.pixelInset;
		inset.x = Screen.width*0.35f;
		inset.y = Screen.height*0.05f;
		inset.width = Screen.width*0.7f;
		inset.height = Screen.height;
		gui2.pixelInset = inset;
	
		defaultRect = gui2.pixelInset;
	
	}
	void  Update ()
	{
	
	}
}
