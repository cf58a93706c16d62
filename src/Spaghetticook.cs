/*
 * Runs a step-by-step cooking scene in which each drag handler moves an item to the pointer and
 * each drop handler reveals the result and unlocks the next item. Turning the stove on starts the
 * chain. setTable1 opens the water, and the five-second waterFinish coroutine started by dropWater
 * enables the chicken. The balls, onion, carrot, garlic, salt, pepper and spoon then follow, each
 * enabled by the drop before it. Arrow holds hint markers that drop handlers show and drag
 * handlers hide. The onion, carrot and garlic share one dummy transform, which is re-skinned for
 * each and returned to the position saved in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spaghetticook : MonoBehaviour {

	public Transform Pan;
	public Transform Stove;
	public Transform onOff;
	public Sprite [] onSp;
	/// <summary>
	/// Stove state flipped by onOffStove; only the off-to-on switch sets up the first ingredients.
	/// </summary>
	public bool stoveStat;
	public Camera cam;
	public ParticleSystem panSmoke;

	public Transform tChick;
	public Transform tWater;
	public Transform waterAni;
	public ParticleSystem waterPart;
	public Transform Water;
	public Transform Chick;
		
	public Transform tOnion;
	public Transform tCarrot;
	public Transform tGarlic;
	public Transform dummy;
	/// <summary>
	/// Home position of dummy, captured in Start; dropOnion, dropCarrot and dropGarlic put dummy
	/// back here, so Start must run before any of them.
	/// </summary>
	public Vector3 dPos;
	public Transform Onion;
	public Transform Carrot;
	public Transform Garlic;
	public Sprite[] dummySp;

	public Transform Sauce;
	public Transform tSauce;
	public Transform tBalls;
	public Transform tSalt;
	public Transform tPepper;
	public Transform tSpoon;
	public Transform Balls;
	public Transform Salt;
	public Transform Pepper;
	public Animator saltAni;
	public Animator pepperAni;
	public Animator spoonAni;
	public ParticleSystem spoonPart;
	public Transform Soup;
	public Transform next;

	/// <summary>
	/// Hint markers indexed by step, e.g. Arrow[3] is shown by setTable2 and hidden by dragOnion.
	/// </summary>
	public Transform[] Arrow;

	public GameObject Mix; 
	public GameObject Rev;

	// Use this for initialization
	public virtual void Start () {
		// Shows the first hint and enables the stove, the only entry point to the sequence.
		cook.Visible (Arrow [0], true);
		cook.Enable (Stove, true);
		cook.reScale (Pan.gameObject, 2);
		dPos = dummy.position;
	}

	public virtual void onOffStove(){
		// Turning on restarts the smoke, calls cook.Drag(Stove, false), switches to sprite onSp[1]
		// and opens the first table; every off-to-on switch calls setTable1 again.
		if (stoveStat == false) {
			panSmoke.enableEmission = true;
			panSmoke.Play ();
			stoveStat = true;

			cook.Drag (Stove, false);
			cook.changeSprite (onOff, onSp [1]);

			cook.Visible (Arrow [0], false);
			setTable1 ();
		} else {
			// Turning off only stops new smoke emission and swaps back to onSp[0]; the ingredient
			// state is left as it is.
			panSmoke.enableEmission = false;
			stoveStat = false;

			cook.changeSprite (onOff, onSp [0]);
		}
	}

	public virtual void setTable1(){
		cook.Visible (Arrow [1], true);

		// Only the water is enabled here; the chicken and balls are just made visible, and
		// waterFinish and dropChick enable them later.
		cook.Enable (tWater, true);
		cook.Visible (tChick, true);
		cook.Visible (tBalls, true);

		cook.reScale (tWater.gameObject, 2);
		cook.reScale (tChick.gameObject, 2);
		cook.reScale (tBalls.gameObject, 2);
	}

	public virtual void setTable2(){
		cook.Visible (Arrow [3], true);

		// The onion is enabled first; dropOnion and dropCarrot enable the carrot and the garlic in
		// turn.
		cook.Enable (tOnion, true);
		cook.Visible (tCarrot, true);
		cook.Visible (tGarlic, true);

		cook.reScale (tOnion.gameObject, 2);
		cook.reScale (tCarrot.gameObject, 2);
		cook.reScale (tGarlic.gameObject, 2);
	}

	public virtual void setTable3(){
		cook.Enable (tSalt, true);

		cook.Visible (tSalt, true);
		cook.Visible (tPepper, true);

		cook.reScale (tSalt.gameObject, 2);
		cook.reScale (tPepper.gameObject, 2);
	}

	public virtual void setTable4(){
		cook.Visible (tSauce, true);
		cook.reScale (tSauce.gameObject, 2);
	}

	public virtual void setTable5(){
		cook.Enable (tSpoon, true);
		cook.reScale (tSpoon.gameObject, 2);
	}

	public virtual void dragWater(){
		cook.Visible (Arrow [1], false);
		// Converts the pointer to world space at depth 100 from cam; every drag handler here uses
		// the same conversion.
		tWater.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropWater(){
		cook.Enable (tWater, false);

		waterPart.Play ();
		cook.Visible (waterAni, true);
		// waterAni and Water are both timed at 5 seconds, the same delay passed to waterFinish, so
		// the chicken unlocks as the pour ends.
		StartCoroutine (cook.hideObj (waterAni, 5.0f));
		cook.timeHide (Water, 5.0f);

		StartCoroutine(waterFinish(5.0f));
	}

	public virtual void dragChick(){
		cook.Visible (Arrow [2], false);
		tChick.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropChick(){
		cook.Enable (tChick, false);
		cook.Visible (Chick, true);
		cook.Enable (tBalls, true);
	}

	public virtual void dragBalls(){
		cook.Visible (Arrow [10], false);
		tBalls.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropBalls(){
		cook.Visible (Arrow [11], true);

		cook.Enable (tBalls, false);
		cook.Visible (Balls, true);
		setTable2 ();
	}

	public virtual void dragOnion(){
		cook.Visible (Arrow [3], false);
		// The dummy takes the onion sprite and is sized from it before following the pointer;
		// carrot and garlic reuse it with dummySp[1] and dummySp[2].
		cook.changeSprite (dummy, dummySp [0]);

		cook.setSize (dummy, dummySp [0], 100);
		dummy.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropOnion(){
		cook.Visible (Arrow [4], true);

		// Sends the shared dummy home so the next vegetable's drag starts from the same place.
		dummy.position = dPos;
		cook.reScale2 (tOnion.gameObject, 2);

		cook.Visible (Onion, true);
		cook.Enable (tCarrot, true);
	}

	public virtual void dragCarrot(){
		cook.Visible (Arrow [4], false);
		cook.changeSprite (dummy, dummySp [1]);

		cook.setSize (dummy, dummySp [1], 100);
		dummy.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropCarrot(){
		cook.Visible (Arrow [5], true);
		dummy.position = dPos;
		cook.reScale2 (tCarrot.gameObject, 2);

		cook.Visible (Carrot, true);
		cook.Enable (tGarlic, true);
	}

	public virtual void dragGarlic(){
		cook.Visible (Arrow [5], false);
		cook.changeSprite (dummy, dummySp [2]);

		cook.setSize (dummy, dummySp [2], 100);
		dummy.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropGarlic(){
		cook.Visible (Arrow [6], true);
		dummy.position = dPos;
		cook.reScale2 (tGarlic.gameObject, 2);

		cook.Visible (Garlic, true);
		setTable3 ();
	}

	public virtual void dragSauce(){
		cook.Visible (Arrow [9], false);
		tSauce.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropSauce(){
		cook.Visible (Arrow [10], true);

		cook.Enable (tSauce, false);
		cook.Visible (Sauce, true);
		setTable4 ();
	}

	public virtual void dragSalt(){
		cook.Visible (Arrow [12], false);
		tSalt.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropSalt(){
		cook.Visible (Arrow [13], true);

		cook.Enable (tSalt, false);
		cook.Visible (Salt, true);
		cook.Enable (tPepper, true);
		// hideObj runs as a coroutine, so the pouring object is hidden 0.4 seconds later while
		// "pour1" plays.
		StartCoroutine(cook.hideObj (saltAni.transform, 0.4f));
		cook.Animate (saltAni, "pour1");
	}

	public virtual void dragPepper(){
		cook.Visible (Arrow [13], false);
		tPepper.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropPepper(){
		cook.Visible (Arrow [14], true);

		cook.Enable (tPepper, false);
		cook.Visible (Pepper, true);
		StartCoroutine (cook.hideObj (pepperAni.transform, 0.4f));
		cook.Animate (pepperAni, "pour2");
		setTable5 ();
	}

	public virtual void dragSpoon(){
		cook.Visible (Arrow [14], false);
		tSpoon.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropSpoon(){
		cook.Enable (tSpoon, false);

		cook.timeHide (Soup, 2.5f);
		spoonPart.Play ();
		StartCoroutine (cook.hideObj (spoonAni.transform, 3.0f));
		cook.Animate (spoonAni, "wake");

		cook.Drag (next, true);
		cook.Sound (Mix, true);
		// spoonMix swaps the Mix sound for Rev after 3 seconds, the same time hideObj is given for
		// the spoon animation object.
		StartCoroutine(spoonMix(3.0f));
		cook.timeHide (next, 5.0f);
	}

	public virtual IEnumerator spoonMix(float time){
		yield return new WaitForSeconds (time);
		cook.Sound (Mix, false);
		cook.Sound (Rev, true);
	}

	public virtual IEnumerator waterFinish(float time){
		yield return new WaitForSeconds (time);
		// Stops new water particles and hands over to the chicken step with its hint Arrow[2].
		waterPart.enableEmission = false;
		cook.Enable (tChick, true);
		cook.Visible (Arrow [2], true);
	}
}
