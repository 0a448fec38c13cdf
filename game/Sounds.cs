/*
 * Plays an endless chain of ambient animal and wind clips. Each method plays its clips at low
 * volume and schedules the next one with Invoke, running from wind through neww4 and back to wind.
 * Update switches the AudioSource on or off to follow the "MusicOn" preference.
 */
using UnityEngine;

[System.Serializable]
public class Sounds : MonoBehaviour
{
	
	public AudioClip RabbitSound;
	public AudioClip LionSound;
	public AudioClip birdsSound;
	public AudioClip wolfSound;
	public AudioClip elephantSound;
	public AudioClip airSound;
	public AudioClip susscrofaSound;
	public AudioClip bird1Sound;
	public AudioClip foxSound;
	public AudioClip zebraSound;
	public AudioClip bird2Sound;

	void Start ()
	{
		wind();
	}
	
	
	void Update ()
	{
		if (PlayerPrefs.GetString("MusicOn")=="True")
			audio.enabled=true;	
				
		if (PlayerPrefs.GetString("MusicOn")=="False")
			audio.enabled=false;
	
	}
	
	public virtual void wind()
	{
		audio.PlayOneShot(airSound,0.2f);
		
		// The integer overload excludes the upper bound, so the gap is 6, 7 or 8 seconds; Invoke
		// finds the next step by method name, so renaming a method breaks the chain.
		Invoke("birds",Random.Range(6,9));
	}
	
	public virtual void birds()
	{
		audio.PlayOneShot(RabbitSound,0.2f);	
		audio.PlayOneShot(foxSound,0.2f);
	
		Invoke("deer",Random.Range(6,9));
	}
	
	public virtual void deer()
	{		

		audio.PlayOneShot(airSound,0.2f);		
		audio.PlayOneShot(wolfSound,0.2f);
		
		Invoke("neww",Random.Range(6,9));
	}
	
	public virtual void neww()
	{
		audio.PlayOneShot(LionSound,0.2f);	
		
		Invoke("neww2",Random.Range(6,9));
	}
	
	public virtual void neww2()
	{		
		audio.PlayOneShot(bird2Sound,0.05f);
		
		Invoke("neww3",Random.Range(6,9));
	}
	public virtual void neww3()
	{
	
		audio.PlayOneShot(zebraSound,0.2f);
		
		Invoke("neww4",Random.Range(6,9));
	}
	
	public virtual void neww4()
	{
		audio.PlayOneShot(susscrofaSound,1);
	
		Invoke("wind",Random.Range(6,9));
	}
	
}
