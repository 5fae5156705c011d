/*
 * Entering a "reset" trigger puts bike back at a fixed local pose and hides voll for two seconds.
 */
using UnityEngine;

public class reposition : MonoBehaviour {

    public GameObject bike;
    public GameObject voll;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider col)

    {
       if(col.tag == "reset")
        {
			bike.transform.localPosition = new Vector3 (-614.7f, -61.9f, 223f);
			bike.transform.localRotation = Quaternion.Euler (0f, 90f, 0f);
            voll.SetActive(false);
			// Invoke finds wait by its name string, so renaming wait stops voll from coming back.
			Invoke("wait",2f);
        }
    }

    public void wait()
    {
        voll.SetActive(true);
    }


}
