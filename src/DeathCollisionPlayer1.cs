/*
 * Arms Player1's death trigger once the ManagerGame count is 1 or less. While Player1 is beyond a
 * screen limit, it pins this object to that edge. A Suriken-tagged hit hides this object and shows
 * MuertePlayer1 in its place with the death sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class DeathCollisionPlayer1 : MonoBehaviour {
    public GameObject ManagerGameObject;
    public GameObject Player1;
    public GameObject MuertePlayer1;
    public AudioSource SonidoMuerte;

	void Start ()
    {
        GetComponent<CircleCollider2D>().enabled = false;
	}
	
	void Update () {
        if (ManagerGameObject.GetComponent<ManagerGame>().Cuenta <= 1)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            Player1.GetComponent<CircleCollider2D>().enabled = true;
            // The checks run in order and each one rewrites the whole position, so the last match
            // wins: Player1 at (9, -5) ends as (8.1, -5), not (8.1, -4.3).
            if (Player1.transform.position.y <= -4.4f)
            {
                this.transform.position = new Vector3(Player1.transform.position.x, -4.3f, Player1.transform.position.z);

            }
            if(Player1.transform.position.y >= 4.3f)
            {
                this.transform.position = new Vector3(Player1.transform.position.x, (4.3f), Player1.transform.position.z);
            }
            if(Player1.transform.position.x >= 8.1f)
            {
                this.transform.position = new Vector3(8.1f, Player1.transform.position.y, Player1.transform.position.z);
            }
            if (Player1.transform.position.x <= -8.1f)
            {
                this.transform.position = new Vector3(-8.1f, Player1.transform.position.y, Player1.transform.position.z);
            }
        }

        
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            gameObject.SetActive(false);
            // This still runs after the deactivation in the same call and copies the object's last
            // position.
            MuertePlayer1.transform.position = this.transform.position;
            MuertePlayer1.SetActive(true);
            SonidoMuerte.Play();

           
        }
    }
}
