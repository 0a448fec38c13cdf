using UnityEngine;

[System.Serializable]
public class preserveLocalPosition : MonoBehaviour
{
		private Vector3[] boneLocalPosition;						//We will record the initial localPosition of the skinnedMeshRenderer's
		//  bones here
		private Vector3[] boneLocalScale;

		public SkinnedMeshRenderer skinnedMeshRenderer;
		//  We get this reference from the inspector
		
		public void Start ()
		{
				// The bone count is captured here; bones must keep the same length afterwards.
				boneLocalPosition = new Vector3[skinnedMeshRenderer.bones.Length];			//Make the array for the initial localPositions of the bones
				boneLocalScale = new Vector3[skinnedMeshRenderer.bones.Length];

				for (int i = 0; i < skinnedMeshRenderer.bones.Length; i++) {
						boneLocalPosition [i] = skinnedMeshRenderer.bones [i].localPosition;	//Read the bone localPositions and store them for the proper bone
						boneLocalScale [i] = skinnedMeshRenderer.bones [i].localScale;
				}
		}

		/// <summary>
		/// LateUpdate runs after animation is applied, so bone positions and scales snap back each
		/// frame. Rotations still animate.
		/// </summary>
		public void LateUpdate ()
		{
				for (int i = 0; i < skinnedMeshRenderer.bones.Length; i++) {
						skinnedMeshRenderer.bones [i].localPosition = boneLocalPosition [i];	//Every frame, cancel any animation positioning change that might have been applied to any of the Bones
						//  by this point in the script's execution
						skinnedMeshRenderer.bones [i].localScale = boneLocalScale [i];
				}
		}
}
