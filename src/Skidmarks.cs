/*
 * Lays the tyre marks of every car in one mesh. AddSkidMark stores one markSection per call in a
 * ring of maxMarks sections and joins it to the section at lastIndex, making a strip of markWidth
 * across the direction of travel, on the ground's normal. Passing -1 starts a new trail. The mesh
 * is rebuilt from the stored strips once per frame, in LateUpdate.
 */
using UnityEngine;

[System.Serializable]
public class Skidmarks : MonoBehaviour {
	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	//Lifts the marks a little above the ground so they are drawn over it
	public float groundOffset = 0.02f;
	
	private markSection[] skidmarks;
	private int numMarks = 0;
	private Mesh marksMesh;
	private bool updated = false;
	
	//------------------------------------------------------------------------------------
	public virtual void Awake() {
		skidmarks = new markSection[maxMarks];
		for(int i = 0; i < maxMarks; i++)
			skidmarks[i] = new markSection();
		marksMesh = GetComponent<MeshFilter>().mesh;
	}
	
	/// <summary>
	/// Returns the index of the new section, which the wheel passes back as lastIndex to join the
	/// next mark to this one.
	/// </summary>
	public virtual int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex) {
		int index = numMarks % maxMarks;
		markSection curr = skidmarks[index];
		curr.pos = pos + normal * groundOffset;
		curr.normal = normal;
		curr.intensity = Mathf.Clamp01(intensity);
		curr.lastIndex = lastIndex;
		
		if(lastIndex != -1) {
			markSection last = skidmarks[lastIndex];
			// The strip crosses the direction of travel, on the ground's plane.
			Vector3 xDir = Vector3.Cross(curr.pos - last.pos, normal).normalized;
			curr.posl = curr.pos + xDir * markWidth * 0.5f;
			curr.posr = curr.pos - xDir * markWidth * 0.5f;
			curr.tangent = new Vector4(xDir.x, xDir.y, xDir.z, 1);
			// The first section of a trail takes the direction of the second.
			if(last.lastIndex == -1) {
				last.tangent = curr.tangent;
				last.posl = last.pos + xDir * markWidth * 0.5f;
				last.posr = last.pos - xDir * markWidth * 0.5f;
			}
		}
		
		numMarks++;
		updated = true;
		return index;
	}
	
	public virtual void LateUpdate() {
		if(!updated) return;
		updated = false;
		
		int segments = 0;
		for(int i = 0; i < maxMarks && i < numMarks; i++)
			if(skidmarks[i].lastIndex != -1)
				segments++;
		
		Vector3[] vertices = new Vector3[segments * 4];
		Vector3[] normals = new Vector3[segments * 4];
		Color[] colors = new Color[segments * 4];
		int[] triangles = new int[segments * 6];
		int segment = 0;
		for(int i = 0; i < maxMarks && i < numMarks; i++) {
			markSection curr = skidmarks[i];
			if(curr.lastIndex == -1) continue;
			markSection last = skidmarks[curr.lastIndex];
			int v = segment * 4;
			vertices[v] = last.posl;
			vertices[v + 1] = last.posr;
			vertices[v + 2] = curr.posl;
			vertices[v + 3] = curr.posr;
			for(int k = 0; k < 4; k++) {
				normals[v + k] = curr.normal;
				colors[v + k] = new Color(0, 0, 0, k < 2 ? last.intensity : curr.intensity);
			}
			int t = segment * 6;
			triangles[t] = v;
			triangles[t + 1] = v + 2;
			triangles[t + 2] = v + 1;
			triangles[t + 3] = v + 2;
			triangles[t + 4] = v + 3;
			triangles[t + 5] = v + 1;
			segment++;
		}
		
		marksMesh.Clear();
		marksMesh.vertices = vertices;
		marksMesh.normals = normals;
		marksMesh.colors = colors;
		marksMesh.triangles = triangles;
		marksMesh.RecalculateBounds();
	}
}
