/*
 * Keeps this music object across scene loads, destroys every BG-tagged object after the first each
 * frame, and destroys itself once scene 0 is loaded.
 */
using UnityEngine;

public class bgMusic : MonoBehaviour {

	public virtual void Awake () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		GameObject[] result = GameObject.FindGameObjectsWithTag ("BG");
		if (result.Length != 1) {
			for(int i = 1; i < result.Length; i++)
				Destroy (result [i]);
		}

		if (Application.loadedLevel == 0)
			Destroy (gameObject);
			
	}
}
