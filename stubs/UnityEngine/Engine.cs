// Stand-in for the Unity engine's player loop: the host's entry points (Reset, LoadScene, Step,
// MakePrefab), messages sent by name through reflection, invokes on game time, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> assets = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static bool sceneLoaded;
		internal static double now;
		static long invokeSeq;

		public static bool quitRequested;

		public static IEnumerable<GameObject> SceneObjects => objects.ToArray();

		/// <summary>
		/// Reset marks every object and component destroyed without sending OnDisable or OnDestroy,
		/// unlike unloading a scene in Unity, which sends both to the scripts it tears down.
		/// </summary>
		public static void Reset()
		{
			foreach (var go in objects) Forget(go);
			foreach (var go in assets) Forget(go);
			objects.Clear();
			assets.Clear();
			invokes.Clear();
			destroys.Clear();
			colliders.Clear();
			contacts.Clear();
			cameras.Clear();
			Resources.loaded.Clear();
			Input.Clear();
			now = 0;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Time.frameCount = 0;
			sceneLoaded = false;
			quitRequested = false;
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
		}

		public static void LoadScene()
		{
			sceneLoaded = true;
			Time.timeSinceLevelLoad = 0;
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToArray())
						if (c is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
		}

		public static void MakePrefab(GameObject go)
		{
			if (go.isAsset) return;
			go.isAsset = true;
			RemoveRef(objects, go);
			assets.Add(go);
			foreach (var child in go.transform.children) MakePrefab(child.gameObject);
		}

		public static void Step(float deltaTime = 1f / 60f)
		{
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)now;
			Time.timeSinceLevelLoad += deltaTime;
			Time.frameCount++;
			RunInvokes();

			// Only what is enabled and active when the frame starts gets Start and Update this frame.
			var frame = new List<MonoBehaviour>();
			foreach (var go in objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is MonoBehaviour mb && mb.enabledField && mb.awoken) frame.Add(mb);
			foreach (var mb in frame)
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Send(mb, "Start", null, false);
				}
			foreach (var mb in frame)
				if (mb.started && Live(mb)) Send(mb, "Update", null, false);
			foreach (var mb in frame)
				if (mb.started && Live(mb)) Send(mb, "LateUpdate", null, false);

			// Step sends no FixedUpdate and no OnGUI, both of which Unity's frame also calls.
			CheckTriggers();
			RunDestroys();
			Input.EndFrame();
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabledField && mb.go.activeInHierarchy;

		// Messages: the most derived method of that name, private ones too.
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			for (Type t = type; found is null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
					{
						found = m;
						if (m.GetParameters().Length == 0) break;
					}
			return methods[(type, name)] = found;
		}

		internal static void Send(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m is null) return;
			var ps = m.GetParameters();
			if (ps.Length == 1 && !hasArg && ps[0].ParameterType.IsValueType) return;
			try
			{
				m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity: the script's exception is logged and the frame goes on.
				Exception x = e.InnerException ?? e;
				var frame = new StackTrace(x, true).GetFrame(0);
				string at = frame?.GetFileName() != null ? " (at " + System.IO.Path.GetFileName(frame.GetFileName()) + ":" + frame.GetFileLineNumber() + ")" : "";
				Console.Error.WriteLine("[exception] " + mb.GetType().Name + "." + name + ": " + x.GetType().Name + ": " + x.Message + at);
			}
		}

		internal static void SendToAll(GameObject go, string name, object arg, bool hasArg)
		{
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, name, arg, hasArg);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake", null, false);
			}
			if (mb.enabledField && !mb.destroyed && mb.go.activeInHierarchy) Send(mb, "OnEnable", null, false);
		}

		// Runs change, then gives Awake/OnEnable or OnDisable to the part of go's tree whose activity changed.
		internal static void ChangeActivation(GameObject go, Action change)
		{
			if (!sceneLoaded || go.isAsset)
			{
				change();
				return;
			}
			var tree = new List<GameObject>();
			Tree(go, tree);
			var was = tree.ConvertAll(g => g.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				bool active = g.activeInHierarchy;
				if (active == was[i]) continue;
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed)
					{
						if (active) Wake(mb);
						else if (mb.awoken && mb.enabledField) Send(mb, "OnDisable", null, false);
					}
			}
		}

		static void Tree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (var child in go.transform.children) Tree(child.go, into);
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.go = go;
			go.components.Add(c);
			if (c is Collider col) colliders.Add(col);
			if (c is Camera cam) cameras.Add(cam);
		}

		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		// Invokes.
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
			public long seq;
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float rate) =>
			invokes.Add(new Invocation { target = mb, method = method, due = now + delay, rate = rate, seq = ++invokeSeq });

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (var i in invokes)
					if (i.due <= now + 1e-6 && (next is null || i.due < next.due || (i.due == next.due && i.seq < next.seq)))
						next = i;
				if (next is null) return;
				if (next.target.destroyed)
				{
					invokes.Remove(next);
					continue;
				}
				if (next.rate < 0) invokes.Remove(next);
				else next.due = Math.Max(next.due + next.rate, next.rate > 0 ? 0 : now + 1e-4);
				Send(next.target, next.method, null, false);
			}
		}

		// Destroy.
		internal static void Destroy(Object obj, float delay)
		{
			if (!(obj is null)) destroys.Add((obj, now + delay));
		}

		static void RunDestroys()
		{
			while (true)
			{
				int i = destroys.FindIndex(d => d.due <= now + 1e-6);
				if (i < 0) return;
				Object obj = destroys[i].obj;
				destroys.RemoveAt(i);
				DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				var tree = new List<GameObject>();
				Tree(go, tree);
				foreach (var g in tree)
					if (sceneLoaded && g.activeInHierarchy)
						foreach (var c in g.components.ToArray())
							if (c is MonoBehaviour mb && mb.awoken && mb.enabledField && !mb.destroyed) Send(mb, "OnDisable", null, false);
				foreach (var g in tree)
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy", null, false);
				Transform p = go.transform.parentT;
				if (!(p is null)) RemoveRef(p.children, go.transform);
				go.transform.parentT = null;
				foreach (var g in tree)
				{
					RemoveRef(g.isAsset ? assets : objects, g);
					foreach (var c in g.components) Forget(c);
					g.destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here, while Unity logs an error and
				// also leaves the object in place.
				if (c is Transform) return;
				if (c is MonoBehaviour mb && mb.awoken && sceneLoaded)
				{
					if (mb.enabledField && c.go.activeInHierarchy) Send(mb, "OnDisable", null, false);
					Send(mb, "OnDestroy", null, false);
				}
				RemoveRef(c.go.components, c);
				Forget(c);
			}
			else obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is Collider col) RemoveRef(colliders, col);
			if (c is Camera cam) RemoveRef(cameras, cam);
		}

		// Instantiate: copy the tree, then its serialised fields with references into the tree remapped.
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src is null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject root = CopyTree(src, null, map, pairs);
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = place ? position : src.transform.position;
			root.transform.localRotation = place ? rotation : src.transform.rotation;
			if (sceneLoaded)
			{
				var tree = new List<GameObject>();
				Tree(root, tree);
				foreach (var g in tree)
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour mb && g.activeInHierarchy && !mb.destroyed) Wake(mb);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			Transform t = g.transform, st = src.transform;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (!(parent is null))
			{
				t.parentT = parent;
				parent.children.Add(t);
			}
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var d = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(g, d);
				if (c is Behaviour b) ((Behaviour)d).enabledField = b.enabledField;
				map[c] = d;
				pairs.Add((c, d));
			}
			foreach (var child in st.children) CopyTree(child.go, t, map, pairs);
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		// Unity serialises public fields of serialisable types; the stand-in's own components copy
		// all their fields but [NonSerialized] ones.
		static FieldInfo[] SerialisedFields(Type type)
		{
			if (fieldCache.TryGetValue(type, out var found)) return found;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool own = t.Namespace == "UnityEngine" && t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized) continue;
					// Private fields marked [SerializeField] are skipped here, so Instantiate
					// leaves them at their initial values, while Unity copies them.
					if (!own && (f.IsInitOnly || !f.IsPublic || !Serialisable(f.FieldType))) continue;
					list.Add(f);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		static bool Serialisable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serialisable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return !t.GetGenericArguments()[0].IsArray && Serialisable(t.GetGenericArguments()[0]);
			// Only value types of the engine's own assembly count here, so a field of a script's
			// own [Serializable] class or struct is not copied, while Unity copies it.
			return t.Assembly == typeof(Object).Assembly && t.IsValueType;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (var f in SerialisedFields(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
				case string _: return v;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
					return arr;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) list.Add(CopyValue(e, map));
					return list;
			}
			return v;
		}
	}
}
