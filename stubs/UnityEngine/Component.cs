// Stand-in for Unity's Component (not the real Unity engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject ownerObject;
		internal bool awoken;
		internal bool started;

		public Component()
		{
		}

		public override string name
		{
			get { return (object)ownerObject == null ? base.name : ownerObject.name; }
			set
			{
				if ((object)ownerObject == null)
				{
					base.name = value;
				}
				else
				{
					ownerObject.name = value;
				}
			}
		}

		public GameObject gameObject
		{
			get { return ownerObject; }
		}

		public Transform transform
		{
			get { return (object)ownerObject == null ? null : ownerObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return (object)ownerObject == null ? null : ownerObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return (object)ownerObject == null ? new T[0] : ownerObject.GetComponentsInChildren<T>(includeInactive);
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public GUIText guiText
		{
			get { return GetComponent<GUIText>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		// Called on the clone after Instantiate copied the fields.
		internal virtual void afterClone()
		{
		}
	}
}
