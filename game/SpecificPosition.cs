/*
 * Each frame, forces the object's local position to a fixed offset, overriding any other change to
 * it.
 */
using UnityEngine;

[System.Serializable]
public class SpecificPosition : MonoBehaviour
{
		
		public void Start ()
		{
		}
	
		public void Update ()
		{
				Vector3 position = gameObject.transform.localPosition;
				position.x = 0.25f;
				position.y = -0.08220129f;
				position.z = -0.65f;
				gameObject.transform.localPosition = position;
		}
}
