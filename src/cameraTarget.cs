using UnityEngine;

/// <summary>
/// On the main camera: faces its target, or its third target after "SetTar3" until "SetTar".
/// </summary>
public class cameraTarget : MonoBehaviour {
	
	public Transform target;
	public Transform target3;
	Transform current;
	
	// Use this for initialization
	void Start () {
		current = target;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(current);
	}
	
	void SetTar()
	{
		current = target;
	}
	
	void SetTar3()
	{
		current = target3;
	}
}
