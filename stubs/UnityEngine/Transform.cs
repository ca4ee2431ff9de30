// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy, local and world position, rotation
// and scale (setting the parent keeps the world values), Translate, Rotate, and foreach over the children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal List<Transform> ChildList () { return new List<Transform> (children); }

		internal void AttachTo (Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		internal void Detach () { AttachTo (null); }

		public Transform parent {
			get { return parentTransform; }
			set {
				bool wasActive = gameObject.activeInHierarchy;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				AttachTo (value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3 (Divide (s.x, ps.x), Divide (s.y, ps.y), Divide (s.z, ps.z));
				if (wasActive && !gameObject.activeInHierarchy)
					Engine.Sleep (gameObject);
				else if (!wasActive && gameObject.activeInHierarchy)
					Engine.Wake (gameObject);
			}
		}

		static float Divide (float a, float b) { return b == 0f ? a : a / b; }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			if (index < 0 || index >= children.Count)
				throw new UnityException ("Transform child out of bounds");
			return children [index];
		}

		public IEnumerator GetEnumerator () { return ChildList ().GetEnumerator (); }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }

		Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (Divide (v.x, s.x), Divide (v.y, s.y), Divide (v.z, s.z));
		}

		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		/// <summary>
		/// Just the local x and y in this stub, with no anchors or pivot; Unity measures it from
		/// the anchor reference point, so it differs from localPosition when the anchors are not at
		/// the parent's pivot.
		/// </summary>
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public class UnityException : System.Exception
	{
		public UnityException (string message) : base (message) { }
	}
}
