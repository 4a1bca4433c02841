// Stand-in for the game engine (not the engine itself): the frame loop, script messages,
// coroutines, Instantiate/Destroy, scene loading and the inspector serializer, plus the Host API
// through which a start program or a test plays the part of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>What the engine itself does: builds scenes and steps frames.</summary>
	public static class Host
	{
		/// <summary>Registers a scene under the next build index; Application.LoadLevel builds it.</summary>
		public static void RegisterScene(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Builds objects as one scene: Awake runs once all of them exist.</summary>
		public static void Build(Action build)
		{
			bool outer = Engine.building;
			Engine.building = true;
			try { build(); }
			finally { Engine.building = outer; }
			if (!outer) Engine.AwakePending();
		}

		/// <summary>Turns an object into a prefab: kept out of the scene, used through Instantiate.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		/// <summary>Plays one frame of dt seconds.</summary>
		public static void Step(float dt) { Engine.Step(dt); }

		/// <summary>Plays frames of 1/60 s for the given time.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Engine.Step(1f / 60);
		}

		/// <summary>Destroys every object and forgets scenes, time, input and coroutines.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Engine.objects.ToList()) Engine.DestroyNow(go);
			Engine.objects.Clear();
			Engine.components.Clear();
			Engine.coroutines.Clear();
			Engine.invokes.Clear();
			Engine.pending.Clear();
			Engine.toDestroy.Clear();
			Engine.scenes.Clear();
			Engine.building = false;
			Engine.frame = 0;
			Physics.Reset();
			Time.time = Time.deltaTime = 0;
			Input.Clear();
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
			Random.rng = new System.Random(1);
		}
	}

	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static List<Component> pending = new List<Component>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static bool building;
		internal static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Invoke { public MonoBehaviour owner; public string method; public float next, rate; }

		internal static IEnumerable<GameObject> Live() { return objects.Where(go => go.live).ToList(); }

		internal static void Created(Component c)
		{
			components.Add(c);
			if (building || !c.go.live) pending.Add(c);
			else Awake(c);
		}

		static void Awake(Component c)
		{
			c.awoken = true;
			if (c is MonoBehaviour && !c.destroyed) Call(c, "Awake", null);
		}

		internal static void AwakePending()
		{
			for (List<Component> list; (list = pending.Where(c => c.go.live).ToList()).Count > 0; )
			{
				pending.RemoveAll(c => c.go.live || c.destroyed);
				foreach (Component c in list) Awake(c);
			}
		}

		static bool Runs(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			return m != null && !m.destroyed && m.enabled && m.awoken && m.go.live && m.go.activeInHierarchy;
		}

		internal static void Step(float dt)
		{
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (Component c in components.ToList())
				if (Runs(c) && !c.started) { c.started = true; Call(c, "Start", null); }
			// FixedUpdate and the physics step run exactly once per frame here, with that frame's
			// dt, unlike Unity, which runs them on a fixed timestep zero or more times per frame.
			ForStarted("FixedUpdate");
			Physics.Step(dt);
			ForStarted("Update");
			foreach (Invoke inv in invokes.ToList())
			{
				if (!inv.owner) { invokes.Remove(inv); continue; }
				if (Time.time + 1e-4f >= inv.next) { inv.next += inv.rate; Call(inv.owner, inv.method, null); }
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !co.owner || !co.owner.go.live) { coroutines.Remove(co); continue; }
				if (co.advancedFrame == frame || Time.time + 1e-4f < co.resumeAt) continue;
				Advance(co);
				if (co.done) coroutines.Remove(co);
			}
			ForStarted("LateUpdate");
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			Input.EndFrame();
		}

		static void ForStarted(string method)
		{
			foreach (Component c in components.ToList())
				if (c.started && Runs(c)) Call(c, method, null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.advancedFrame = frame;
			co.resumeAt = 0;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) co.resumeAt = Time.time + w.seconds;
				return;
			}
			co.done = true;
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invoke { owner = owner, method = method, next = Time.time + time, rate = rate });
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo mi;
			if (methods.TryGetValue(key, out mi)) return mi;
			MethodInfo[] all = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
			mi = all.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? all.FirstOrDefault();
			methods[key] = mi;
			return mi;
		}

		// Calls a script method by name; one returning IEnumerator runs as a coroutine.
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo mi = Find(c.GetType(), name, arg != null);
			if (mi == null) return false;
			object result;
			try { result = mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine((MonoBehaviour)c, routine);
			return true;
		}

		internal static bool Send(GameObject go, string name, object arg, bool onlyRunning)
		{
			bool received = false;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour && !c.destroyed && (!onlyRunning || Runs(c))) received |= Call(c, name, arg);
			return received;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject copy = CloneTree(source, null, map, made);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is MonoBehaviour) Serializer.Copy(pair.Key, pair.Value, map);
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			foreach (Component c in made) Created(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.selfActive = source.selfActive;
			Transform t = go.transform, st = source.transform;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			map[source] = go;
			map[st] = t;
			foreach (Component c in source.components.Skip(1))
			{
				if (c.destroyed) continue;
				Component clone = c.CloneShell();
				clone.go = go;
				clone.awoken = clone.started = false;
				go.components.Add(clone);
				map[c] = clone;
				made.Add(clone);
			}
			foreach (Transform child in st) CloneTree(child.gameObject, t, map, made);
			return go;
		}

		internal static void Destroy(Object obj)
		{
			if (obj) toDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				Component c = (Component)obj;
				c.go.components.Remove(c);
				components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
			if ((object)go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static void LoadLevel(int index)
		{
			foreach (GameObject go in objects.ToList())
				if (!go.transform.root.gameObject.persistent) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Host.Build(scenes[index].Value);
			foreach (GameObject go in Live().ToList())
				if (go.live) Send(go, "OnLevelWasLoaded", index, true);
		}
	}

	// Does for script fields what the engine's serializer does for inspector fields.
	internal static class Serializer
	{
		static readonly object Keep = new object();

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			// Only public fields are filled and copied here, while Unity also serializes private
			// fields marked SerializeField.
			return t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsNotSerialized && !f.IsInitOnly);
		}

		static bool IsData(Type t)
		{
			return t.IsClass && !t.IsArray && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		// Null strings, data objects and arrays get the values the inspector would show.
		internal static void Fill(object o)
		{
			if (o is Component && o.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (FieldInfo f in Fields(o.GetType()))
			{
				Type t = f.FieldType;
				object v = f.GetValue(o);
				if (t == typeof(string) && v == null) f.SetValue(o, "");
				else if (IsData(t))
				{
					if (v == null) { v = Activator.CreateInstance(t); f.SetValue(o, v); }
					Fill(v);
				}
				else if (t.IsArray)
				{
					Type e = t.GetElementType();
					Array a = (Array)v;
					if (a == null) { a = Array.CreateInstance(e, 0); f.SetValue(o, a); }
					for (int i = 0; i < a.Length; i++)
					{
						if (e == typeof(string) && a.GetValue(i) == null) a.SetValue("", i);
						else if (IsData(e)) { if (a.GetValue(i) == null) a.SetValue(Activator.CreateInstance(e), i); Fill(a.GetValue(i)); }
					}
				}
			}
		}

		internal static void Copy(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				object v = Clone(f.GetValue(from), f.FieldType, map);
				if (v != Keep) f.SetValue(to, v);
			}
		}

		static object Clone(object v, Type t, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			// Any value type is copied as is here, even a struct without Serializable, which Unity
			// does not serialize.
			if (v is string || t.IsValueType) return v;
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = Clone(a.GetValue(i), t.GetElementType(), map);
					b.SetValue(e == Keep ? a.GetValue(i) : e, i);
				}
				return b;
			}
			// Types from the base library, such as List<T>, are neither copied nor created here,
			// so a clone keeps what its own initializer gave it; Unity copies a List<T> of
			// serializable elements and gives a null one an empty list.
			if (!IsData(t)) return Keep;
			object copy = Activator.CreateInstance(v.GetType());
			Copy(v, copy, map);
			return copy;
		}
	}
}
