// Stand-in for the Simple Waypoint System asset: a path is its children in order, and splineMove
// walks its object from waypoint to waypoint of that path, round and round.
using UnityEngine;

namespace SWS {

	public class PathManager : MonoBehaviour { }

	public class splineMove : MonoBehaviour {
		public PathManager pathContainer;
		public float speed;
		int waypoint;

		void Update () {
			if (pathContainer != null && pathContainer.transform.childCount > 0) {
				Vector3 target = pathContainer.transform.GetChild (waypoint).position;
				transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
				if (transform.position == target) {
					waypoint = (waypoint + 1) % pathContainer.transform.childCount;
				}
			}
		}
	}
}
