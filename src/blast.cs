using UnityEngine;
using System.Collections;

/// <summary>
/// On the bus, off until busmove turns it on after a crash: shows the explosion, then fails the
/// level 2 s later as busmove's lvlfailed does.
/// </summary>
public class blast : MonoBehaviour {
	
	public GameObject explosion;
	
	// Use this for initialization
	void Start () {
		explosion.SetActive(true);
		StartCoroutine("lvlfailed");
	}
	
	IEnumerator lvlfailed()
	{
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
	}
}
