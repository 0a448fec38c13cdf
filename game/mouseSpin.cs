/*
 * While the left mouse button is held, turns the object about its vertical axis against horizontal
 * mouse movement, scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class mouseSpin : MonoBehaviour
{
		
		public void Update ()
		{
				if (Input.GetMouseButton (0)) {
						float newY = transform.rotation.eulerAngles.y +
						Input.GetAxis ("Mouse X") * Time.deltaTime * -100;
						Quaternion rotation = transform.rotation;
						Vector3 angles = rotation.eulerAngles;
						angles.y = newY;
						rotation.eulerAngles = angles;
						transform.rotation = rotation;
				}
		}
}
