/*
 * Handles a UI button click by writing a single log line.
 */
using UnityEngine;

public class Buttons : MonoBehaviour 
{
    public void onClick()
    {
        Debug.Log("Clicked UI button");
    }

	void Start () {

	}

	void Update () {
	
	}
}
