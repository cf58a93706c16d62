using System.Collections;
using UnityEngine;

/// <summary>
/// The helpers every scene calls as cook.X. A MonoBehaviour so that timeHide can run its wait as a
/// coroutine on one hidden cook object, kept across scene loads.
/// </summary>
public class cook : MonoBehaviour {

	// The music-on flag shared by every scene.
	public static bool bgStat = true;
	static cook timer;

	public static void Visible (Transform obj, bool stat) {
		obj.gameObject.SetActive (stat);
	}

	// Turns the object's touches on or off; it stays shown or hidden as it was.
	public static void Drag (Transform obj, bool stat) {
		obj.GetComponent<Collider2D> ().enabled = stat;
	}

	public static void Enable (Transform obj, bool stat) {
		Visible (obj, stat);
		Drag (obj, stat);
	}

	public static void reScale (GameObject obj, float factor) {
		Vector3 s = obj.transform.localScale;
		obj.transform.localScale = new Vector3 (s.x * factor, s.y * factor, s.z * factor);
	}

	public static void reScale2 (GameObject obj, float factor) {
		reScale (obj, 1 / factor);
	}

	public static void changeSprite (Transform obj, Sprite sp) {
		obj.GetComponent<SpriteRenderer> ().sprite = sp;
	}

	public static void setSize (Transform obj, Sprite sp, float pixelsPerUnit) {
		obj.GetComponent<SpriteRenderer> ().size = new Vector2 (sp.rect.width / pixelsPerUnit, sp.rect.height / pixelsPerUnit);
	}

	public static void Animate (Animator ani, string state) {
		ani.Play (state);
	}

	public static void Sound (GameObject obj, bool stat) {
		if (stat)
			obj.GetComponent<AudioSource> ().Play ();
		else
			obj.GetComponent<AudioSource> ().Stop ();
	}

	public static IEnumerator hideObj (Transform obj, float time) {
		yield return new WaitForSeconds (time);
		Visible (obj, false);
	}

	/// <summary>
	/// Returns at once; once the time has passed, a shown object hides and a hidden one shows.
	/// </summary>
	public static void timeHide (Transform obj, float time) {
		if (timer == null) {
			GameObject holder = new GameObject ("cook");
			holder.SetActive (false);
			DontDestroyOnLoad (holder);
			timer = holder.AddComponent<cook> ();
		}
		timer.StartCoroutine (flip (obj, time));
	}

	static IEnumerator flip (Transform obj, float time) {
		yield return new WaitForSeconds (time);
		Visible (obj, !obj.gameObject.activeSelf);
	}
}
