/*
 * Turns this object toward the target each late frame, either easing there with a slerp or
 * snapping so that its back axis points at the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class  SmoothLookAt : MonoBehaviour{
	
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	
	public float minDistance = 10.0f;
	
	public string property = string.Empty;
	private float alpha = 1.0f;
	
	private Color color;
	private Transform _myTransform;
	
	void Awake() {
		_myTransform = transform;
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void LateUpdate() {
		if (target) {
			if (smooth) {
				Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
				_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
				
				
			}
			else
			{
				// Maps negative forward onto the direction to the target, so the object's back
				// faces it; alpha then fades toward 0 inside minDistance and toward 1 beyond it.
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (target.position - _myTransform.position).normalized);
				float distance = Vector3.Distance(target.position, _myTransform.position);
				if (distance < minDistance)
				{
					// Each frame closes twice the frame time's share of the gap, so at 60 fps
					// about a thirtieth.
					alpha = Mathf.Lerp(alpha, 0, Time.deltaTime*2);
				}
				else{
					alpha = Mathf.Lerp(alpha, 1, Time.deltaTime*2);
				}
				
			}
		}
	}

	
	
}
