/*
 * Shows a full-width button caption once Player enters the trigger. It fades in over two seconds,
 * holds for twice Duration, then fades out, showing Text when a joystick is connected and Text2
 * otherwise. Entering also destroys other Trigger-tagged objects whose message is already showing.
 */
using UnityEngine;

public class GUIMessage : MonoBehaviour {

	public string Text;
	public string Text2;
	public GUISkin font;
	public float Duration;

	public float height = 360f;

	public GameObject Player;
	
	private float guiAlpha;
	
	float timer;
	float durationTimer;
	bool fadeOut;
	
	public bool triggered;
	
	int sx, sy;
	
	void Start()
	{
		sx = Screen.width;
		sy = Screen.height;
	}
	
	void OnGUI () {
		if(triggered)
		{
			Color temp = GUI.color;
			if(fadeOut)
			{
				if(durationTimer >= Duration)
				{
					timer-=Time.deltaTime / 2f;
					GUI.color = new Color(1,1,1,timer);
				}
				else
				{
					durationTimer+=Time.deltaTime / 2f;
				}
			}
			else
			{
				timer+=Time.deltaTime / 2f;
				GUI.color = new Color(1,1,1,timer);
				if(timer >= 1)
				{
					fadeOut = true;
				}
			}
			
			
			
			GUI.skin = font;
			if(Input.GetJoystickNames().Length == 0)
			{

				// The rect starts height/1080 of the way down and is one ninth of the screen tall,
				// using the screen size read at Start.
				if(GUI.Button(new Rect(sx*0, sy*(height/1080), sx*1, sy*0.11111111f), Text2))
				{
				
				}
			}
			else if(GUI.Button(new Rect(sx*0, sy*(height/1080), sx*1, sy*0.11111111f), Text))
			{
				
			}
			
			GUI.color = temp;
		}
	}
	
	
	
	void OnTriggerEnter(Collider collider)
	{
		GameObject other = collider.gameObject;
		if(other == Player)
		{
			if(!triggered)
			{
				foreach (var item in GameObject.FindGameObjectsWithTag("Trigger")) {
					if(item.GetComponent<GUIMessage>().triggered)
						Destroy(item);
				}
				triggered = true;
			}
		}
	}
}
