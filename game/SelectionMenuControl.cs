/*
 * Draws a paged level-select screen with immediate-mode GUI. The static count holds the page from
 * 1 to 6, the arrow buttons step it, and each page shows a title image plus either a play button
 * or a lock image chosen by the "LEVELn" preference. Start normalises the sound preferences and
 * resets the page, and Update pauses or resumes audio to match "MusicOn". A play button shows a
 * loading indicator through Load and then loads scene 2.
 */
using UnityEngine;
using System.Collections;


// Kurulan level butonunu gösteren scriptdir
[System.Serializable]
public class SelectionMenuControl : MonoBehaviour
{
	public Texture targetTex;
	public bool check;
	public AudioClip buttonClick;
	public GUISkin skin;
	[System.NonSerialized]
	public static int count;
	
	
	void Start ()
	{
		AudioListener.volume=1;
		
		
		// Any stored value other than exactly "False", including a key never written, is saved as
		// "True", so afterwards the key holds one of the two strings Update compares against.
		if (PlayerPrefs.GetString("MusicOn")=="False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		
		else 
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
		
		if (PlayerPrefs.GetString("SoundOn")=="False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		
		
		else 
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		
		print (PlayerPrefs.GetString("MusicOn"));
		
		count=1;
		
		// timeScale is global and outlasts scene loads, so this clears any slow motion left
		// behind, such as the 0.7 that lookat sets.
		Time.timeScale=1;
		check=true;
	}
	
	void Update()
	{
		// AudioListener.pause silences all audio, not only music; a value other than "True" or
		// "False" leaves the pause state unchanged.
		if (PlayerPrefs.GetString("MusicOn")=="True")
			AudioListener.pause = false;
		if (PlayerPrefs.GetString("MusicOn")=="False")
			AudioListener.pause = true;
	}
	
	void OnGUI ()
	{
	
		
	
	
		if(count==1 || count==-1)
		{
			// The return value is ignored, so this button is only the page title image, using
			// style 18 plus the page number. Sizes are screen fractions: on 1920x1080 it sits at x
			// 864, y 54 and measures 288 by 108 pixels.
			GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.05f, Screen.width*0.15f, Screen.height*0.1f), "",skin.customStyles[19]);
			if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), "",skin.customStyles[17]))
			{	
				if (PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
					
				StartCoroutine(Load());
				Application.LoadLevel(2);
			}
		}
			
	
		else if(count==2 || count==-2)
		{
			GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.05f, Screen.width*0.15f, Screen.height*0.1f), "",skin.customStyles[20]);
			// Only the exact string "true" shows the play button; "false", any other text or an
			// unset key draws the lock image (style 18), whose click is ignored.
			if (PlayerPrefs.GetString("LEVEL2")=="false")
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
			
			else if (PlayerPrefs.GetString("LEVEL2")=="true")
			{	
				if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), "",skin.customStyles[17]))
				{
					if (PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
						
					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
			}
			else
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
		}
	
		else if(count==3 || count==-3)
		{
			// Pages 3 to 6 repeat the page 2 logic with their own title style and LEVELn key.
			GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.05f, Screen.width*0.15f, Screen.height*0.1f), "",skin.customStyles[21]);
			
			
			
			if (PlayerPrefs.GetString("LEVEL3")=="false")
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
			
			else if (PlayerPrefs.GetString("LEVEL3")=="true")
			{	
				if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), "",skin.customStyles[17]))
				{
					if (PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
						
					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
			}
			else
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
		}
	
	
		else if(count==4 || count==-4)
		{
			GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.05f, Screen.width*0.15f, Screen.height*0.1f), "",skin.customStyles[22]);
			
			
			
			if (PlayerPrefs.GetString("LEVEL4")=="false")
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
			
			else if (PlayerPrefs.GetString("LEVEL4")=="true")
			{	
				if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), "",skin.customStyles[17]))
				{
					if (PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
						
					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
			}
			else
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
		}
	
	
		else if(count==5 || count==-5)
		{
			GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.05f, Screen.width*0.15f, Screen.height*0.1f), "",skin.customStyles[23]);
			if (PlayerPrefs.GetString("LEVEL5")=="false")
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
			
			else if (PlayerPrefs.GetString("LEVEL5")=="true")
			{	
				if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), "",skin.customStyles[17]))
				{
					if (PlayerPrefs.GetString("MusicOn")=="True")
							audio.PlayOneShot(buttonClick,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
			}
			else
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
		}
		
		
		else if(count==6 || count==-6)
		{
			GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.05f, Screen.width*0.15f, Screen.height*0.1f), "",skin.customStyles[24]);
			
			
			if (PlayerPrefs.GetString("LEVEL6")=="false")
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
			
			else if (PlayerPrefs.GetString("LEVEL6")=="true")
			{	
				if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), "",skin.customStyles[17]))
				{
					if (PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
						
					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
			}
			else
				GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.15f), "",skin.customStyles[18]);
		}
			
		// Left arrow: on page 1 it loads scene 0, otherwise it steps back one page, so from page 4
		// the next OnGUI pass draws page 3.
		if (GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.45f, Screen.width*0.1f, Screen.height*0.15f), "",skin.customStyles[16]))
		{
			if (count==1)
			{
				Application.LoadLevel(0);
				if (PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
			}
			else
			{
				count-=1;
				if (PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
			}
		}
		
		// Hiding the right arrow on page 6 keeps this button from raising count past 6; one press
		// on page 5 gives 6 and removes the arrow.
		if (count!=6)
		{
			if (GUI.Button(new Rect(Screen.width*0.83f, Screen.height*0.45f, Screen.width*0.1f, Screen.height*0.15f), "",skin.customStyles[15]))
			{
				if (PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
					
				count+=1;
			}
		}
	
	}
	
	/// <summary>
	/// Shows the large activity indicator, then yields a zero-length wait and ends without stopping
	/// it.
	/// </summary>
	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	void Main ()
	{
		// Marks level 1 as unlocked and writes the preferences to storage at once.
		PlayerPrefs.SetString("LEVEL1","true");
		PlayerPrefs.Save();
	}
}
