// Stand-in for the game engine (not the engine itself): objects, components, the transform
// hierarchy and the script base class, plain enough to let the game's scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		// A destroyed object equals null and tests false, as in the engine.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.persistent = true;
		}
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool persistent, prefab, selfActive = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool active { get { return selfActive; } set { selfActive = value; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool live { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public void SetActiveRecursively(bool state)
		{
			selfActive = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			Serializer.Fill(c);
			components.Add(c);
			Engine.Created(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		/// <summary>
		/// Searches children whatever their active state, whereas the engine's
		/// GetComponentsInChildren(Type) leaves out inactive objects unless asked to include them.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToList();
			foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, method, value, false) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			return Engine.Live().FirstOrDefault(go => go.activeInHierarchy && MatchesPath(go.transform, parts, parts.Length - 1));
		}
		static bool MatchesPath(Transform t, string[] parts, int i)
		{
			if (t == null || t.name != parts[i]) return false;
			return i == 0 || MatchesPath(t.parent, parts, i - 1);
		}
		/// <summary>
		/// A tag that was never defined gives null here, and an empty array from the method below,
		/// unlike the engine, which throws for both.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(go => go.activeInHierarchy && go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
		public void SendMessage(string method) { go.SendMessage(method); }
		public void SendMessage(string method, object value) { go.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { go.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { go.SendMessage(method, value, options); }
		public void SendMessageUpwards(string method, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) received |= Engine.Send(t.gameObject, method, value, false);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		// Copy made by Instantiate; scripts override this through MonoBehaviour.
		internal virtual Component CloneShell() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so switching it calls no OnEnable or OnDisable, which the engine
		/// would call.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.InvokeRepeating(this, method, time, repeatRate); }

		internal override Component CloneShell() { return (Component)Activator.CreateInstance(GetType()); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 l = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
				localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int advancedFrame = -1;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
