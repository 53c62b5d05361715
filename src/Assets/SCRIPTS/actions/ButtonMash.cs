/*
 * Counts presses of one configured key while the round is open: each correct press fires the
 * animator's pressKey trigger, and a wrong key ends the round as failure when punish is set.
 */
using UnityEngine;

public class ButtonMash : MonoBehaviour {

	public Animator anim; //animation controller for the scene
	public string key;
	private int key_press_count;
	public int key_press_goal;
	public bool punish;

	private bool success;
	private bool failure;

	void Start () {
		key_press_count = 0;
		success = false;
		failure = false;
	}

	void Update () {
		if(!success && !failure)
		{
			if(Input.anyKeyDown)
			{
				if(Input.inputString == key)
				{
					key_press_count++;
					print("Correct key pressed! " + (key_press_goal - key_press_count) + " more left!");
					anim.SetTrigger("pressKey");
				}
				else
				{
					print("You pressed: " + Input.inputString + ", instead.");
					if(punish)
					{
						failure = true;
						print("YOU FAIL :(");
					}
				}
			}
			// Because this is an equality test, a goal of zero succeeds on the first frame.
			if(key_press_count == key_press_goal)
			{
				success = true;
				print("You pressed the right key the right amount of time, YOU WIN~");
			}
		}
	}
}
