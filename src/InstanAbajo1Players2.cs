/*
 * Fires shurikens from spawn on a timer once the 2-player manager's countdown passes a random
 * point below zero. Each frame, while InstanciarShurikens is true and Cuenta is at or below
 * RandomTime, it fires once Time.time passes disparo, then sets disparo ahead by a delay that
 * depends on how far Cuenta has fallen.
 */
using UnityEngine;

public class InstanAbajo1Players2 : MonoBehaviour
{
    public GameObject ManagerGame;
    public float directionspeed;
    public float distancia;
    public Rigidbody2D bala;
    public Transform spawn;
    public float espera;
    public float disparo;
    public float RandomTime;

    public AudioSource SonidoShuriken;

    // Start is called before the first frame update
    void Start()
    {
        // Gives a value between -10 and -1.5; since Cuenta falls 0.02 per frame from 4, a
        // RandomTime of -5 means firing starts 450 frames after Play.
        RandomTime = UnityEngine.Random.Range(-1.5f, -10f);
        // Zero lets the first shot go as soon as the gate opens.
        disparo = 0;
    }

    // Update is called once per frame
    void Update()
    {
        disparoautomatico();
    }

    void disparoautomatico()
    {
        espera = UnityEngine.Random.Range(4f, 8f);

        // The manager clears InstanciarShurikens when a player wins, which stops the firing.
        if (ManagerGame.GetComponent<ManagerGameNinja2Players>().InstanciarShurikens && ManagerGame.GetComponent<ManagerGameNinja2Players>().Cuenta <= RandomTime)
        {
            if (ManagerGame.GetComponent<ManagerGameNinja2Players>().Cuenta >= -20)
            {
                if (Time.time > disparo)
                {
                    SonidoShuriken.Play();

                    disparo = Time.time + espera;

                    Vector2 direction = -spawn.right;
                    Rigidbody2D balados = Instantiate(bala, spawn.position, spawn.rotation);
                    balados.AddForce(direction * 25.0f);
                }
            }

            // The else below pairs with this test, so it also runs when Cuenta >= -20, but disparo
            // was just moved ahead, so it cannot fire twice in one frame; Cuenta of -30 fires only
            // through the else, with a 2 to 3 s delay.
            if (ManagerGame.GetComponent<ManagerGameNinja2Players>().Cuenta <= -40)
            {
                if (Time.time > disparo)
                {
                    SonidoShuriken.Play();

                    disparo = Time.time + Random.Range(2f, 5f);

                    Vector2 direction = -spawn.right;
                    Rigidbody2D balados = Instantiate(bala, spawn.position, spawn.rotation);
                    balados.AddForce(direction * 25.0f);
                }
            }

            else
            {
                if (Time.time > disparo)
                {
                    SonidoShuriken.Play();

                    disparo = Time.time + Random.Range(2f, 3f);

                    Vector2 direction = -spawn.right;
                    Rigidbody2D balados = Instantiate(bala, spawn.position, spawn.rotation);
                    balados.AddForce(direction * 25.0f);
                }
            }
        }
    }
}
