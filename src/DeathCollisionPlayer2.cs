/*
 * Enables Player2's death trigger and collider once the ManagerGame count is 1 or less. While
 * Player2 is outside the play limits, it moves this object to the matching edge. On a
 * Suriken-tagged hit, it hides this object, puts MuertePlayer2 at the same spot and plays the
 * death sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class DeathCollisionPlayer2 : MonoBehaviour {
    public GameObject ManagerGameObject;
    public GameObject Player2;
    public GameObject MuertePlayer2;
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
            Player2.GetComponent<CircleCollider2D>().enabled = true;
            // This object only moves while Player2 is past a limit: Player2 at (2, -5, 0) places
            // it at (2, -4.3, 0), and inside the limits it stays where it was.
            if (Player2.transform.position.y <= -4.4f)
            {
                this.transform.position = new Vector3(Player2.transform.position.x, -4.3f, Player2.transform.position.z);

            }
            if (Player2.transform.position.y >= 4.3f)
            {
                this.transform.position = new Vector3(Player2.transform.position.x, (4.3f), Player2.transform.position.z);
            }
            if (Player2.transform.position.x >= 8.1f)
            {
                this.transform.position = new Vector3(8.1f, Player2.transform.position.y, Player2.transform.position.z);
            }
            if (Player2.transform.position.x <= -8.1f)
            {
                this.transform.position = new Vector3(-8.1f, Player2.transform.position.y, Player2.transform.position.z);
            }
        }


    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            gameObject.SetActive(false);
            // Copying the position after SetActive(false) still works, because the transform keeps
            // its values while inactive.
            MuertePlayer2.transform.position = this.transform.position;
            MuertePlayer2.SetActive(true);
            SonidoMuerte.Play();
            
          
        }
    }
}
