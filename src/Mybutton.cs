/*
 * Reports whether a ray from the main camera or a given camera through the mouse position strikes
 * the given object's collider first. The static HitChecker calls go through the instance that
 * Start stores in mybutton.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	public static Mybutton mybutton;
	
	// Use this for initialization
	void Start () {
		mybutton = new  Mybutton();
	}
	
	public static bool HitChecker(GameObject button)
	{
		return mybutton.Basichit(button);
	}
	
	public static bool HitChecker(GameObject button, Camera hcamera)
	{
		return mybutton.Basichit(button, hcamera);
	}
	public bool Basichit(GameObject button)
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only the nearest collider counts, so anything in front of the button makes the check
		// false.
		if(Physics.Raycast(ray, out hit))
		{
			if (hit.collider.gameObject == button)
			{
					return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	
	public bool Basichit(GameObject button, Camera camera)
	{
		ray = camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit))
		{
			if (hit.collider.gameObject == button)
			{
					return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
}
