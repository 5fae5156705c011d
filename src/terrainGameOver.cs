using UnityEngine;

public class terrainGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Empty handler, so touching the terrain does nothing here.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		
	}

	// Update is called once per frame
	void Update () {

	}

}
