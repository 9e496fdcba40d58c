using UnityEngine;
using System.Collections;

/// <summary>
/// A falling pickup that turns on the manager's score multiplier for 5 seconds when tapped.
/// </summary>
public class Multiplicador2Players : MonoBehaviour {

	
	public GameObject ManagerGame;
	public GameObject ExplosionHumo;
	
	public bool multiplicador;
	
	void Start ()
	{
		ManagerGame = GameObject.FindGameObjectWithTag ("ManagerGameTag");
		
	}
	
	void Update ()
	{
		
		// The pickup ignores touches until Cuenta reaches 1, when the round clock starts.
		if (ManagerGame.GetComponent<ManagerTapTap2Players>().Cuenta <= 1f) { //Condición esté activo cuando el juego se active.
			
			
			// Scans each of the first eight touches so both players can reach it; only a touch
			// that begins on its collider counts.
			if (Input.touchCount > 0)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				// Compared against the single collider OverlapPoint returns, so an item lying on
				// top blocks the tap.
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 1)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(1).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 2)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(2).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(2).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 3)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(3).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(3).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 4)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(4).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(4).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 5)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(5).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(5).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 6)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(6).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(6).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
			if (Input.touchCount > 7)
			{
				Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(7).position);
				Vector2 touchPos = new Vector2(wp.x,wp.y);
				if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(Input.GetTouch(7).phase == TouchPhase.Began)
					{
						PulsarMultiplicador(); //Condicion para activar el multiplicador al pulsar.
						
					}
				}
			}
			
		}//Cierre de if final de cuenta.
	}
	
	
	
	
	/// <summary>
	/// Several touches beginning in the same frame can each call this before Destroy takes effect.
	/// </summary>
	public void PulsarMultiplicador() {
		
		//--------------------SONIDOS----------------------------------
		ManagerGame.GetComponent<ManagerTapTap2Players>().SonidoMultiplicador.Play ();
		
		ManagerGame.GetComponent<ManagerTapTap2Players> ().multiplicador = true; //Bonus.
		// The coroutine runs on the manager so it outlives this object, which is destroyed just
		// after.
		ManagerGame.GetComponent<ManagerTapTap2Players> ().StartCoroutine ("MultiplicadorPuntos"); 
		

		Instantiate(ExplosionHumo, transform.position ,Quaternion.identity); //Instancio en la explosion en el prefab enemigo.
		// Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
		GetComponent<BoxCollider2D>().enabled = false;
		Destroy(this.gameObject); //Destruyo el prefab.
		
	}
	
	private IEnumerator MultiplicadorPuntos() {
		
		yield return new WaitForSeconds(5f);
		multiplicador = false;
		
	}
}
