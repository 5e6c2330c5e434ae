using UnityEngine;

/// <summary>
/// Keeps an icon on its parent object, turned to face the camera, fully transparent at FadeInStart
/// distance and more opaque as the camera gets closer.
/// </summary>
public class IconFadeScript : MonoBehaviour {

    public GameObject Papa = null;
    public float FadeInStart;
    public float FadeInEnd;

	GameObject camObj;

	// Use this for initialization
	void Start () {
		camObj = GameObject.Find ("Camera");
	}
	
	// Update is called once per frame
	void Update () {
		//Copy motion
		transform.position = Papa.transform.position;
        
        //Billboard the icon
        transform.LookAt(camObj.transform.position);
        // LookAt points the forward axis at the camera; the extra 90 degrees about X turns the
        // icon's face toward it.
        transform.rotation = transform.rotation * Quaternion.Euler(90, 0, 0);

        float distance = (transform.position - camObj.transform.position).magnitude;

		//Fade
        Color c = renderer.material.color;
        // Alpha rises by 0.1 per unit inside FadeInStart: with FadeInStart 20, a distance of 15
        // gives 0.5; FadeInEnd is not read.
        c.a = (FadeInStart - distance) / 10;
        if (c.a < 0)
        {
            c.a = 0;
        }
        renderer.material.color = c;
	}
}
