/*
 * Controls the green tank. A reload value grows by 0.015 each frame and fills the timer image, and
 * DisparoPlayer2 fires only once that value reaches 1, then resets it. Bullets of the other three
 * colours each remove one life on trigger contact. When life hits zero, Update spawns the big
 * explosion and deactivates the tank, and the match manager reads that to decide the winner.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Player2 : MonoBehaviour
{

    public float directionspeed;
    public float distancia;

    public Rigidbody2D bala;

    public Transform spawn;

    public float espera;
    public float disparo;
    /// <summary>
    /// Reload progress: 0 after firing, back to 1 after about 67 frames (1 / 0.015), and it keeps
    /// climbing while no shot is fired.
    /// </summary>
    public float recargadisparoPlayer2;

    /// <summary>
    /// Starts at 3; once it is 0 or below, the next Update finishes the tank.
    /// </summary>
    public int vidaPlayer2;

    public GameObject BotonPlayer2;

    public Image CronoPlayer2;

    public GameObject PivoteTanqueVerdeRetroceso;
    public GameObject BocadilloTanqueVerde;
    public GameObject BocadilloTanqueVerdeRecarga;
    public GameObject AnimacionDisparo;

    public GameObject ExplosionGrandeFinal;
    public GameObject explosionbala;

    public AudioSource SonidoDisparo;
    public AudioSource SonidoDestruccion;
    public AudioSource SonidoExplosionBalaTanque;

    public GameObject MuertePlayer2;


    void Start()
    {
        recargadisparoPlayer2 = 1;
        vidaPlayer2 = 3;
        CronoPlayer2.fillAmount = 1;
    }


    void Update()
    {

        // The image is updated before the increment, so it shows the previous frame's value.
        CronoPlayer2.fillAmount = recargadisparoPlayer2;
        recargadisparoPlayer2 += 0.015f;

        // Once the object is inactive, Update no longer runs, so this block and its explosion
        // happen once.
        if (vidaPlayer2 <= 0)
        {
          Instantiate(ExplosionGrandeFinal, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
            recargadisparoPlayer2 = 0;
            CronoPlayer2.enabled = false;
            BocadilloTanqueVerdeRecarga.SetActive(false);
        }

        // The bubble's recarga bool stays true while reload is at most 0.9, about 60 frames after
        // a shot.
        if (recargadisparoPlayer2 <= 0.9)
        {
            BocadilloTanqueVerdeRecarga.GetComponent<Animator>().SetBool("recarga", true);
        }
        else
        {
            BocadilloTanqueVerdeRecarga.GetComponent<Animator>().SetBool("recarga", false);
        }

    }

    public void DisparoPlayer2()
    {
        if(recargadisparoPlayer2 >= 1)
        {

        PivoteTanqueVerdeRetroceso.GetComponent<Animator>().Play("TanqueVerdeRetroceso", -1, 0f);

        // The shot travels opposite the spawn point's right axis, pushed with a force of 500.
        Vector2 dire = spawn.right * -1;
        Rigidbody2D n = Instantiate(bala, spawn.position, spawn.rotation);

        n.AddForce(dire * 500);

        recargadisparoPlayer2 = 0;

        AnimacionDisparo.GetComponent<Animator>().Play("Disparo", -1, 0f);

        SonidoDisparo.Play();

        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Green bullets are excluded, so the tank ignores its own shots here.
        if (col.gameObject.tag == "BalaAzul" || col.gameObject.tag == "BalaAmarilla" || col.gameObject.tag == "BalaRoja")
        {
            // At 2 or more lives a hit costs one life and plays the hit bubble, explosion and
            // sound. At 1 life the hit drops it to 0 and shows MuertePlayer2, and the next Update
            // removes the tank.
            if (vidaPlayer2 >= 2)
            {
                Destroy(col.gameObject);
                vidaPlayer2 -= 1;
                BocadilloTanqueVerde.GetComponent<Animator>().Play("BocadilloAparecer", -1, 0f);
                Instantiate(explosionbala, col.transform.position, Quaternion.identity);
                SonidoExplosionBalaTanque.Play();
            }
            else
            {
                Destroy(col.gameObject);
                vidaPlayer2 -= 1;
                SonidoDestruccion.Play();
                MuertePlayer2.SetActive(true);
            }

        }
    }
}
