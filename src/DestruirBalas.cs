using UnityEngine;

public class DestruirBalas : MonoBehaviour

{
	public GameObject explosionbalas;
	


	// Start is called before the first frame update
	void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
	}

	/// <summary>
	/// Removes any object tagged "Bala" that enters this trigger; the explosion field is never used
	/// here.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D col) // detector de colisiones
	{
		if (col.gameObject.tag == "Bala")
		{
			Destroy(col.gameObject);

		}

	}
}
