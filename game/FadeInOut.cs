using UnityEngine;

/// <summary>
/// Full-screen fade used by fadinManage. fadeOut fades the texture up to opaque and fadeIn fades it
/// back to clear, each over fadeTime seconds.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	public Texture fadeTexture;
	public float fadeTime = 1f;
	public float alpha;

	private int direction;

	public virtual void fadeOut()
	{
		direction = 1;
	}

	public virtual void fadeIn()
	{
		direction = -1;
	}

	public virtual void Update()
	{
		alpha = Mathf.Clamp01(alpha + direction * Time.deltaTime / fadeTime);
	}

	public virtual void OnGUI()
	{
		Color color = GUI.color;
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		GUI.color = color;
	}
}
