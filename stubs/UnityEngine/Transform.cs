// Stand-in for the Unity engine: Transform, in two dimensions (rotation is about z only).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation is one z angle in degrees rather than Unity's quaternion, so any x or y
		/// rotation is lost.
		/// </summary>
		internal float localAngle;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform ? parentTransform.root : this; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.InverseTransformPoint(value) : value; }
		}

		float angle { get { return localAngle + (parentTransform ? parentTransform.angle : 0); } }

		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, ((angle % 360) + 360) % 360); }
			set { localAngle = value.z - (parentTransform ? parentTransform.angle : 0); }
		}

		/// <summary>
		/// The scales are multiplied axis by axis, ignoring the parent's rotation, unlike Unity's
		/// lossyScale, which takes rotation into account.
		/// </summary>
		public Vector3 lossyScale { get { return parentTransform ? Vector3.Scale(localScale, parentTransform.lossyScale) : localScale; } }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			float a = angle;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				eulerAngles = new Vector3(0, 0, a);
				Vector3 ps = p ? p.lossyScale : Vector3.one;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			if (!wasActive && gameObject.activeInHierarchy)
				Player.Activate(gameObject);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + Rotate(Vector3.Scale(localScale, point), localAngle);
			return parentTransform ? parentTransform.TransformPoint(local) : local;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parentTransform)
				point = parentTransform.InverseTransformPoint(point);
			Vector3 p = Rotate(point - localPosition, -localAngle);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		static Vector3 Rotate(Vector3 v, float degrees)
		{
			float r = degrees * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		// A path of names such as "Body/Torso"; inactive children are found too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.parentTransform)
				if (t == p)
					return true;
			return false;
		}

		internal void Detach(Transform child) { children.Remove(child); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
