// Stand-in for Unity's Transform and RectTransform: a parent/children hierarchy with local and world
// poses (no layout for RectTransform).
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// Keeps the world position and rotation, but localScale stays as it was, unlike Unity,
			// which also changes localScale to keep the object's world scale.
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Looks only at direct children and matches only the whole name, unlike Unity, which also
		/// follows a path such as "a/b" down the hierarchy.
		/// </summary>
		public Transform Find (string name) { return children.Find (t => t.name == name); }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		internal Vector3 TransformPoint (Vector3 point) {
			Vector3 local = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parent == null ? local : parent.TransformPoint (local);
		}
		internal Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = parent == null ? point : parent.InverseTransformPoint (point);
			Vector3 v = Quaternion.Inverse (localRotation) * (local - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.Self ? TransformDirection (translation) : translation;
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) {
			if (worldPosition != position) {
				rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up);
			}
		}

		// Takes the place of the object's first Transform (AddComponent<RectTransform> ()).
		internal void Replace (Transform old) {
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
			parentTransform = old.parentTransform;
			if (parentTransform != null) {
				parentTransform.children [parentTransform.children.IndexOf (old)] = this;
			}
			children = old.children;
			foreach (Transform child in children) {
				child.parentTransform = this;
			}
			old.destroyed = true;
			Engine.components.Remove (old);
		}
	}

	public class RectTransform : Transform { }
}
