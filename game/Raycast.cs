/*
 * Places moveThis wherever the mouse ray from the main camera hits. While the left button is held
 * it spawns createThis[selected] there, at most once per 0.1 s. Space and the arrow keys cycle
 * selected, and writeThis shows the index.
 */
using System;
using UnityEngine;

/// <summary>
/// raycast to instantiate on mousePos
/// </summary>


[Serializable]
public class Raycast : MonoBehaviour
{

	public	GameObject moveThis;

	public	RaycastHit hit;

	public	GameObject[] createThis ;

		public	float cooldown ;
		public	float changeCooldown ;

		public	int selected ;


		public	GUIText writeThis;

	private	float rndNr;


	// Use this for initialization
	public virtual void Start ()
	{

		writeThis.text = selected.ToString ();



	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

		// Both cooldowns count down by frame time and may dip below zero, which still counts as
		// ready.
		if (cooldown > 0) {
			cooldown -= Time.deltaTime;

		}
		if (changeCooldown > 0) {
			changeCooldown -= Time.deltaTime;

		}
		var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	
		if (Physics.Raycast (ray, out hit)) {

			
			this.moveThis.transform.position = hit.point;

			if (Input.GetMouseButton (0)) {
			if (this.cooldown <= 0) {
					Instantiate (createThis [selected], this.moveThis.transform.position, this.moveThis.transform.rotation);
					this.cooldown = 0.1f;

				}
			}


		}

	
		if (Input.GetKeyDown ("space")) {
			if (this.changeCooldown <= 0) {
				selected++;
				// Example with three prefabs: selected 2 becomes 3, which wraps to 0.
				if (selected > createThis.Length - 1) {
					selected = 0;
				}
				writeThis.text = selected.ToString ();
				this.changeCooldown = 0.1f;
			}
		}
		// Up arrow steps forward exactly like space.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			if (this.changeCooldown <= 0) {
				selected++;
				if (selected > createThis.Length - 1) {
					selected = 0;
				}
				writeThis.text = selected.ToString ();
				this.changeCooldown = 0.1f;
			}
		}
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			if (this.changeCooldown <= 0) {
				selected--;
				if (selected < 0) {
					// Example with three prefabs: selected 0 becomes -1, which wraps to 2.
					selected = createThis.Length - 1;
				}
				writeThis.text = selected.ToString ();
				this.changeCooldown = 0.1f;
			}
		}
	}
}
