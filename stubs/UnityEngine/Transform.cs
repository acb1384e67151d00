// Plain stand-in for Unity (the engine can't be had here): Transform with parent/child space, as the scripts use it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				SetParent (value);
				position = p;
				rotation = r;
				Host.ActivationChanged (gameObject, was);
			}
		}

		internal void SetParent (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		internal void CopyLocal (Transform src, Transform newParent)
		{
			SetParent (newParent);
			localPosition = src.localPosition;
			localRotation = src.localRotation;
			localScale = src.localScale;
		}

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set {
				if (parentTransform == null) {
					localPosition = value;
					return;
				}
				Vector3 d = Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }

		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0f)
				rotation = Quaternion.LookRotation (d);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Matches a direct child's name only; Unity's FindChild, like Transform.Find, also follows
		/// a '/'-separated path to deeper children.
		/// </summary>
		public Transform FindChild (string name) { return children.Find (c => c.name == name); }
		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }
	}
}
