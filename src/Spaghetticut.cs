/*
 * Runs a cutting step. Clicking the knife shows the first cut sprite and enables Hit1, dragging
 * moves knife2 to the pointer, and each cut steps cCount through cChickSp until next is enabled.
 */
using UnityEngine;

public class Spaghetticut : MonoBehaviour {

	public Camera cam;
	public Transform knife;
	public Transform knife2;

	public Transform cChick;
	public Sprite[] cChickSp;

	public Transform[] Arrow;

	public int cCount = 1;

	public Transform Hit1;

	public Transform next;

	// Use this for initialization
	public virtual void Start () {
		cook.Visible (Arrow [0], true);
	}

	public virtual void clickKnife(){
		cook.Visible (Arrow [0], false);
		cook.changeSprite (cChick, cChickSp [1]);
		cook.Enable (knife, false);
		cook.Enable (Hit1, true);

		knife2.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dragChick(){
		cook.Visible (knife2, true);
		knife2.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void cutChick(){
		cCount += 1;
		cook.Visible (knife2, true);
		// cCount starts at 1, and clickKnife already shows sprite 1. The first cut shows sprite 2,
		// and the tenth reaches 11, which disables Hit1 and enables next.
		if (cCount != 12)
			cook.changeSprite (cChick, cChickSp [cCount]);
		if (cCount == 11) {
			cook.Enable (Hit1, false);
			cook.Enable (next, true);
		}
	}
	
	public virtual void nextStep(){
		Application.LoadLevel ("Spaghetti4");
	}
}
