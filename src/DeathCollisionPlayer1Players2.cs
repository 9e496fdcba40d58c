/*
 * Ties a hit area to Player1 and turns a "Suriken" hit into a death. Its collider stays off until
 * the 2-player manager's countdown reaches 1; after that, whenever Player1 crosses an arena edge,
 * this object moves to Player1's position with that coordinate held at the edge.
 */
using UnityEngine;

public class DeathCollisionPlayer1Players2 : MonoBehaviour
{
    public GameObject ManagerGameObject;
    public GameObject Player1;
    public GameObject MuertePlayer1;

    public AudioSource SonidoMuerte;

    // Start is called before the first frame update
    void Start()
    {
        // Kept off until Update turns it on, so no hit counts during the countdown.
        GetComponent<CircleCollider2D>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Cuenta starts at 4 and drops 0.02 per frame after Play, so this holds from about 150
        // frames in.
        if (ManagerGameObject.GetComponent<ManagerGameNinja2Players>().Cuenta <= 1)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            Player1.GetComponent<CircleCollider2D>().enabled = true;

            if(Player1.transform.position.y <= -4.4)
            {
                transform.position = new Vector3(Player1.transform.position.x, -4.3f, Player1.transform.position.z);
            }

            if (Player1.transform.position.y >= 4.3)
            {
                transform.position = new Vector3(Player1.transform.position.x, 4.3f, Player1.transform.position.z);
            }

            // Each check keeps Player1's other coordinates, so at a corner the later one wins:
            // Player1 at (9, 5) gives (9, 4.3), then (8.1, 5).
            if(Player1.transform.position.x >= 8.1)
            {
                transform.position = new Vector3(8.1f, Player1.transform.position.y, Player1.transform.position.z);
            }

            if (Player1.transform.position.x <= -8.1)
            {
                transform.position = new Vector3(-8.1f, Player1.transform.position.y, Player1.transform.position.z);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            gameObject.SetActive(false);
            // The death object is placed where this object last stood.
            MuertePlayer1.transform.position = transform.position;
            MuertePlayer1.SetActive(true);
            SonidoMuerte.Play();
        }
    }
}
