// Stand-in for Unity's built-in components (UnityEngine): GUI texts and textures, camera, sound,
// particles, meshes and the immediate GUI, kept as plain data holders; physics is in Physics.cs.
using System;

namespace UnityEngine {

public class GUIText : Behaviour {
	public string text = "";
	public int fontSize;
}

public class GUITexture : Behaviour {
	public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Rect pixelInset;

	// The texture's screen rectangle: its position times the screen size, plus pixelInset.
	public Rect screenRect { get {
		Vector3 p = transform.position;
		return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	} }
	public bool HitTest(Vector3 screenPosition) => screenRect.Contains(screenPosition);
}

public class Camera : Behaviour {
	// The fog this camera last rendered with, for the host to show.
	public bool renderedFog;
}

public static class RenderSettings {
	public static bool fog;
}

public class AudioSource : Behaviour {
	public bool isPlaying;
	public float pitch = 1;
	public int played;
	public void Play() { isPlaying = true; played++; }
	public void Play(ulong delay) => Play();
	public void Stop() => isPlaying = false;
	public void Pause() => isPlaying = false;
}

public static class AudioListener {
	public static float volume = 1;
}

public class ParticleSystem : Component {
	public bool isPlaying;
	public int emitted, cleared;
	public void Play() => isPlaying = true;
	public void Clear() => cleared++;
	public void Emit(int count) => emitted += count;
}

public class Mesh : Object {
	Vector3[] meshVertices = new Vector3[0], meshNormals = new Vector3[0];
	public Vector3[] vertices { get => (Vector3[])meshVertices.Clone(); set => meshVertices = (Vector3[])value.Clone(); }
	public Vector3[] normals { get => (Vector3[])meshNormals.Clone(); set => meshNormals = (Vector3[])value.Clone(); }
	public Color[] colors = new Color[0];
	public int[] triangles = new int[0];
	public int vertexCount => meshVertices.Length;
	public void Clear() { meshVertices = new Vector3[0]; meshNormals = new Vector3[0]; colors = new Color[0]; triangles = new int[0]; }
	public void RecalculateBounds() { }
}

public class MeshFilter : Component {
	public Mesh mesh = new Mesh();
}

public static class GUI {
	internal static string clicked;
	public static bool Button(Rect position, string text) => text == clicked;
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {
	public RequireComponent(Type type) { }
}

public class AddComponentMenu : Attribute {
	public AddComponentMenu(string menuName) { }
}
}
