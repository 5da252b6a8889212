// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour. Messages and the frame are in Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		public static Object Instantiate(Object original) => Engine.Clone(original, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, true, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		// A destroyed object equals null, as in Unity.
		static bool Gone(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().Name + ")";
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isAsset;
		readonly Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.go = this;
			components.Add(ownTransform);
			Engine.objects.Add(this);
		}

		public Transform transform => ownTransform;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		// Prefabs (assets) are never active in the scene.
		public bool activeInHierarchy => !isAsset && !destroyed && ActiveChain;
		internal bool ActiveChain => active && (ownTransform.parentT is null || ownTransform.parentT.go.ActiveChain);

		public void SetActive(bool value)
		{
			if (active != value)
				Engine.ChangeActivation(this, () => active = value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Engine.Attach(this, c);
			if (Engine.sceneLoaded && activeInHierarchy && c is MonoBehaviour mb)
				Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default;
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components)
				if (c is T t) list.Add(t);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			foreach (var child in ownTransform.children)
				if (child.go.active)
				{
					T found = child.go.GetComponentInChildren<T>();
					if (found != null) return found;
				}
			return default;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			foreach (var c in components)
				if (c is T t) list.Add(t);
			foreach (var child in ownTransform.children)
				if (includeInactive || child.go.active) child.go.Collect(list, includeInactive);
		}

		public void SendMessage(string methodName) => Engine.SendToAll(this, methodName, null, false);

		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (var go in Engine.objects)
				if (go.name == path[path.Length - 1] && go.activeInHierarchy && MatchesPath(go, path, name.StartsWith("/")))
					return go;
			return null;
		}
		static bool MatchesPath(GameObject go, string[] path, bool fromRoot)
		{
			Transform t = go.transform;
			for (int i = path.Length - 2; i >= 0; i--)
			{
				t = t.parentT;
				if (t is null || t.go.name != path[i]) return false;
			}
			return !fromRoot || t.parentT is null;
		}

		/// <summary>
		/// Any tag string is accepted in this stub and a tag with no match gives null, while Unity
		/// throws for a tag not defined in its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (var go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// An unmatched tag gives an empty array in this stub, as in Unity, but a tag not defined
		/// in the project gives one too, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (var go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName) => go.SendMessage(methodName);

		public Animation animation => go.animation;
		public AudioSource audio => go.audio;
		public Renderer renderer => go.renderer;
		public Collider collider => go.collider;
		public Camera camera => go.camera;
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		public bool enabled
		{
			get => enabledField;
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (this is MonoBehaviour mb && Engine.sceneLoaded && go.activeInHierarchy)
				{
					if (value) Engine.Wake(mb);
					else if (mb.awoken) Engine.Send(mb, "OnDisable", null, false);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
		public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => ReferenceEquals(i.target, this) && i.method == methodName);
	}
}
