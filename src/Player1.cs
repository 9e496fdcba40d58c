/*
 * Controls the blue tank. A reload value refills by 0.015 per frame and drives a fill image, and
 * DisparoPlayer1 fires only when that value has reached 1. Each trigger hit from another colour's
 * bullet costs one life. At zero life, Update spawns the final explosion and deactivates the tank,
 * which is the state the match manager reads to pick a winner.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Player1 : MonoBehaviour
{

    public float directionspeed;
    public float distancia;

    public Rigidbody2D bala;

    public Transform spawn;

    public float espera;
    public float disparo;
    /// <summary>
    /// Reload progress. It is 0 right after a shot and reaches 1 after about 67 frames (1 / 0.015);
    /// it keeps growing past 1 while no shot is fired.
    /// </summary>
    public float recargadisparoPlayer1;

    /// <summary>
    /// Starts at 3. A value of 0 or less ends the tank on the next Update.
    /// </summary>
    public int vidaPlayer1;

    public GameObject BotonPlayer1;

    public Image CronoPlayer1;

    public GameObject PivoteTanqueAzulRetroceso;
    public GameObject BocadilloTanqueAzul;
    public GameObject BocadilloTanqueAzulRecarga;
    public GameObject AnimacionDisparo;

    public GameObject ExplosionGrandeFinal;
    public GameObject explosionbala;

    public AudioSource SonidoDisparo;
    public AudioSource SonidoDestruccion;
    public AudioSource SonidoExplosionBalaTanque;

    public GameObject MuertePlayer1;

    void Start()
    {
        recargadisparoPlayer1 = 1;
        vidaPlayer1 = 3;
        CronoPlayer1.fillAmount = 1;
    }


    void Update()
    {

        // The fill is written before the increment, so the image trails the value by one step.
        CronoPlayer1.fillAmount = recargadisparoPlayer1;
        recargadisparoPlayer1 += 0.015f;

        // Deactivating the object stops further Update calls, so the big explosion spawns once.
        if (vidaPlayer1 <= 0)
        {
           Instantiate(ExplosionGrandeFinal, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
            recargadisparoPlayer1 = 0;
            CronoPlayer1.enabled = false;
            BocadilloTanqueAzulRecarga.SetActive(false);
        }

        // The reload bubble animates while the value is at most 0.9, roughly the first 60 frames
        // after a shot.
        if (recargadisparoPlayer1 <= 0.9)
        {
            BocadilloTanqueAzulRecarga.GetComponent<Animator>().SetBool("recarga", true);
        }
        else
        {
            BocadilloTanqueAzulRecarga.GetComponent<Animator>().SetBool("recarga", false);
        }

    }

    public void DisparoPlayer1()
    {
        if(recargadisparoPlayer1 >= 1)
        {
        PivoteTanqueAzulRetroceso.GetComponent<Animator>().Play("TanqueAzulRetroceso", -1, 0f);

        // The bullet is pushed along the spawn point's negative right axis with a force of 500.
        Vector2 dire = spawn.right * -1;
        Rigidbody2D n = Instantiate(bala, spawn.position, spawn.rotation);

        n.AddForce(dire * 500);

        recargadisparoPlayer1 = 0;

        AnimacionDisparo.GetComponent<Animator>().Play("Disparo", -1, 0f);

        SonidoDisparo.Play();

        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // BalaAzul is not listed, so this tank's own bullets never cost it a life.
        if (col.gameObject.tag == "BalaVerde" || col.gameObject.tag == "BalaAmarilla" || col.gameObject.tag == "BalaRoja")
        {
            // With 2 or more lives the hit is survived, with the hit bubble and a small explosion.
            // On the last life the decrement brings life to 0 and MuertePlayer1 is shown; the next
            // Update then removes the tank.
            if (vidaPlayer1 >= 2)
            {
                Destroy(col.gameObject);
                vidaPlayer1 -= 1;
                BocadilloTanqueAzul.GetComponent<Animator>().Play("BocadilloAparecer", -1, 0f);
                Instantiate(explosionbala, col.transform.position, Quaternion.identity);
                SonidoExplosionBalaTanque.Play();
            }
            else
            {
                Destroy(col.gameObject);
                vidaPlayer1 -= 1;
                SonidoDestruccion.Play();
                MuertePlayer1.SetActive(true);
            }

        }
    }
}
