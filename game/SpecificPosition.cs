using UnityEngine;

[System.Serializable]
public class SpecificPosition : MonoBehaviour
{
		public SpecificPosition ()
		{
		}
		
		public void Start ()
		{
		}
	
		/// <summary>
		/// Pins the local position to (0.25, -0.0822, -0.65) every frame, overriding other changes
		/// made to it.
		/// </summary>
		public void Update ()
		{
				float newX = 0.25f;
				Vector3 position = gameObject.transform.localPosition;
				position.x = newX;
				gameObject.transform.localPosition = position;
		
				float newY = -0.08220129f;
				position = gameObject.transform.localPosition;
				position.y = newY;
				gameObject.transform.localPosition = position;
		
				float newZ = -0.65f;
				position = gameObject.transform.localPosition;
				position.z = newZ;
				gameObject.transform.localPosition = position;
		}
}
