using UnityEngine;

public class Civilian : MonoBehaviour {
	// Zoombies counts its attacks here.
	public int hitcount;
}
