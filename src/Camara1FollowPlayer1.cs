using UnityEngine;

public class Camara1FollowPlayer1 : MonoBehaviour {

	public GameObject Player1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Tilts this camera by 10 degrees per world unit of the player's x, for example x = 1.5
		// gives 15 degrees.
		transform.rotation = Quaternion.Euler (0, 0, Player1.transform.position.x * 10); 
		
	}
}
