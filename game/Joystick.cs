using UnityEngine;

/// <summary>
/// The on-screen stick on its GUITexture. While a touch that began inside the texture's area is
/// down, position is that touch's offset from the area's centre over half the area's size, each
/// axis clamped to -1..1. It goes back to zero when the touch ends.
/// </summary>
public class Joystick : MonoBehaviour
{
	public Vector2 position;

	private int fingerId = -1;

	public virtual void Update()
	{
		Rect area = guiTexture.GetScreenRect();
		bool down = false;
		foreach (Touch touch in Input.touches)
		{
			if (fingerId < 0 && touch.phase == TouchPhase.Began && area.Contains(touch.position))
				fingerId = touch.fingerId;
			if (touch.fingerId != fingerId || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				continue;
			down = true;
			position.x = Mathf.Clamp((touch.position.x - area.center.x) / (area.width / 2), -1, 1);
			position.y = Mathf.Clamp((touch.position.y - area.center.y) / (area.height / 2), -1, 1);
		}
		if (!down)
		{
			fingerId = -1;
			position = Vector2.zero;
		}
	}

	public virtual void Disable()
	{
		enabled = false;
		fingerId = -1;
		position = Vector2.zero;
	}
}
