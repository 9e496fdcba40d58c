/*
 * Makes a multiplier pickup that players tap during play. While the manager's Cuenta is at or
 * below 1, each frame it tests up to eight touches against its own BoxCollider2D, and a touch that
 * began this frame calls PulsarMultiplicador, which turns on the manager's multiplicador. The
 * manager owns that flag and its five-second timer, so the effect outlives this object, which
 * spawns smoke and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class Multiplicador3Players : MonoBehaviour
{
    public GameObject ManagerGame;

    public GameObject ExplosionHumo;

    public bool multiplicador;

    void Start()
    {
        // Needs an object tagged ManagerGameTag carrying ManagerTapTap3Players; every later
        // GetComponent call in this script goes through it.
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
    }

    void Update()
    {
        // Taps are ignored before the countdown ends and after a result, when the manager sets
        // Cuenta to 5.
        if(ManagerGame.GetComponent<ManagerTapTap3Players>().Cuenta <= 1)
        {
            // Touch indices 0 to 7 get identical blocks, so a ninth touch and beyond is ignored.
            // Each screen point becomes a world point and Physics2D.OverlapPoint returns a single
            // collider there; the tap counts only if that is this object's own collider, so
            // another collider returned at the same spot hides it.
            if (Input.touchCount > 0)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Only the Began phase counts, so a finger held on the pickup triggers it once
                    // rather than every frame.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 1)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 2)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(2).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(2).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 3)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(3).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(3).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 4)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(4).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(4).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 5)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(5).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(5).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 6)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(6).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(6).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
            if (Input.touchCount > 7)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(7).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(7).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
            }
        }
    }

    public void PulsarMultiplicador()
    {
        ManagerGame.GetComponent<ManagerTapTap3Players>().SonidoMultiplicador.Play();
        ManagerGame.GetComponent<ManagerTapTap3Players>().multiplicador = true;
        // Started on the manager by name, so it keeps running after this object is destroyed; a
        // coroutine started on this object would stop with it.
        ManagerGame.GetComponent<ManagerTapTap3Players>().StartCoroutine("MultiplicadorPuntos");
        Instantiate(ExplosionHumo, transform.position, Quaternion.identity);

        // Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(gameObject);
    }

    IEnumerator MultiplicadorPuntos()
    {
        yield return new WaitForSeconds(5);
        multiplicador = false;
    }
}
