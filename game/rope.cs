/*
 * Its Update body is empty, so it does nothing each frame.
 */
using UnityEngine;

[System.Serializable]
public class rope : MonoBehaviour
{
		public void Update ()
		{
		}
}
