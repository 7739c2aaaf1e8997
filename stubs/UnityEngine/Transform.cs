// Stand-in for Unity's Transform (not the real Unity engine). A plain hierarchy:
// world position = parent position + parent rotation * local position; rotations
// compose; scale is kept per transform and does not scale children's positions.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 position
		{
			get
			{
				if ((object)parentTransform == null)
				{
					return localPos;
				}
				return parentTransform.position + parentTransform.rotation * localPos;
			}
			set
			{
				if ((object)parentTransform == null)
				{
					localPos = value;
				}
				else
				{
					localPos = Quaternion.inverse(parentTransform.rotation) * (value - parentTransform.position);
				}
			}
		}

		public Quaternion rotation
		{
			get
			{
				if ((object)parentTransform == null)
				{
					return localRot;
				}
				return parentTransform.rotation * localRot;
			}
			set
			{
				if ((object)parentTransform == null)
				{
					localRot = value;
				}
				else
				{
					localRot = Quaternion.inverse(parentTransform.rotation) * value;
				}
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			set { Engine.setParent(this, value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Rotates about the axis in local space (Unity's default Space.Self).
		public void Rotate(Vector3 axis, float angle)
		{
			localRot = localRot * Quaternion.AngleAxis(angle, axis);
		}

		internal void copyLocalFrom(Transform other)
		{
			localPos = other.localPos;
			localRot = other.localRot;
			localScl = other.localScl;
		}

		internal void setLocalDirect(Vector3 pos, Quaternion rot, Vector3 scale)
		{
			localPos = pos;
			localRot = rot;
			localScl = scale;
		}
	}
}
