/*
 * Sets the light's intensity to 40 divided by its depth along the camera's forward axis, so
 * farther flares get dimmer.
 */
using UnityEngine;

public class FlareScaleScript : MonoBehaviour {

	public Camera main;

	private float brightness = 40f;

	// Update is called once per frame
	void Update () {
		Vector3 lightDirection = gameObject.transform.position - main.transform.position;
		float dot = Vector3.Dot(lightDirection, main.transform.forward);
		gameObject.GetComponent<Light>().intensity = brightness/dot;

	}
}
