// Stand-in for UnityEngine's Transform and RectTransform: parent and children, Find by name or
// path (inactive ones too), enumeration of the children, a world position that children follow,
// rotation as pitch and yaw in degrees, Rotate and forward.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentField;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentField; }
			set { SetParent(value); }
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (parentField != null)
				parentField.children.Remove(this);
			parentField = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
				position = world;
		}

		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 position
		{
			// The world position here is the parents' local positions summed, without the rotation
			// and scale that Unity applies.
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}

		public Vector3 eulerAngles
		{
			// Angles are added axis by axis here, not composed as rotations as in Unity.
			get { return parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentField == null ? value : value - parentField.eulerAngles; }
		}

		public Vector3 forward
		{
			get
			{
				Vector3 e = eulerAngles * Mathf.Deg2Rad;
				return new Vector3(Mathf.Sin(e.y) * Mathf.Cos(e.x), -Mathf.Sin(e.x), Mathf.Cos(e.y) * Mathf.Cos(e.x));
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect = new Rect(0, 0, 100, 100);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
