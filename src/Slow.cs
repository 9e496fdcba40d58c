/*
 * A tappable power-up in the four-player tap scene. When a touch begins on its box collider after
 * the manager's countdown reaches 1, it sets the manager's slow flag, starts the manager's
 * BombaHielo coroutine, spawns a smoke effect and destroys itself. The manager is found by tag at
 * start. Update tests up to eight simultaneous touches, one block per touch index.
 */
using UnityEngine;

public class Slow : MonoBehaviour {

	public GameObject ManagerGame;
	public GameObject ExplosionHumo;

	void Start () {
		// This overwrites any Inspector value. With no object tagged ManagerGameTag it is null,
		// and the GetComponent call in Update then fails.
		ManagerGame = GameObject.FindGameObjectWithTag ("ManagerGameTag");
	}
	
	
	void Update () {

		// Taps are ignored while the manager's Cuenta is above 1.
		if (ManagerGame.GetComponent<ManagerTapTap4Players> ().Cuenta <= 1) {

			if (Input.touchCount > 0) {

				// The touch is projected into world space, and only x and y are kept for the 2D
				// overlap test.
				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				// OverlapPoint returns a single collider. The tap counts only when that collider
				// is this object's box, so a different collider reported at the same point hides
				// it.
				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {
					
					// Only the Began phase counts, so a finger held on the object fires once
					// rather than every frame.
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			// Each block reads touch index i only when touchCount is above i. Touches past index 7
			// are never examined.
			if (Input.touchCount > 1) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (1).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			if (Input.touchCount > 2) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (2).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (2).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			if (Input.touchCount > 3) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (3).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (3).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			if (Input.touchCount > 4) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (4).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (4).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			if (Input.touchCount > 5) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (5).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (5).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			if (Input.touchCount > 6) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (6).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (6).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}

			if (Input.touchCount > 7) {

				Vector3 vectorSlow = Camera.main.ScreenToWorldPoint (Input.GetTouch (7).position);
				Vector2 touchSlow = new Vector2 (vectorSlow.x, vectorSlow.y);

				if (GetComponent<BoxCollider2D> () == Physics2D.OverlapPoint (touchSlow)) {

					if (Input.GetTouch (7).phase == TouchPhase.Began) {
						PulsarSlow ();
					} 
				}
			}
		}
	}

	/// <summary>
	/// Any of the eight touch blocks can call this, so it may be reached more than once in a frame.
	/// </summary>
	public void PulsarSlow(){

		ManagerGame.GetComponent<ManagerTapTap4Players> ().slow = true;
		// Starting the coroutine by name on the manager's component ties it to the manager. It
		// keeps running after this object is destroyed below.
		ManagerGame.GetComponent<ManagerTapTap4Players> ().StartCoroutine ("BombaHielo");
		Instantiate (ExplosionHumo, transform.position, Quaternion.identity);
		// Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
		GetComponent<BoxCollider2D> ().enabled = false;
		Destroy (gameObject);
	}
		
}
