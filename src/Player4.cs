/*
 * Controls the red tank. A reload value increases by 0.015 per frame and feeds a fill image, and
 * DisparoPlayer4 fires only after it has reached 1, then resets it to 0. Each trigger hit from a
 * blue, green or yellow bullet costs a life. At zero life, Update spawns the large explosion and
 * deactivates the tank, which is the state the match manager uses to find the winner.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Player4 : MonoBehaviour
{

    public float directionspeed;
    public float distancia;

    public Rigidbody2D bala;

    public Transform spawn;

    public float espera;
    public float disparo;
    /// <summary>
    /// Reload progress: 0 after firing, reaching 1 after about 67 frames (1 / 0.015), and left to
    /// grow beyond 1 while no shot is fired.
    /// </summary>
    public float recargadisparoPlayer4;

    /// <summary>
    /// Set to 3 at Start; at 0 or below the next Update ends the tank.
    /// </summary>
    public int vidaPlayer4;

    public GameObject BotonPlayer4;

    public Image CronoPlayer4;

    public GameObject PivoteTanqueRojoRetroceso;
    public GameObject BocadilloTanqueRojo;
    public GameObject BocadilloTanqueRojoRecarga;
    public GameObject AnimacionDisparo;

    public GameObject ExplosionGrandeFinal;
    public GameObject explosionbala;

    public AudioSource SonidoDisparo;
    public AudioSource SonidoDestruccion;
    public AudioSource SonidoExplosionBalaTanque;

    public GameObject MuertePlayer4;


    void Start()
    {
        recargadisparoPlayer4 = 1;
        vidaPlayer4 = 3;
        CronoPlayer4.fillAmount = 1;
    }


    void Update()
    {


        // The image is assigned before the increment, so it lags the value by one step.
        CronoPlayer4.fillAmount = recargadisparoPlayer4;
        recargadisparoPlayer4 += 0.015f;

        // Deactivating the object halts Update, so this block and its explosion run once.
        if (vidaPlayer4 <= 0)
        {

           Instantiate(ExplosionGrandeFinal, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
            recargadisparoPlayer4 = 0;
            CronoPlayer4.enabled = false;
            BocadilloTanqueRojoRecarga.SetActive(false);
        }

        // The recarga animation runs while reload is at or below 0.9, around 60 frames after a
        // shot.
        if (recargadisparoPlayer4 <= 0.9)
        {
            BocadilloTanqueRojoRecarga.GetComponent<Animator>().SetBool("recarga", true);
        }
        else
        {
            BocadilloTanqueRojoRecarga.GetComponent<Animator>().SetBool("recarga", false);
        }

    }

    public void DisparoPlayer4()
    {
        if(recargadisparoPlayer4 >= 1)
        {
        PivoteTanqueRojoRetroceso.GetComponent<Animator>().Play("TanqueRojoRetroceso", -1, 0f);

        // The bullet gets a force of 500 along the spawn point's negative right axis.
        Vector2 dire = spawn.right * -1;
        Rigidbody2D n = Instantiate(bala, spawn.position, spawn.rotation);

        n.AddForce(dire * 500);

        recargadisparoPlayer4 = 0;

        AnimacionDisparo.GetComponent<Animator>().Play("Disparo", -1, 0f);

        SonidoDisparo.Play();

        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Red bullets are not listed, so the tank's own fire never costs it a life.
        if (col.gameObject.tag == "BalaAzul" || col.gameObject.tag == "BalaVerde" || col.gameObject.tag == "BalaAmarilla")
        {
            // With at least 2 lives the hit is absorbed with a bubble, explosion and sound. On the
            // last life the count drops to 0, MuertePlayer4 is shown, and the next Update finishes
            // the tank.
            if (vidaPlayer4 >= 2)
            {
                Destroy(col.gameObject);
                vidaPlayer4 -= 1;
                BocadilloTanqueRojo.GetComponent<Animator>().Play("BocadilloAparecer", -1, 0f);
                Instantiate(explosionbala, col.transform.position, Quaternion.identity);
                SonidoExplosionBalaTanque.Play();
            }
            else
            {
                Destroy(col.gameObject);
                vidaPlayer4 -= 1;
                SonidoDestruccion.Play();
                MuertePlayer4.SetActive(true);
            }
        }
    }
}
