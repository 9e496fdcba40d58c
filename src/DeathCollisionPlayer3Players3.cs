/*
 * Ties a hit area to Player3 in the 3-player match and turns a "Suriken" hit into a death. Its
 * collider stays off until the manager's countdown reaches 1; after that, when Player3 crosses an
 * arena edge, this object moves to Player3's position with that coordinate held at the edge.
 */
using UnityEngine;

public class DeathCollisionPlayer3Players3 : MonoBehaviour
{
    public GameObject ManagerGameObject;
    public GameObject Player3;
    public GameObject MuertePlayer3;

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
        if (ManagerGameObject.GetComponent<ManagerGameNinja3Players>().Cuenta <= 1)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            Player3.GetComponent<CircleCollider2D>().enabled = true;

            if (Player3.transform.position.y <= -4.4)
            {
                transform.position = new Vector3(Player3.transform.position.x, -4.3f, Player3.transform.position.z);
            }

            if (Player3.transform.position.y >= 4.3)
            {
                transform.position = new Vector3(Player3.transform.position.x, 4.3f, Player3.transform.position.z);
            }

            // Each check keeps Player3's other coordinates, so at a corner the later one wins:
            // Player3 at (9, 5) gives (9, 4.3), then (8.1, 5).
            if (Player3.transform.position.x >= 8.1)
            {
                transform.position = new Vector3(8.1f, Player3.transform.position.y, Player3.transform.position.z);
            }

            if (Player3.transform.position.x <= -8.1)
            {
                transform.position = new Vector3(-8.1f, Player3.transform.position.y, Player3.transform.position.z);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            gameObject.SetActive(false);
            // The death object is placed where this object last stood.
            MuertePlayer3.transform.position = transform.position;
            MuertePlayer3.SetActive(true);
            SonidoMuerte.Play();
        }
    }
}
