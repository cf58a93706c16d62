/*
 * Loads a scene by name after a 0.3 second delay, run as a coroutine on this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwitchScene : MonoBehaviour {

	public virtual void LoadLevel(string lname){
		StartCoroutine (WaitTime (0.3f, lname));
	}

	public virtual IEnumerator WaitTime(float time, string lname){
		yield return new WaitForSeconds (time);
		Application.LoadLevel (lname);
	}
}
