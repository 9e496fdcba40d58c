/*
 * Holds this object's circle collider off at first; once the ManagerGame count is -0.1 or lower,
 * it turns that collider and all four players' circle colliders on every frame. A Suriken-tagged
 * trigger hit deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
public class DeathCollision : MonoBehaviour {

    public GameObject ManagerGameObject;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
	void Start ()
    {
        GetComponent<CircleCollider2D>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (ManagerGameObject.GetComponent<ManagerGame>().Cuenta <= -0.1f)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            Player1.GetComponent<CircleCollider2D>().enabled = true;
            Player2.GetComponent<CircleCollider2D>().enabled = true;
            Player3.GetComponent<CircleCollider2D>().enabled = true;
            Player4.GetComponent<CircleCollider2D>().enabled = true;
        }
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            // Deactivating also stops Update, so the colliders are no longer re-enabled from here.
            gameObject.SetActive(false);
        }
    }
}
