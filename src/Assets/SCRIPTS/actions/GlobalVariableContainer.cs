using UnityEngine;
using System.Collections;

public class GlobalVariableContainer : MonoBehaviour {
	private int currentSceneIndex;
	private int nextSceneIndex;
	private float tempo = 8.0f; //rate of scene change
	private int sceneCount = 3; //number of scenes to choose from

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		print(Application.loadedLevel);
		currentSceneIndex = Application.loadedLevel;
		nextSceneIndex = Application.loadedLevel;
		StartCoroutine (ChangeScene ());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator ChangeScene()
	{
		yield return new WaitForSeconds(tempo);
		// Random.Range excludes its upper bound, so the draw is 0 to sceneCount-1. This needs at
		// least two scenes in that range or it never exits.
		while(nextSceneIndex == currentSceneIndex)
		{
			nextSceneIndex = Random.Range(0, sceneCount);
		}
		
		Application.LoadLevel(nextSceneIndex);
	}
}
