using UnityEngine;

/// <summary>
/// Plays alternating footsteps based on horizontal distance travelled, and moves the camera's local
/// position for head bob.
/// </summary>
public class WalkScript : MonoBehaviour {
	
	public AudioClip RightFootStep;							//Right Foot Step Audio Clip
	public AudioClip LeftFootStep;							//Left Foot Step Audio Clip
	public float StrideRight;								//Amount the player walks before a right step audio happens
	public float StrideLeft;								//Same for left
	public float Pitch;										//Pitch of the audio
	public float PitchRandomness;							//Random Pitch range
	public float HeadBobMax;								//Up Position of the headbob in
	public float HeadBobMin;								//Down position of the headbob
	public float HeadSway;									//Horizontal movement of headbob
	public float Vibration;
	
	private GameObject camObj;								//Camera object
	private AudioSource foot;								//The actual sound to be played
	private Vector2 lastLocation;							//Vector of the last location on a plane
	private Vector2 currentLocation;						//Same
	private float totalDistance;							//How far the player has traveled since the last step
	private bool leftStepped;								//bool
	// Use this for initialization
	void Start () {
		leftStepped = true;
		totalDistance = 0;
		foot = this.GetComponent<AudioSource>();
		lastLocation = new Vector2(transform.position.x,transform.position.z);
		currentLocation = lastLocation;
		camObj = GameObject.Find("Camera");
	}
	
	// Update is called once per frame
	void Update () {
		//Check distance to see if player has moved
		currentLocation = new Vector2(transform.position.x,transform.position.z);
		
		// Only x and z count, so jumping and falling add no distance.
		if (currentLocation != lastLocation) {
			float distance = Vector2.Distance(currentLocation,lastLocation);
			distance = Mathf.Abs(distance);
			
			totalDistance += distance;
			lastLocation = currentLocation;
		}
		
		
		// The right step sounds after StrideRight, and the left after StrideLeft more. For
		// example, strides of 1.5 and 1.5 give steps at 1.5 and 3, and then the distance resets.
		if (totalDistance > StrideRight && leftStepped) {
			foot.pitch = Random.Range(Pitch-PitchRandomness,Pitch+PitchRandomness);
			foot.PlayOneShot(RightFootStep);
			
			lastLocation = new Vector2(transform.position.x,transform.position.z);
			leftStepped = false;
		}
		else if (totalDistance > StrideLeft + StrideRight) {
			foot.pitch = Random.Range(Pitch-PitchRandomness,Pitch+PitchRandomness);
			foot.PlayOneShot(LeftFootStep);
			lastLocation = new Vector2(transform.position.x,transform.position.z);
			totalDistance = 0;
			leftStepped = true;
		}
		
		//Camera bob
		camObj.transform.localPosition = HeadBobUpdate(totalDistance);
	}
	
	Vector3 HeadBobUpdate(float stepPosition)
	{
		float BobsHorizontalValue;											//The new horizontal position of the camera for the head bob
		float BobsVerticalValue;											//The new vertical position of the camera for the head bob
		if (leftStepped)
		{
			// Cosine is 1 at distance 0, so each step starts at HeadBobMax and dips toward
			// HeadBobMin.
			BobsVerticalValue = Mathf.Cos(stepPosition/StrideRight * 2 * Mathf.PI) + 1;
			BobsVerticalValue = (BobsVerticalValue) * (0.5f) * (HeadBobMax - HeadBobMin) + HeadBobMin;
			
			// Sway takes four strides per full cycle, so it moves more slowly than the vertical
			// bob.
			BobsHorizontalValue = Mathf.Sin(stepPosition/(StrideRight * 4) * 2 * Mathf.PI) + 1;
			// Maps sine -1..1 onto -2*HeadSway..HeadSway. For example, HeadSway 0.1 gives a range
			// of -0.2 to 0.1.
			BobsHorizontalValue = (BobsHorizontalValue) * (0.5f) * (HeadSway - -HeadSway * 2) + (-HeadSway * 2);
		}
		else 
		{
			BobsVerticalValue = Mathf.Cos(stepPosition/StrideLeft * 2 * Mathf.PI) + 1;
			BobsVerticalValue = (BobsVerticalValue) * (0.5f) * (HeadBobMax - HeadBobMin) + HeadBobMin;
			
			BobsHorizontalValue = Mathf.Sin(stepPosition/(StrideLeft * 4) * 2 * Mathf.PI) + 1;
			BobsHorizontalValue = (BobsHorizontalValue) * (0.5f) * (HeadSway - -HeadSway * 2) + (-HeadSway * 2);
		}
		return (new Vector3(BobsHorizontalValue, BobsVerticalValue, 0));
	}
}
