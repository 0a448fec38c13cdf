/*
 * At start, sets the main texture's mip-map bias to l.
 */
using UnityEngine;

[System.Serializable]
public class mipmap : MonoBehaviour
{
		public float l;

		public mipmap ()
		{
				l = -0.5f;
		}

		public void Start ()
		{
				this.renderer.material.mainTexture.mipMapBias = l;
		}
}
