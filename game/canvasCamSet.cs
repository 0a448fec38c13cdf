using UnityEngine;

public class canvasCamSet : MonoBehaviour {

	public Canvas myCanvas;
	public Camera playerCam,storeCam;
	public GameObject topBar, shopGrafix;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// When neither object is active, the canvas keeps its last camera.
		if (topBar.activeSelf)
			myCanvas.worldCamera = playerCam;
		else if (shopGrafix.activeSelf)
			myCanvas.worldCamera = storeCam;
	}
}
