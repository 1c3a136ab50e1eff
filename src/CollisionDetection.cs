using UnityEngine;

/// <summary>
/// On the player: sets the stage counters that TargetPod reads and the enemy flags that the attack
/// buttons of TimeController read, by the name of the object touched.
/// </summary>
public class CollisionDetection : MonoBehaviour {
	
	public static int counterarrowcar, counterarrowtank, counterarrowheli, counterarrowbike;
	
	public static bool enemycollide, enemycollide2, enemycollide3, enemycollide4, enemycollide5, enemycollide6,
	enemycollide7, enemycollide8, enemycollide9, enemycollide10, enemycollide11, enemycollide12, enecollide1;
	
	// Use this for initialization
	void Start () {
		counterarrowcar = 0;
		counterarrowtank = 0;
		counterarrowheli = 0;
		counterarrowbike = 0;
		for(int i = 1; i <= 12; i++)
		{
			enemy("elephant" + i, false);
		}
		enecollide1 = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		switch(other.name)
		{
		case "car": counterarrowcar = 1; break;
		case "destination": counterarrowcar = 2; break;
		case "tank1": counterarrowtank = 1; break;
		case "heli": counterarrowheli = 1; break;
		case "bike": counterarrowbike = 1; break;
		case "bikehouse":
		case "bikedestinationenemy": counterarrowbike = 2; break;
		}
		enemy(other.name, true);
	}
	
	void OnTriggerExit(Collider other)
	{
		enemy(other.name, false);
	}
	
	/// <summary>
	/// Sets the flag of the enemy with this name; other names leave every flag alone.
	/// </summary>
	void enemy(string name, bool touching)
	{
		switch(name)
		{
		case "elephant1": enemycollide = touching; break;
		case "elephant2": enemycollide2 = touching; break;
		case "elephant3": enemycollide3 = touching; break;
		case "elephant4": enemycollide4 = touching; break;
		case "elephant5": enemycollide5 = touching; break;
		case "elephant6": enemycollide6 = touching; break;
		case "elephant7": enemycollide7 = touching; break;
		case "elephant8": enemycollide8 = touching; break;
		case "elephant9": enemycollide9 = touching; break;
		case "elephant10": enemycollide10 = touching; break;
		case "elephant11": enemycollide11 = touching; break;
		case "elephant12": enemycollide12 = touching; break;
		case "enemy1": enecollide1 = touching; break;
		}
	}
}
