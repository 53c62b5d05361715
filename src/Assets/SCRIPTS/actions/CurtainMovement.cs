/*
 * Raises this object for movementTime seconds after startDelay and holds it for upTime. It then
 * lowers it at the same speed for the same time, with physics ticks driving the timing.
 */
using UnityEngine;

public class CurtainMovement : MonoBehaviour {
	private float elapsedTime;
	
	public float curtainVelocity = 1f;
	public float startDelay = 1f;
	public float movementTime = 1f;
	public float upTime = 3f;
	
	private float x;
	private float y;
	
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {
		elapsedTime += Time.deltaTime;
		UpdatePosition();
	}
	
	void UpdatePosition () {
		// With defaults it waits until 1 s, rises until 2 s, holds until 5 s, lowers until 6 s,
		// then stays. Empty branches are holds, and a tick landing exactly on a boundary moves
		// nothing.
		if(elapsedTime < startDelay)
		{
		}
		else if(elapsedTime > startDelay && elapsedTime < (startDelay + movementTime))
		{
			transform.Translate(Vector3.up * curtainVelocity * Time.deltaTime);
		}
		else if(elapsedTime > (startDelay + movementTime) && elapsedTime < (startDelay + movementTime + upTime))
		{
		}
		else if(elapsedTime > (startDelay + movementTime + upTime) && elapsedTime < (startDelay + movementTime + upTime + movementTime))
		{
			transform.Translate(Vector3.down * curtainVelocity * Time.deltaTime);
		}
		else if(elapsedTime > (startDelay + movementTime + upTime + movementTime))
		{
		}
	}
}
