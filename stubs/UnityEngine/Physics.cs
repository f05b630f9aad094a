// Stand-in for Unity's physics (UnityEngine), kept plain: the ground is the plane y = 0, wheel
// colliders touch it within suspension plus radius, and a Rigidbody moves by its velocity.
using System.Collections.Generic;

namespace UnityEngine {

public struct RaycastHit {
	public Vector3 point;
	public Vector3 normal;
}

public static class Physics {
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
		hitInfo = default;
		Vector3 dir = direction.normalized;
		// Only the plane y = 0 is hit, unlike Unity, which tests the scene's colliders.
		if (dir.y >= 0 || origin.y < 0) return false;
		float along = -origin.y / dir.y;
		if (along > distance) return false;
		hitInfo.point = origin + dir * along;
		hitInfo.normal = Vector3.up;
		return true;
	}
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public Vector3 centerOfMass;
	public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();
	/// <summary>
	/// Only records the pair, and Step moves by velocity alone, unlike Unity, which applies the
	/// force.
	/// </summary>
	public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));
	internal void Step(float dt) => transform.position += velocity * dt;
}

public class Collider : Component { }

public struct ContactPoint {
	public Vector3 point;
	public Vector3 normal;
}

public class Collision {
	public ContactPoint[] contacts;
	public Vector3 relativeVelocity;
}

public struct WheelFrictionCurve {
	public float stiffness { get; set; }
}

public struct WheelHit {
	public Vector3 point;
	public Vector3 normal;
	public float forwardSlip;
	public float sidewaysSlip;
}

public class WheelCollider : Collider {
	public Vector3 center;
	public float radius = 0.5f;
	public float suspensionDistance = 0.3f;
	public float motorTorque, brakeTorque, steerAngle, rpm;
	public WheelFrictionCurve forwardFriction, sidewaysFriction;
	public float forwardSlip, sidewaysSlip;

	Vector3 worldCenter => transform.TransformPoint(center);
	public bool isGrounded => worldCenter.y >= 0 && worldCenter.y <= suspensionDistance + radius;

	public bool GetGroundHit(out WheelHit hit) {
		hit = default;
		if (!isGrounded) return false;
		hit.point = new Vector3(worldCenter.x, 0, worldCenter.z);
		hit.normal = Vector3.up;
		hit.forwardSlip = forwardSlip;
		hit.sidewaysSlip = sidewaysSlip;
		return true;
	}
}
}
