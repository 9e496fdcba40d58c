/*
 * Makes Player3's death trigger live once the ManagerGame count falls to 1 or below, and clamps
 * this object to the edge Player3 has crossed. When an object tagged Suriken enters the trigger,
 * this object is deactivated and MuertePlayer3 appears where it stood, with the death sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class DeathCollisionPlayer3 : MonoBehaviour {
    public GameObject ManagerGameObject;
    public GameObject Player3;
    public GameObject MuertePlayer3;
    public AudioSource SonidoMuerte;

    void Start()
    {
        GetComponent<CircleCollider2D>().enabled = false;
    }

    void Update()
    {
        if (ManagerGameObject.GetComponent<ManagerGame>().Cuenta <= 1)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            Player3.GetComponent<CircleCollider2D>().enabled = true;
            // The bounds are asymmetric: y is tested at -4.4 and 4.3 but written as -4.3 and 4.3,
            // while x uses ±8.1. For example, Player3 at y = -4.35 triggers no move.
            if (Player3.transform.position.y <= -4.4f)
            {
                this.transform.position = new Vector3(Player3.transform.position.x, -4.3f, Player3.transform.position.z);

            }
            if (Player3.transform.position.y >= 4.3f)
            {
                this.transform.position = new Vector3(Player3.transform.position.x, (4.3f), Player3.transform.position.z);
            }
            if (Player3.transform.position.x >= 8.1f)
            {
                this.transform.position = new Vector3(8.1f, Player3.transform.position.y, Player3.transform.position.z);
            }
            if (Player3.transform.position.x <= -8.1f)
            {
                this.transform.position = new Vector3(-8.1f, Player3.transform.position.y, Player3.transform.position.z);
            }
        }


    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            gameObject.SetActive(false);
            // This runs after deactivation in the same call, so the death marker takes the last
            // pinned or placed position.
            MuertePlayer3.transform.position = this.transform.position;
            MuertePlayer3.SetActive(true);
            SonidoMuerte.Play();
          
        }
    }
}
