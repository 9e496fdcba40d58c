/*
 * Turns on Player4's death trigger and collider when the ManagerGame count reaches 1 or less, then
 * snaps this object to the edge whenever Player4 goes past it. A Suriken-tagged hit disables this
 * object, moves MuertePlayer4 to its spot, activates it and plays the death sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class DeathCollisionPlayer4 : MonoBehaviour {
    public GameObject ManagerGameObject;
    public GameObject Player4;
    public GameObject MuertePlayer4;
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
            Player4.GetComponent<CircleCollider2D>().enabled = true;
            // Each matching check replaces the full position, so for a corner like Player4 at (-9,
            // 5) the later x check leaves (-8.1, 5).
            if (Player4.transform.position.y <= -4.4f)
            {
                this.transform.position = new Vector3(Player4.transform.position.x, -4.3f, Player4.transform.position.z);

            }
            if (Player4.transform.position.y >= 4.3f)
            {
                this.transform.position = new Vector3(Player4.transform.position.x, (4.3f), Player4.transform.position.z);
            }
            if (Player4.transform.position.x >= 8.1f)
            {
                this.transform.position = new Vector3(8.1f, Player4.transform.position.y, Player4.transform.position.z);
            }
            if (Player4.transform.position.x <= -8.1f)
            {
                this.transform.position = new Vector3(-8.1f, Player4.transform.position.y, Player4.transform.position.z);
            }
        }


    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            gameObject.SetActive(false);
            // MuertePlayer4 takes this object's last position, which is still readable after
            // SetActive(false).
            MuertePlayer4.transform.position = this.transform.position;
            MuertePlayer4.SetActive(true);
            SonidoMuerte.Play();
          
        }
    }
}
