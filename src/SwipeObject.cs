/*
 * Moves an object with the pointer, either through a camera found in Start or in raw screen
 * pixels, and destroys it when it leaves a 2D trigger.
 */
using UnityEngine;

public class SwipeObject : MonoBehaviour
{
	public Camera cam;


	public virtual void Start()
	{
		GameObject[] cams =  GameObject.FindGameObjectsWithTag ("Parti");
		// Uses the first object tagged "Parti"; if none exists, cams[0] throws.
		cam = cams[0].GetComponent<Camera>();
	}

	public virtual void OnDrag()
	{
		transform.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void OnDrag2()
	{
		transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z);
	}

	public virtual void OnTriggerExit2D(Collider2D col)
	{ 
		if(!gameObject.name.Equals("Items Dummy"))
			Destroy(gameObject);
	}

}
