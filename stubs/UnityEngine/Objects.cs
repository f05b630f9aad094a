// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour and
// Transform. Objects live in the scene that Engine keeps; the old component shortcuts are here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	string objectName;
	internal bool destroyed;
	public virtual string name { get => objectName; set => objectName = value; }

	internal virtual bool alive => !destroyed;
	public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;

	public static void Destroy(Object o) {
		if (!o) return;
		// Takes effect at once, so the object tests false immediately, unlike Unity, which
		// destroys it after the current update.
		o.destroyed = true;
		if (o is GameObject go) foreach (Transform child in go.transform.children) Destroy(child.gameObject);
	}

	// A prefab is built anew by the builder the host registered for it.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var prefab = (GameObject)original;
		// The builder makes the copy, so run-time changes to the original are not carried over,
		// unlike Unity, which clones the object's current state.
		GameObject made = Engine.Build(prefab.builder);
		made.transform.position = position;
		made.transform.rotation = rotation;
		Engine.Wake(made);
		return made;
	}

	public static Object FindObjectOfType(Type type) =>
		Engine.Active().SelectMany(go => go.components).FirstOrDefault(c => type.IsInstanceOfType(c) && c);
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal Func<GameObject> builder;
	internal bool activeSelf = true;
	public string tag = "Untagged";
	public Transform transform { get; }
	public GameObject gameObject => this;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.Add(this);
	}

	internal GameObject(Func<GameObject> builder) { this.builder = builder; }

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public void SetActive(bool value) {
		activeSelf = value;
		if (value) Engine.Wake(this);
	}

	/// <summary>
	/// Compares whole names, so a slash-separated path finds nothing, unlike Unity.
	/// </summary>
	public static GameObject Find(string name) => Engine.Active().FirstOrDefault(go => go.name == name);

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type type) {
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		if (!Engine.building && c is MonoBehaviour) Engine.Wake(this);
		return c;
	}

	public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && c);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && c);
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	internal override bool alive => !destroyed && gameObject;
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public string tag => gameObject.tag;
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Component GetComponent(string type) => gameObject.GetComponent(type);
	public GUITexture guiTexture => GetComponent<GUITexture>();
	public GUIText guiText => GetComponent<GUIText>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Camera camera => GetComponent<Camera>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public enum Space { World, Self }

public class Transform : Component {
	Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Transform parent {
		get => parentTransform;
		// Local values stay, so the world position moves with the new parent, unlike Unity, whose
		// setter keeps the world position.
		set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
	}

	public Vector3 TransformPoint(Vector3 p) {
		Vector3 local = localPosition + localRotation * Vector3.Scale(p, localScale);
		return parent == null ? local : parent.TransformPoint(local);
	}

	public Vector3 InverseTransformPoint(Vector3 p) {
		Vector3 local = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
		return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
	}

	public Vector3 position {
		get => parent == null ? localPosition : parent.TransformPoint(localPosition);
		set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
	}

	public Quaternion rotation {
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}

	public Vector3 eulerAngles => rotation.eulerAngles;
	public Vector3 up => rotation * Vector3.up;
	public Vector3 forward => rotation * Vector3.forward;

	public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
		if (relativeTo == Space.World) rotation = Quaternion.Euler(eulers) * rotation;
		else localRotation = localRotation * Quaternion.Euler(eulers);
	}

	public void LookAt(Transform target) => LookAt(target.position);
	public void LookAt(Vector3 worldPosition) {
		Vector3 f = worldPosition - position;
		if (f.sqrMagnitude < 1e-10f) return;
		float yaw = MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg;
		float pitch = MathF.Asin(Mathf.Clamp(-f.y / f.magnitude, -1, 1)) * Mathf.Rad2Deg;
		rotation = Quaternion.Euler(pitch, yaw, 0);
	}
}
}
