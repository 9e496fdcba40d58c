using UnityEngine;

public class DestruirBalaAmarilla : MonoBehaviour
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
    /// When this bullet meets a "BalaRoja" bullet, both are removed and an explosion is spawned.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "BalaRoja")
        {
            Instantiate(explosionbalas, transform.position, Quaternion.identity);

            Destroy(col.gameObject);
            Destroy(gameObject);

            // Runs after Destroy because destruction happens at the end of the frame.
            SonidoExplosionBalas.Play();
        }
    }
}
