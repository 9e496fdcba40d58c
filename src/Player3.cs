/*
 * Controls the yellow tank. Its reload value rises by 0.015 per frame and is shown in a fill
 * image, and DisparoPlayer3 shoots only when the value has reached 1, then sets it back to 0. A
 * trigger hit by a blue, green or red bullet takes one life. With no life left, Update spawns the
 * final explosion and deactivates the tank, which is what the match manager checks to decide who
 * wins.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Player3 : MonoBehaviour
{

    public float directionspeed;
    public float distancia;

    public Rigidbody2D bala;

    public Transform spawn;

    public float espera;
    public float disparo;
    /// <summary>
    /// Reload progress: 0 after a shot, 1 again after about 67 frames (1 / 0.015); it is not capped
    /// and keeps rising while no shot is fired.
    /// </summary>
    public float recargadisparoPlayer3;

    /// <summary>
    /// Begins at 3. Reaching 0 makes the next Update destroy the tank visually and deactivate it.
    /// </summary>
    public int vidaPlayer3;

    public GameObject BotonPlayer3;

    public Image CronoPlayer3;

    public GameObject PivoteTanqueAmarilloRetroceso;
    public GameObject BocadilloTanqueAmarillo;
    public GameObject BocadilloTanqueAmarilloRecarga;

    public GameObject ExplosionGrandeFinal;
    public GameObject explosionbala;

    public GameObject AnimacionDisparo;

    public AudioSource SonidoDisparo;
    public AudioSource SonidoDestruccion;
    public AudioSource SonidoExplosionBalaTanque;

    public GameObject MuertePlayer3;

    void Start()
    {
        recargadisparoPlayer3 = 1;
        vidaPlayer3 = 3;
        CronoPlayer3.fillAmount = 1;
    }


    void Update()
    {
        // The fill is set from the current value before adding this frame's step.
        CronoPlayer3.fillAmount = recargadisparoPlayer3;
        recargadisparoPlayer3 += 0.015f;

        // The object turns itself off here, so Update stops and the final explosion is spawned
        // once.
        if (vidaPlayer3 <= 0)
        {
          Instantiate(ExplosionGrandeFinal, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
            recargadisparoPlayer3 = 0;
            CronoPlayer3.enabled = false;
            BocadilloTanqueAmarilloRecarga.SetActive(false);
        }
        // The reload bubble plays while the value is 0.9 or less, about 60 frames after each shot.
        if (recargadisparoPlayer3 <= 0.9)
        {
            BocadilloTanqueAmarilloRecarga.GetComponent<Animator>().SetBool("recarga", true);
        }
        else
        {
            BocadilloTanqueAmarilloRecarga.GetComponent<Animator>().SetBool("recarga", false);
        }

    }

    public void DisparoPlayer3()
    {
        if (recargadisparoPlayer3 >= 1)
        {
            PivoteTanqueAmarilloRetroceso.GetComponent<Animator>().Play("TanqueAmarilloRetroceso", -1, 0f);

            // Force 500 is applied along the negative right axis of the spawn point.
            Vector2 dire = spawn.right * -1;
            Rigidbody2D n = Instantiate(bala, spawn.position, spawn.rotation);

            n.AddForce(dire * 500);

            recargadisparoPlayer3 = 0;

            AnimacionDisparo.GetComponent<Animator>().Play("Disparo", -1, 0f);

            SonidoDisparo.Play();

        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Yellow bullets are left out, so the tank's own shots cost it no life.
        if (col.gameObject.tag == "BalaAzul" || col.gameObject.tag == "BalaVerde" || col.gameObject.tag == "BalaRoja")
        {
            // Two or more lives: the hit is absorbed with a bubble, explosion and sound. Last
            // life: life falls to 0, MuertePlayer3 is shown, and the following Update removes the
            // tank.
            if (vidaPlayer3 >= 2)
            {
                Destroy(col.gameObject);
                vidaPlayer3 -= 1;
                BocadilloTanqueAmarillo.GetComponent<Animator>().Play("BocadilloAparecer", -1, 0f);
                Instantiate(explosionbala, col.transform.position, Quaternion.identity);
                SonidoExplosionBalaTanque.Play();
            }
            else
            {
                Destroy(col.gameObject);
                vidaPlayer3 -= 1;
                SonidoDestruccion.Play();
                MuertePlayer3.SetActive(true);
            }

        }
    }
}
