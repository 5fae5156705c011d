/*
 * Each frame, while a first-time tag display is pending and the level isn't 3, tag1 grows to full
 * size over one second. Then hidetags shrinks it to zero after a fifteen-second delay.
 */
using UnityEngine;

public class tagScrript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (GameManager.Instance.firsttimetag && GameManager.Instance.showtag && GameManager.Instance.i_CurrentLevel != 3) {
			for (int i = 1; i <= 1; i++) {
				iTween.ScaleTo (GameObject.Find ("tag" + i), iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "time", 1f, "delay", .5f, "easetype", iTween.EaseType.linear, "oncomplete", "hidetags", "oncompletetarget", gameObject));
			}

			// Clearing this flag keeps the grow tween from being restarted on later frames.
			GameManager.Instance.firsttimetag = false;
		}

	}

	void hidetags() {

		for (int i = 1; i <= 1; i++) {
			iTween.ScaleTo (GameObject.Find ("tag" + i), iTween.Hash ("x", 0f, "y", 0f, "z", 0f, "time", 1f, "delay", 15f, "easetype", iTween.EaseType.linear));
		}
	}


}
