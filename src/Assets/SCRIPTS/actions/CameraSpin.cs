/*
 * Moves this object around a radius-3 circle on the world Y axis, only in a window opening after
 * startDelay plus sleepTime and lasting spinTime seconds.
 */
using UnityEngine;

public class CameraSpin : MonoBehaviour {

	private float elapsedTime;

	public float startDelay = 1f;
	public float sleepTime = 3f;
	public float spinTime = 1f;

	public float fudgeDegree = 7.19725f;

	private float currentAngle = 0.0f;
	private float x;
	private float z;

	private float radius = 3f;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	void UpdatePosition () {
		// The angle grows by a fixed step per physics tick, so the total sweep depends on the tick
		// count.
		currentAngle += fudgeDegree * Mathf.Deg2Rad;
		x = radius * Mathf.Cos (currentAngle);
		z = radius * Mathf.Sin (currentAngle);
		transform.position = new Vector3 (x, transform.position.y, z);
	}

	void FixedUpdate () {
		elapsedTime += Time.deltaTime;

		if(elapsedTime >= startDelay + sleepTime
			&& elapsedTime < (startDelay + spinTime + sleepTime))
		{
			UpdatePosition ();
		}
	}
}
