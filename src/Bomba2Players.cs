using UnityEngine;

/// <summary>
/// A falling bomb that any touch can detonate once the countdown has finished.
/// </summary>
public class Bomba2Players : MonoBehaviour {
	public GameObject ManagerGame;
	public GameObject ExplosionBomba;
	public GameObject PrefabBomba;
	
	void Start ()
	{
		// Found by tag at spawn, since instantiated prefabs cannot keep scene references; a
		// missing tag leaves this null and Update throws.
		ManagerGame = GameObject.FindGameObjectWithTag ("ManagerGameTag");
		PrefabBomba = GameObject.FindGameObjectWithTag ("PrefabBomba"); //Conecta los prefabs con el Tag en el script.
		
	}
	
	void Update ()
	{
		// Bombs stay inert until Cuenta reaches 1, the same point at which the manager starts the
		// round clock.
		if (ManagerGame.GetComponent<ManagerTapTap2Players>().Cuenta <= 1f) { //Condicion de la bomba backup.
			
		
		// Each of the first eight touches is checked separately so either player can hit the bomb
		// while the other is touching; touches beyond the eighth are ignored.
		if (Input.touchCount > 0)
		{
			Vector3 wp =Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(wp.x,wp.y);
			// OverlapPoint returns only one collider, so an overlapping item can shadow this bomb
			// and the tap is missed.
			if(GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
			{
				// Only the Began phase counts, so holding a finger on the bomb fires once rather
				// than every frame.
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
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
					PulsarBomba(); //Condicion para que la bomba explote al pulsar.
					
				}
			}
		}

		}//Cierre de if final de cuenta.
	}
	
	/// <summary>
	/// Penalises both players equally in count, but each draws its own amount.
	/// </summary>
	public void PulsarBomba()
	{
		//SONIDOS-------------------------------------------------
		ManagerGame.GetComponent<ManagerTapTap2Players>().SonidoBomba.Play();
		
		// The integer Random.Range excludes the upper bound, so each score loses 1 to 9 points and
		// may go negative.
		ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreAzul =ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreAzul - Random.Range(1,10); //Contador de score.
		ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreRojo =ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreRojo - Random.Range(1,10); //Contador de score.
		Instantiate(ExplosionBomba, transform.position ,Quaternion.identity); //Instancio en la explosion en el prefab enemigo.
		// Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
		GetComponent<BoxCollider2D>().enabled = false;
		Destroy(this.gameObject); //Destruyo el prefab.
		
	}//Cierre de void PulsarBomba.
	
}
