using UnityEngine;

/// <summary>
/// On the player's tank: fires straight ahead when the fire button sets TimeController.tankfire.
/// The nearest object in line is knocked out if it is an enemy, and counted.
/// </summary>
public class playsript : MonoBehaviour {
	
	RaycastHit hit;
	
	public static int enemycounter;
	
	// Use this for initialization
	void Start () {
		enemycounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Cleared here, so the button can fire again once its cooldown shows it.
		if(TimeController.tankfire == true)
		{
			TimeController.tankfire = false;
			if(Physics.Raycast(new Ray(transform.position, transform.forward), out hit))
			{
				if(hit.collider.tag == "enemy")
				{
					hit.collider.gameObject.SetActive(false);
					enemycounter = enemycounter + 1;
				}
			}
		}
	}
}
