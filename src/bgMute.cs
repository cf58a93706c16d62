/*
 * Mutes or unmutes the first BG-tagged AudioSource through the static flag cook.bgStat. Each frame
 * it shows SpSwap[0] while sound is on, or SpSwap[1] while off.
 */
using UnityEngine;
using UnityEngine.UI;

public class bgMute : MonoBehaviour {
	public Sprite[] SpSwap;

	public virtual void Awake () {
		// Applies the static flag on load, so the mute choice carries into each scene; with no BG
		// object, result[0] throws.
		GameObject[] result = GameObject.FindGameObjectsWithTag ("BG");

		if(cook.bgStat == true)
			result [0].GetComponent<AudioSource> ().mute = false;
		else
			result [0].GetComponent<AudioSource> ().mute = true;
	}

	public virtual void muteSound () {
		GameObject[] result = GameObject.FindGameObjectsWithTag ("BG");

		if(cook.bgStat == true){
			result [0].GetComponent<AudioSource> ().mute = true;
			cook.bgStat = false;
		}
		else{
			result [0].GetComponent<AudioSource> ().mute = false;
			cook.bgStat = true;
		}
	}

	public virtual void Update(){
		if (cook.bgStat == true)
			GetComponent<Image> ().sprite = SpSwap [0];
		else
			GetComponent<Image> ().sprite = SpSwap [1];
	}
}
