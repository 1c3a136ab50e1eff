using UnityEngine;

/// <summary>
/// On the bus, off until busmove turns it on after a crash: shows the explosion, then fails the
/// level through busmove's own lvlfailed.
/// </summary>
public class blast : MonoBehaviour {
	
	public GameObject explosion;
	
	// Use this for initialization
	void Start () {
		explosion.SetActive(true);
		GetComponent<busmove>().StartCoroutine("lvlfailed");
	}
}
