using UnityEngine;

/// <summary>
/// Something the player works with E or X1; TankController calls Interact on the door the player
/// stands at.
/// </summary>
public abstract class SwitchScript : MonoBehaviour {
	public abstract void Interact();
}
