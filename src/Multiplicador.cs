/*
 * Turns an object into a tappable score-multiplier pickup. Once the manager's Cuenta is at most 1,
 * each frame it checks up to eight touches. A touch beginning on its box collider sets the
 * manager's multiplicador flag, starts the manager's five-second reset, spawns a smoke effect and
 * removes the object. The manager is found by tag in Start, and all game state is read and written
 * through its ManagerTapTap4Players component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Multiplicador : MonoBehaviour
{
    public GameObject ManagerGame;
    /// <summary>
    /// Effect prefab spawned at the pickup's position when it is tapped.
    /// </summary>
    public GameObject ExplosionHumo;
    /// <summary>
    /// PulsarMultiplicador sets the manager's field of the same name, not this one.
    /// </summary>
    public bool multiplicador;


    // Use this for initialization
    void Start()
    {
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
    }

    // Update is called once per frame
    void Update()
    {

        // Cuenta is at most 1 only once the countdown has finished. It starts at 4 and is set to 5
        // after a result, so taps before Play, during the countdown or after the round are
        // ignored.
        if (ManagerGame.GetComponent<ManagerTapTap4Players>().Cuenta <= 1)
        {
            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 0)
            {
                //RayTouch ------------------------------------
                Vector3 wp0 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                // The touch is mapped from screen pixels to world space with the main camera, and
                // only x and y are kept for the 2D query. OverlapPoint returns a single collider,
                // so the tap counts only when that collider is this box and not another at the
                // same point.
                Vector2 touchPos0 = new Vector2(wp0.x, wp0.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos0))
                {
                    // Only the Began phase counts, so a finger held or dragged over the pickup
                    // fires it at most once, not every frame.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 1)
            {
                //RayTouch ------------------------------------
                Vector3 wp1 = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
                // The same test repeats for touch indices 1 to 7, each guarded by touchCount so
                // GetTouch only reads an index that exists. Touches after the eighth are not
                // checked.
                Vector2 touchPos1 = new Vector2(wp1.x, wp1.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos1))
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 2)
            {
                //RayTouch ------------------------------------
                Vector3 wp2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(2).position);
                Vector2 touchPos2 = new Vector2(wp2.x, wp2.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos2))
                {
                    if (Input.GetTouch(2).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 3)
            {
                //RayTouch ------------------------------------
                Vector3 wp3 = Camera.main.ScreenToWorldPoint(Input.GetTouch(3).position);
                Vector2 touchPos3 = new Vector2(wp3.x, wp3.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos3))
                {
                    if (Input.GetTouch(3).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 4)
            {
                //RayTouch ------------------------------------
                Vector3 wp4 = Camera.main.ScreenToWorldPoint(Input.GetTouch(4).position);
                Vector2 touchPos4 = new Vector2(wp4.x, wp4.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos4))
                {
                    if (Input.GetTouch(4).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 5)
            {
                //RayTouch ------------------------------------
                Vector3 wp5 = Camera.main.ScreenToWorldPoint(Input.GetTouch(5).position);
                Vector2 touchPos5 = new Vector2(wp5.x, wp5.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos5))
                {
                    if (Input.GetTouch(5).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 6)
            {
                //RayTouch ------------------------------------
                Vector3 wp6 = Camera.main.ScreenToWorldPoint(Input.GetTouch(6).position);
                Vector2 touchPos6 = new Vector2(wp6.x, wp6.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos6))
                {
                    if (Input.GetTouch(6).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR

            //PULSAMOS EL MULTIPLICADOR
            if (Input.touchCount > 7)
            {
                //RayTouch ------------------------------------
                Vector3 wp7 = Camera.main.ScreenToWorldPoint(Input.GetTouch(7).position);
                Vector2 touchPos7 = new Vector2(wp7.x, wp7.y);
                if (this.GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos7))
                {
                    if (Input.GetTouch(7).phase == TouchPhase.Began)
                    {
                        PulsarMultiplicador();
                    }
                }
                //RayTouch ------------------------------------
            }
            //PULSAMOS EL MULTIPLICADOR
        }
    }


    /// <summary>
    /// Runs for a touch that begins on the box while the play timer is running.
    /// </summary>
    public void PulsarMultiplicador()
    {
        ManagerGame.GetComponent<ManagerTapTap4Players>().SonidoMultiplicador.Play();
        ManagerGame.GetComponent<ManagerTapTap4Players>().multiplicador = true;
        // The reset coroutine is started on the manager, so it keeps running after Destroy removes
        // this object, which would stop a coroutine started on this object.
        ManagerGame.GetComponent<ManagerTapTap4Players>().StartCoroutine("MultiplicadorPuntos");
        // The smoke effect spawns at the pickup's current position with no rotation, before the
        // pickup is removed.
        Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        // Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// Resets only this component's own field after five scaled seconds.
    /// </summary>
    IEnumerator MultiplicadorPuntos()
    {
        yield return new WaitForSeconds(5f);
        multiplicador = false;
    }
}
