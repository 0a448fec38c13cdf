/*
 * Each frame, stretches this object's sprite to fill the main camera's orthographic view, or does
 * nothing if there is no SpriteRenderer.
 */
using UnityEngine;

[System.Serializable]
public class AllScreenAdjust : MonoBehaviour
{
		
		public void Start ()
		{
		}
	
		public void Update ()
		{
				callit ();
		}
	
		public void callit ()
		{
				SpriteRenderer theSpriteRenderer = GetComponent<SpriteRenderer>();
				if (theSpriteRenderer == null)
						return;
				transform.localScale = new Vector3 (1, 1, 1);
                        
				float width = theSpriteRenderer.sprite.bounds.size.x;
				float height = theSpriteRenderer.sprite.bounds.size.y;
		
				float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
				// Width comes from the screen aspect ratio, e.g. orthographicSize 5 gives height
				// 10, and on 1920x1080 the width is 10/1080*1920 ≈ 17.78.
				float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		
				Vector3 v = transform.localScale;
				// Each scale adds a small margin past an exact fit, larger vertically than
				// horizontally.
				v.x = worldScreenWidth / width + 0.01f;
				v.y = worldScreenHeight / height + 0.14f;
				transform.localScale = v;
		}
}
