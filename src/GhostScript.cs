using UnityEngine;
/// <summary>
/// Used to trigger the creepy ghost child in the ghost area
/// </summary>
public class GhostScript : MonoBehaviour {
	public GameObject triggerer;
	public AudioClip TrippingNoise;
	
	private Vector3 originalScale;
	
	private float timer;
	private bool triggered;
	private AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		// The whole sequence runs on this 10-second countdown once triggered.
		timer = 10;
		triggered = false;
		originalScale = transform.FindChild ("Silhouette").transform.localScale; 
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(!triggered){
			GameObject other = collider.gameObject;
			if(other == triggerer)
			{
				triggered = true;
				GetComponent<ParticleSystem>().Play();
				audioSource.PlayOneShot (TrippingNoise);
			}
		}
	}
	
	void Update()
	{
		if(triggered){
			if(timer > 9f)
			{
				// Height shrinks by a fifth of the original each second, so it is at four fifths
				// when the Silhouette goes at 9 seconds.
				transform.FindChild ("Silhouette").transform.localScale -= new Vector3(originalScale.x/25, originalScale.y/5, originalScale.z/25) * Time.deltaTime; 
			}
			else if(timer < 9f &&transform.FindChild ("Silhouette")){
				// Reached once, on the first frame below 9 seconds, while the Silhouette is still there.
				Destroy(transform.FindChild ("Silhouette").gameObject); 
			}
			else   if(timer < 7f )
			{
				Destroy (this.gameObject);
			}
			timer -= Time.deltaTime;
		}
	}
}
