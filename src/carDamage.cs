/*
 * Dents the listed meshes where the car is hit. OnCollisionEnter turns each contact into a force
 * from 0 to 1 and passes it to OnMeshForce. OnMeshForce moves every vertex that lies within
 * destroyRange of the contact, pushing hardest near the contact. The Vector4 overload packs the
 * position in xyz and the force in w. Start must run first, because sqrDestRange is what admits
 * vertices.
 */
using UnityEngine;

[System.Serializable]
public class carDamage : MonoBehaviour{
//Mesh deformation script
//Will work on any mesh that has a transform script - not needed below
public float maxDamage = 0.6f;//Max possible deformation (usually between 0~1)
public float maxCollPower = 50.0f;//Used to calculate the amount of collision
public float destroyRange = 0.7f;//The range of the collider - used to calculate falloff
//Manipulate the dir so that the error is contained within the ellipse of the collider
public float dirManipulator = 0.95f;
//This can be static, but only if we don't need it to be destructible at runtime
public MeshFilter[] meshes;//Meshes to work with
/// <summary>
/// Stays 0 until Start runs, and with 0 the range test rejects every vertex.
/// </summary>
private float sqrDestRange;//Calculated destroy range for faster calculation
//------------------------------------------------------------------------------------
public virtual void Start (){
	//square the destroyRange here to avoid calculation within the main loop
	sqrDestRange = destroyRange*destroyRange;
}
public virtual void OnCollisionEnter (Collision coll){
	//The deformation would not in worldspace, so we have to calculate in localspace
	//Calculate the forward vector of the collision
	//:collision and the position of the vertex
	if(coll.contacts.Length > 0){ 
		for(int i = 0; i < coll.contacts.Length; i++){ 
			var originPos = coll.contacts[i].point;
			//Calculate the relative velocity
			var relVel = coll.relativeVelocity;
			//Calculate the colOrigin direction
			var dir = (transform.position - originPos);
			//Adjust the collision power using the dot product of normal and collision position
			var colPow = relVel.magnitude * Vector3.Dot(coll.contacts[i].normal, dir.normalized);
			OnMeshForce(originPos,Mathf.Clamp01(colPow/maxCollPower));}}}
public virtual void OnMeshForce (Vector4 originPosAndForce) { 
	Vector3 originPos = new Vector3(originPosAndForce.x, originPosAndForce.y, originPosAndForce.z);
	OnMeshForce(originPos, originPosAndForce.w);
}
public virtual void OnMeshForce (Vector3 originPos, float force){ 
	force = Mathf.Clamp01(force);
	//Loop through all the meshes that needs to be deformed
	for(int j = 0; j < meshes.Length; j++){
		//Cache the mesh filter
		var filter = meshes[j];
		//Get all the verts
		var verts = filter.mesh.vertices;
		//Put things in local local space for faster calculation
		for(int i = 0; i < verts.Length; i++){ 
			//transform everything so that calculation is faster
			var pos = Vector3.Scale(verts[i], transform.localScale);
			// Finds the vertex's world position: scale by this object's localScale, rotate by the
			// mesh's rotation, then add the mesh's position.
			var realPos = filter.transform.position + filter.transform.rotation * pos;
			//Calculate where'er the exact contact point is at the moment
			//:to deform the mesh
			var diff = realPos - originPos;
			var dir = transform.position - realPos;
			//Remove 'horizontal' position
			dir.y = 0;
			//Test if the square of the mesh is near the contact enough
			if(diff.sqrMagnitude < sqrDestRange){
				// Falloff compares squared distances. With destroyRange 0.7 the limit is 0.49, so
				// a vertex 0.35 away gives 0.1225/0.49 = 0.25. Its damage is then force × 0.75 ×
				// maxDamage.
				var falloff = Mathf.Clamp01(diff.sqrMagnitude/sqrDestRange); 
				//If so then calculate the damage amount
				var damage = force * (1-falloff) * maxDamage;
				// Blends the direction away from the contact 95% toward the flat direction to the
				// car's centre, so dents push mostly inward. The result is then sized to the
				// damage.
				var retDir = Vector3.Slerp(diff,dir,dirManipulator).normalized * damage; 
				// Turns the world offset back into the mesh's local space by undoing only this
				// object's rotation, then adds it to the local vertex.
				verts[i] += Quaternion.Inverse(transform.rotation) * retDir;}}
		//Feed in the new mesh
		filter.mesh.vertices = verts;
		//You have to adjust the bounds otherwise camera culling might mess up
		filter.mesh.RecalculateBounds();}}
}
