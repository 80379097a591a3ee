using UnityEngine;

/// <summary>
/// On the MainCamera: follows the target sent with SetTar (child 2 of the current form), or the
/// door view's (SetTar2) or level 15's cut-scene view's (SetTar6), keeping offset from it.
/// </summary>
public class CameraFollow : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public Transform target6;
	public Vector3 offset;

	void SetTar (Transform tar) {
		target = tar;
	}

	void SetTar2 () {
		target = target2;
	}

	void SetTar6 () {
		target = target6;
	}

	void LateUpdate () {
		if (target) {
			transform.position = target.position + offset;
			transform.LookAt (target);
		}
	}
}
