/*
 * Turns a trigger contact with a BalaVerde, BalaAmarilla or BalaRoja object into an explosion at
 * this object's position, destroys both objects and plays the explosion sound.
 */
using UnityEngine;

public class DestruirBalaAzul : MonoBehaviour

{
	public GameObject explosionbalas;
	public AudioSource SonidoExplosionBalas;
	


	// Start is called before the first frame update
	void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
	}

	private void OnTriggerEnter2D(Collider2D col) // detector de colisiones
	{
		// A collider has one tag, so at most one of these three branches runs on a contact. Any
		// other tag is ignored.
		if (col.gameObject.tag == "BalaVerde")
		{
			Instantiate(explosionbalas, transform.position, Quaternion.identity);
			Destroy(col.gameObject);
			Destroy(gameObject);
			SonidoExplosionBalas.Play();
		}
		if (col.gameObject.tag == "BalaAmarilla")
		{
			Instantiate(explosionbalas, transform.position, Quaternion.identity);
			Destroy(col.gameObject);
			Destroy(gameObject);
			SonidoExplosionBalas.Play();
		}
		if (col.gameObject.tag == "BalaRoja")
		{
			Instantiate(explosionbalas, transform.position, Quaternion.identity);
			Destroy(col.gameObject);
			Destroy(gameObject);
			SonidoExplosionBalas.Play();
		}
	}
}
