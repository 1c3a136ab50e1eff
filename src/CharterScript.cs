using UnityEngine;

/// <summary>
/// Walks its character forward while enabled.
/// </summary>
public class CharterScript : MonoBehaviour {
	
	public float speed = 1f;
	
	// Update is called once per frame
	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
