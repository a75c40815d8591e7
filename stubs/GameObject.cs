// Stand-in for Unity's GameObject: made in code, it joins the scene that Engine runs; not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public int layer;
		public Transform transform;
		internal List<Component> Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeSelf { get; private set; }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Components.Add(component);
			return component;
		}
	}
}
