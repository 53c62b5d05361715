/*
 * After one second and then every five, jumps this object to the next of three points 120 degrees
 * apart on a radius-3 circle.
 */
using UnityEngine;

public class CircularMovement : MonoBehaviour {

	private float currentAngle = 0.0f;

	private float x;
	private float z;

	private float radius = 3f;

	private float moveInterval = 5f;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("UpdatePosition", 1f, moveInterval);
	}
	
	void UpdatePosition () {
		// Position comes before the increment, so the first jump lands at angle 0.
		x = radius * Mathf.Cos (currentAngle);
		z = radius * Mathf.Sin (currentAngle);
		currentAngle += 120f * Mathf.Deg2Rad;
		transform.position = new Vector3 (x, transform.position.y, z);
	}

	void Update () {
	
	}
}
