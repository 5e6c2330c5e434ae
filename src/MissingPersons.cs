using UnityEngine;

/// <summary>
/// The count of children taken, on the Narrator, which is kept across level loads so the count
/// carries over from one kidnapping to the next.
/// </summary>
public class MissingPersons : MonoBehaviour {

	public int MissingChildren;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
