/*
 * Steps through EnemyCollection one group at a time. Once the current group is active and has no
 * CapsuleCollider left in its children, it is destroyed, the next group is activated and the count
 * is saved under "waveis". Level 7 runs 8 groups, level 8 does nothing, and the others run 4. At
 * the end, level 11 sets fadinManage.check, and other levels set GameController.missionComplete,
 * except levels 1, 3, 5 and 6.
 */
using UnityEngine;

[System.Serializable]
public class EnemyWaypointsActivation : MonoBehaviour
{
		public GameObject[] EnemyCollection;
		/// <summary>
		/// Index of the group being watched; Start leaves it at its inspector value.
		/// </summary>
		public int EnemyCollectionActive;
	
		/// <summary>
		/// Static, so every instance shares it and any instance's Start sets it back to true.
		/// </summary>
		[System.NonSerialized]
		public static bool isEnd;
	
		
		public bool once;

		public void Start ()
		{
				isEnd = true;
				once = true;
				PlayerPrefs.SetInt ("waveis", 0);
				PlayerPrefs.Save ();
		}
	
		public void Update ()
		{
				if (Application.loadedLevel != 7 && Application.loadedLevel != 8 && Application.loadedLevel != 11) {
						if (EnemyCollectionActive < 4) {
								// An inactive group never counts as cleared, so the group at this
								// index must already be active for the sequence to move on.
								if (EnemyCollection [EnemyCollectionActive].GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0 && EnemyCollection [EnemyCollectionActive].activeSelf == true) {
										Destroy (EnemyCollection [EnemyCollectionActive]);
										EnemyCollectionActive++;
				
										// After the fourth group there is none left to activate,
										// so this path needs at least four entries.
										if (EnemyCollectionActive != 4) {
												EnemyCollection [EnemyCollectionActive].SetActive (true);
										}
				
										print (EnemyCollectionActive);
				
										// Stores the number of groups cleared so far, e.g. 1 after
										// the first.
										PlayerPrefs.SetInt ("waveis", EnemyCollectionActive);
										PlayerPrefs.Save ();
								}
						} else if (isEnd) {
								if (Application.loadedLevel != 1 && Application.loadedLevel != 3 && Application.loadedLevel != 5 && Application.loadedLevel != 6) {
										GameController.missionComplete = true;
								}

								// Clearing the flag makes the end branch run once, even on levels
								// that skip missionComplete.
								isEnd = false;
						}
				} else if (Application.loadedLevel == 7) {
						if (EnemyCollectionActive < 8) {
								if (EnemyCollection [EnemyCollectionActive].GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0 && EnemyCollection [EnemyCollectionActive].activeSelf == true) {
										Destroy (EnemyCollection [EnemyCollectionActive]);
										EnemyCollectionActive++;
				
										// The bound check stops activation past the array's end.
										if (EnemyCollectionActive < EnemyCollection.Length)
												EnemyCollection [EnemyCollectionActive].SetActive (true);
				
										print (EnemyCollectionActive);
				
										PlayerPrefs.SetInt ("waveis", EnemyCollectionActive);
										PlayerPrefs.Save ();
								}
						} else if (isEnd) {
								GameController.missionComplete = true;

								isEnd = false;
						}
				} else if (Application.loadedLevel == 11) {
						if (EnemyCollectionActive < 4) {
								if (EnemyCollection [EnemyCollectionActive].GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0 && EnemyCollection [EnemyCollectionActive].activeSelf == true) {
										Destroy (EnemyCollection [EnemyCollectionActive]);
										EnemyCollectionActive++;
				
										if (EnemyCollectionActive < EnemyCollection.Length)
												EnemyCollection [EnemyCollectionActive].SetActive (true);
				
										print (EnemyCollectionActive);
				
										PlayerPrefs.SetInt ("waveis", EnemyCollectionActive);
										PlayerPrefs.Save ();
								}
						} else if (once) {
				
								fadinManage.check = true;
								once = false;
						}
				}
		}
}
