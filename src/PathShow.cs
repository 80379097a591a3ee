/*
 * In the editor, draws gizmo lines that join this object's child transforms in hierarchy order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	public Transform[]AllPaths;
	public Color Cgizmoz;

	void OnDrawGizmos () {

		AllPaths = GetComponentsInChildren<Transform>();
		for(int i =0; i<AllPaths.Length;i++)
		{
			// Index 0 is this transform itself, so the first line drawn starts at index 1.
			if(i>1 && AllPaths[i]!=transform)
			{
				Gizmos.DrawLine(AllPaths[i-1].position,AllPaths[i].position);
			}
		}

	}
}
