using UnityEngine;

/// <summary>
/// Moves an item down during play and removes it when it reaches the off-screen trigger.
/// </summary>
public class MovimientoAbajo2Players : MonoBehaviour {

	public GameObject ManagerGame;


	void Start ()
	{
		ManagerGame = GameObject.FindGameObjectWithTag ("ManagerGameTag"); //Conecto Tag.
	}

	void Update ()
	{
		// Stops movement once the clock falls below 1, so items freeze when the round ends.
		if (ManagerGame.GetComponent<ManagerTapTap2Players> ().Tiempo >= 1f) { //Condición el movimiento del los prefabs hacía abajo.

			// Multiplied by deltaTime so the speed holds at 3.1 units per second regardless of
			// frame rate; slow motion scales it as well.
			transform.Translate (Vector3.down * Time.deltaTime * 3.1f); //Traslación al movimiento.
		}
			
	}

	//Destruyo los prefabs que salen de la pantalla.
	void OnTriggerEnter2D (Collider2D col)
	{
		// Items that are never tapped are only removed by this trigger.
		if(col.gameObject.tag == "DestruirPrefab")
		{
			Destroy (this.gameObject); //Destruyo el prefab gameobject.
		}
	}


}
