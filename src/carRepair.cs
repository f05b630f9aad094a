/*
 * Morphs this object's mesh back toward sourceMesh. The Repair button starts setMesh, which
 * records the offset of every vertex that differs and pauses every 31 vertices. It then starts
 * morphing, which adds 1/100 of each offset per pass for 100 passes. Both meshes need the same
 * vertex count and order, because Start only logs a message when the counts differ.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cellVar{
	public int index;
	public Vector3 vert;
	public Vector3 norm;
}

[System.Serializable]
public class carRepair : MonoBehaviour{
	private Mesh currentMesh;
	public Mesh sourceMesh;
	private int meshLength;
	private int progress;
	/// <summary>
	/// Holds one cellVar for each changed vertex, with its index and its vertex and normal offsets.
	/// </summary>
	private UnityScript.Lang.Array deltaMesh = new UnityScript.Lang.Array();
	
	public virtual void Start(){
		currentMesh = GetComponent<MeshFilter>().mesh;
		meshLength = currentMesh.vertexCount;
		if (meshLength != sourceMesh.vertexCount){
			Debug.Log("Are you sure that your mesh filters are ready to morph?");
		}
	}
	
	public virtual IEnumerator setMesh(){
		deltaMesh.Clear();//clear

		int lastI = 0;//last i
		for(int i = 0; i < meshLength; i++){
			//save delta geometry into deltaMesh
			if(currentMesh.vertices[i] != sourceMesh.vertices[i]){
				var cell = new cellVar();
				cell.index = i;
				cell.vert = sourceMesh.vertices[i]-currentMesh.vertices[i];
				cell.norm = sourceMesh.normals[i]-currentMesh.normals[i];
				deltaMesh.Push(cell);}
			// Pauses until a later frame after more than 30 indices, so that long meshes are
			// spread over several frames.
			if(i > lastI+30){
				lastI = i;
				yield return typeof(WaitForEndOfFrame);}}
		
		StartCoroutine(morphing(100));//start morphing progress
	}
	
	public virtual IEnumerator morphing(int incProgress){
		progress = 0;
		Vector3[] tempVerts = currentMesh.vertices;//cache contents of mesh
		Vector3[] tempNormals = currentMesh.normals;
		
		int lastI = 0;//last i
		while(progress < incProgress){//loop till enough progress
			for(int i = 0; i < deltaMesh.length; i++){//loop through delta verts
				cellVar cell = (cellVar)deltaMesh[i];
				// Each pass adds a fixed 1/100 of the offset, so 100 passes cover it exactly. An
				// offset of 0.5 moves 0.005 per pass. Any other incProgress moves incProgress/100
				// of the offset.
				tempVerts[cell.index] += cell.vert/100;//add delta progress div'ed by progress, so it ends at the delta end progress
				tempNormals[cell.index] += cell.norm/100;//same for the normals
				if(i > lastI+30){//yield every 30 i
					lastI = i;
					yield return typeof(WaitForEndOfFrame);}}
			// Writes the arrays back after every pass so the repair shows step by step.
			currentMesh.vertices = tempVerts;//pass temp variables to the mesh
			currentMesh.normals = tempNormals;
			
			progress++;
			yield return typeof(WaitForEndOfFrame);}}//just for demonstration you could wait for some seconds in between
//Used to start repair for this sample code, you can put this basically wherever you want
public virtual void OnGUI () { 
	// The button sits at fixed screen pixels. Each click stops the repair in progress and starts a
	// new setMesh from where it stopped.
	if (GUI.Button (new Rect (850,310,100,18),"Repair")){
		StopAllCoroutines();
		StartCoroutine(setMesh());
	}
}
}
