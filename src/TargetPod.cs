/*
 * Turns this object each frame to face the current objective of the loaded scene. The target is
 * chosen by static progress counters kept in CollisionDetection, firearea and playsript. Each
 * scene index has its own block, and the checks in a block run in order, so when several counters
 * match, the last LookAt wins. When no counter matches, the rotation stays as last set.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {

	/// <summary>
	/// Targets are assigned in the Inspector, and only those used by the loaded scene's block are
	/// read.
	/// </summary>
	public GameObject car;
	public GameObject enemy2;
	public GameObject enemy1;
	public GameObject enemy3;
	public GameObject destination;
	
	public GameObject tank1;
	public GameObject tank2;
	
	public GameObject heli;
	public GameObject helipad;

	public GameObject tank3, tank4;
	
	public GameObject bike;
	public GameObject bikehouse;
	public GameObject bikedestinationenemy;
	void Start () {
	
	}
	
	// Update is called once per frame
	
	void Update () {
		// Scene 3 follows the car chain: counterarrowcar 0 points at the car, 1 at the destination
		// and 2 at enemy2.
		if(Application.loadedLevel==3)
		{
			if(CollisionDetection.counterarrowcar ==0)
			{
				transform.LookAt(car.transform);
			}
			if(CollisionDetection.counterarrowcar ==1)
			{
			transform.LookAt(destination.transform);
			}
			if(CollisionDetection.counterarrowcar ==2)
			{
			transform.LookAt(enemy2.transform);
			}
		}
		
		if(Application.loadedLevel==4 )
		{
			if(CollisionDetection.counterarrowtank ==0)
			{
				transform.LookAt(tank1.transform);
				
			}
			
			if(CollisionDetection.counterarrowtank ==1)
			{
				transform.LookAt(tank2.transform);
			}
			
		}
		
		// Helicopter scenes 5, 9, 13 and 17 share one pair of targets: the helicopter first, then
		// the helipad.
		if(Application.loadedLevel==5 || Application.loadedLevel==9 || Application.loadedLevel==9 || Application.loadedLevel==13 || Application.loadedLevel==17 )
		{
			if(CollisionDetection.counterarrowheli ==0)
			{
			transform.LookAt(heli.transform);
			}
			if(CollisionDetection.counterarrowheli ==1)
			{
			transform.LookAt(helipad.transform);
			}
			
		}
		
		// Scenes 6 and 14 use the same bike-then-bikehouse order.
		if(Application.loadedLevel==6)
		{
			if(CollisionDetection.counterarrowbike ==0)
			{
				transform.LookAt(bike.transform);
			}
			if(CollisionDetection.counterarrowbike ==1)
			{
				transform.LookAt(bikehouse.transform);
			}
			
		}
		if(Application.loadedLevel==14)
		{
			if(CollisionDetection.counterarrowbike ==0)
			{
				transform.LookAt(bike.transform);
			}
			if(CollisionDetection.counterarrowbike ==1)
			{
				transform.LookAt(bikehouse.transform);
			}
			
		}
		
		
		// Scene 10 replaces the bikehouse step with bikedestinationenemy and adds enemy1 at
		// counter 2.
		if(Application.loadedLevel==10)
		{
			if(CollisionDetection.counterarrowbike ==0)
			{
				transform.LookAt(bike.transform);
			}
			if(CollisionDetection.counterarrowbike ==1)
			{
				transform.LookAt(bikedestinationenemy.transform);
			}
			if(CollisionDetection.counterarrowbike ==2)
			{
				transform.LookAt(enemy1.transform);
			}
		}
		
		
		
		if(Application.loadedLevel==7)
		{
			if(CollisionDetection.counterarrowcar ==0)
			{
				transform.LookAt(car.transform);
			}
			if(CollisionDetection.counterarrowcar ==1)
			{
				transform.LookAt(destination.transform);
			}
			if(CollisionDetection.counterarrowcar ==2)
			{
				transform.LookAt(enemy2.transform);
			}
			
			// This is checked after the car counter, so firearea.counter 1 overrides the car
			// chain. For example, counterarrowcar 2 with counter 1 still faces enemy1.
			if(firearea.counter ==1)
			{
				transform.LookAt(enemy1.transform);
			}
			
			
		}
		
		
		
		
		
		
		if(Application.loadedLevel==8)
		{
			
			if(CollisionDetection.counterarrowtank ==0)
			{
				transform.LookAt(tank1.transform);
				
			}
			
			if(CollisionDetection.counterarrowtank ==1)
			{
				transform.LookAt(tank2.transform);
			}
			
			// playsript.enemycounter is tested last, so it takes over from the tank counter once
			// it reaches 1.
			if(playsript.enemycounter ==1)
			{
				transform.LookAt(tank3.transform);
			}
		}
		
		
		
		
		if(Application.loadedLevel==12 || Application.loadedLevel==16)
		{
			
			if(CollisionDetection.counterarrowtank ==0)
			{
				transform.LookAt(tank1.transform);
				
			}
			
			if(CollisionDetection.counterarrowtank ==1)
			{
				transform.LookAt(tank2.transform);
			}
			
			if(playsript.enemycounter ==1)
			{
				transform.LookAt(tank3.transform);
			}
			
			// Scenes 12 and 16 extend scene 8's chain with tank4 at enemycounter 2.
			if(playsript.enemycounter ==2)
			{
				transform.LookAt(tank4.transform);
			}
		}
		
		
		
		if(Application.loadedLevel==11)
		{
			if(CollisionDetection.counterarrowcar ==0)
			{
				transform.LookAt(car.transform);
			}
			if(CollisionDetection.counterarrowcar ==1)
			{
				transform.LookAt(destination.transform);
			}
			if(CollisionDetection.counterarrowcar ==2)
			{
				transform.LookAt(enemy2.transform);
			}
			
			// Scenes 11 and 15 add enemy3 for firearea.counter 2 on top of scene 7's order.
			if(firearea.counter ==1)
			{
				transform.LookAt(enemy1.transform);
			}
			if(firearea.counter ==2)
			{
				transform.LookAt(enemy3.transform);
			}
			
		}
		
		
		if(Application.loadedLevel==15)
		{
			if(CollisionDetection.counterarrowcar ==0)
			{
				transform.LookAt(car.transform);
			}
			if(CollisionDetection.counterarrowcar ==1)
			{
				transform.LookAt(destination.transform);
			}
			if(CollisionDetection.counterarrowcar ==2)
			{
				transform.LookAt(enemy2.transform);
			}
			
			if(firearea.counter ==1)
			{
				transform.LookAt(enemy1.transform);
			}
			if(firearea.counter ==2)
			{
				transform.LookAt(enemy3.transform);
			}
			
		}
		
		
		
	
	}
	
	
}
