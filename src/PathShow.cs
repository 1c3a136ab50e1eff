/*
 * Draws editor gizmo lines linking the child transforms in hierarchy order, skipping the segment
 * from this object itself.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	
	public Transform[] AllPaths;
	public Color Cgizmoz;
	
	void OnDrawGizmos(){
		
		AllPaths =	GetComponentsInChildren<Transform>();
		
		for(int i=0; i<AllPaths.Length; i++)
		{
		if( i > 1 && AllPaths[i] != transform)
		{
			Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
		}
	}
}

}
