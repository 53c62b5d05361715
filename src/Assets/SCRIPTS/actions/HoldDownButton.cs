using UnityEngine;

public class HoldDownButton : MonoBehaviour {
	
	public string key;
	public float key_down_timer;

	private bool success;
	private bool failure;
	
	void Start () {
		success = false;
		failure = false;
		key_down_timer = 0;
	}
	
	void Update () {
		if(!success && !failure)
		{
			//count how long the key is held down
			if(Input.GetKey(key))
			{
				// Held time adds up across separate holds, and releasing the key does not reset
				// it.
				key_down_timer += Time.deltaTime;
			}
		}
	}
}
