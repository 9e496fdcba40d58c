using UnityEngine;

public class Camara2FollowPlayer2 : MonoBehaviour {

	public GameObject Player2;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		// Opposite sign to the first camera, so the two views tilt in mirrored directions for the
		// same x.
		transform.rotation = Quaternion.Euler (0, 0, Player2.transform.position.x * -10); 

	}
}
