using UnityEngine;

public class stop : MonoBehaviour {
    /// <summary>
    /// Shared static field; it is not used in the code shown here.
    /// </summary>
    public static int i;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void stop1()
    {
        
    }

    /// <summary>
    /// Turns off the "pok" light, puts Car_2 back, and clears light1.check.
    /// </summary>
    public void stop2()
    {
        GameObject.Find("pok").GetComponent<Light>().enabled = false;
        GameObject.Find("Car_2").transform.localPosition = new Vector3(-122.94f, -48.50f, 464.2f);
        light1.check = false;
    }

}
