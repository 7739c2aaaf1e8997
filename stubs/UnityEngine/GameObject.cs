// Stand-in for Unity 3's GameObject (not the real Unity engine): `active` is the
// object's own flag, SetActiveRecursively sets it on the whole hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool dying;
		Transform ownTransform;
		bool activeSelf = true;
		int layerIndex;

		// A new GameObject is active, has a Transform and is in the scene.
		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool intoScene)
		{
			this.name = name;
			ownTransform = new Transform();
			attach(ownTransform);
			ownTransform.awoken = true;
			if (intoScene)
			{
				Engine.addToScene(this);
			}
		}

		internal void attach(Component c)
		{
			c.ownerObject = this;
			components.Add(c);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public int layer
		{
			get { return layerIndex; }
			set { layerIndex = value; }
		}

		// Unity 3: the object's own flag. Turning it on wakes the object if it never woke.
		public bool active
		{
			get { return activeSelf; }
			set
			{
				activeSelf = value;
				if (value)
				{
					Engine.wakeObject(this);
				}
			}
		}

		// Sets the own flag without waking anything (Instantiate uses it).
		internal void setActiveQuiet(bool state)
		{
			activeSelf = state;
		}

		public void SetActiveRecursively(bool state)
		{
			List<GameObject> all = new List<GameObject>();
			collectTree(all);
			for (int i = 0; i < all.Count; i++)
			{
				all[i].activeSelf = state;
			}
			if (state)
			{
				for (int i = 0; i < all.Count; i++)
				{
					Engine.wakeObject(all[i]);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
			{
				return ownTransform;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			Engine.componentAdded(this, c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			for (int i = 0; i < components.Count; i++)
			{
				Component c = components[i];
				if (type.IsInstanceOfType(c) && !c.destroyed)
				{
					return c;
				}
			}
			return null;
		}

		// Like Unity: without includeInactive, objects whose own flag is off are skipped.
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<GameObject> all = new List<GameObject>();
			collectTree(all);
			List<T> found = new List<T>();
			for (int i = 0; i < all.Count; i++)
			{
				GameObject g = all[i];
				if (!includeInactive && !g.activeSelf)
				{
					continue;
				}
				for (int j = 0; j < g.components.Count; j++)
				{
					T c = g.components[j] as T;
					if ((object)c != null && !c.destroyed)
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}

		// This object and all its descendants, parents before children.
		internal void collectTree(List<GameObject> list)
		{
			list.Add(this);
			List<Transform> children = ownTransform.children;
			for (int i = 0; i < children.Count; i++)
			{
				children[i].gameObject.collectTree(list);
			}
		}
	}
}
