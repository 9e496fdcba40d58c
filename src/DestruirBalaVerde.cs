using UnityEngine;

public class DestruirBalaVerde : MonoBehaviour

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

	/// <summary>
	/// The green shell only reacts to yellow and red; the blue pairing is handled on the blue
	/// shell's side, so only one explosion spawns.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D col)
	{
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
