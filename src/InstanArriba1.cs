/*
 * Launches shuriken rigidbodies toward spawn's local left on a timer while ManagerGame allows it.
 * The gap between shots depends on how far the count has gone below a random start point. Start
 * picks that point and zeroes the next-shot time, and Update runs the check every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstanArriba1 : MonoBehaviour {

    
    public GameObject ManagerGame;
    public float directionspeed;
    public float distancia;
    public Rigidbody2D bala;

    public Transform spawn;

    public float espera;
    public float disparo;

    public float RandomTime;
    public AudioSource SonidoShuriken;
    // Use this for initialization
    void Start() {
        // Random.Range returns a value between -10 and -1.5, so firing begins once the count falls
        // somewhere in that band.
        RandomTime = Random.Range(-1.5f, -10f);
        disparo = 0;
    }

    // Update is called once per frame
    void Update() {

        disparoautomatico();
    }

    void disparoautomatico()
    {
        espera = Random.Range(4f, 8f);
        if (ManagerGame.GetComponent<ManagerGame>().InstanciarShurikens == true)
        {
            if (ManagerGame.GetComponent<ManagerGame>().Cuenta <= RandomTime)
            {
                // Within the allowed count, -20 or more waits 4 to 8 s, -40 or less waits 2 to 5
                // s, and anything between, such as -30, waits 2 to 3 s.
                if (ManagerGame.GetComponent<ManagerGame>().Cuenta >= -20)
                {
                    if (Time.time > disparo)
                    {
                        SonidoShuriken.Play();
                        // disparo starts at 0, so the first eligible frame fires at once; after
                        // that, each shot pushes the next one out by the chosen gap.
                        disparo = Time.time + espera;
                        Vector2 direction = spawn.right * -1;
                        Rigidbody2D BalaCoyote = Instantiate(bala, spawn.position, spawn.rotation);
                        BalaCoyote.AddForce(direction * 25);
                    }
                }
            else if (ManagerGame.GetComponent<ManagerGame>().Cuenta <= -40)
            {
                if (Time.time > disparo)
                {
                    SonidoShuriken.Play();
                    disparo = Time.time + Random.Range(2f, 5f);
                    Vector2 direction = spawn.right * -1;
                    Rigidbody2D BalaCoyote = Instantiate(bala, spawn.position, spawn.rotation);
                    BalaCoyote.AddForce(direction * 25);


                }
            }
            else
            {
                if (Time.time > disparo)
                {
                    SonidoShuriken.Play();
                    disparo = Time.time + Random.Range(2f, 3f);
                    Vector2 direction = spawn.right * -1;
                    Rigidbody2D BalaCoyote = Instantiate(bala, spawn.position, spawn.rotation);
                    BalaCoyote.AddForce(direction * 25);


                }
                }
            }

        }
    }
    }
