/*
 * Polls up to eight touches each frame and, once the two-player manager's Cuenta is at most 1,
 * treats a touch that begins on this object's box collider as a press. A press plays the manager's
 * shield sound and adds to the manager's ScoreRojo: 5 while multiplicador is true, 1 otherwise. It
 * then removes this object and spawns the smoke effect at its position. The manager is the
 * ManagerTapTap2Players on the object tagged ManagerGameTag, located in Start before Update first
 * reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player4Rojo2Players : MonoBehaviour
{
    /// <summary>
    /// Set in Start by tag, overriding any Inspector value. ManagerTapTap2Players is fetched from
    /// it each time it is needed.
    /// </summary>
    public GameObject ManagerGame;
    /// <summary>
    /// Inspector-assigned effect, spawned with no rotation where this object stood.
    /// </summary>
    public GameObject ExplosionHumo;
    /// <summary>
    /// Reassigned in Start to the object tagged PrefabEscudos, or to null when no object has that
    /// tag.
    /// </summary>
    public GameObject PrefabHumo;
    // Start is called before the first frame update
    void Start()
    {
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
        PrefabHumo = GameObject.FindGameObjectWithTag("PrefabEscudos");
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is checked while Cuenta is above 1. For example, a value of 3 skips every touch
        // block.
        if(ManagerGame.GetComponent<ManagerTapTap2Players>().Cuenta <= 1)
        {
            // Touch i is only read when touchCount > i, which keeps GetTouch inside the active
            // touches and caps the check at eight fingers.
            if (Input.touchCount > 0)
            {
                // Converts the touch from screen pixels to world space. Only x and y are kept,
                // since the overlap test is 2D.
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                // Empty space gives null, which never equals this collider. Where colliders stack,
                // only the one OverlapPoint reports can match.
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // A press is counted only in the frame the finger first lands, not while it is
                    // held.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 1)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 2)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(2).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(2).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 3)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(3).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(3).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 4)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(4).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(4).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 5)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(5).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(5).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 6)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(6).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(6).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
            if (Input.touchCount > 7)
            {
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(7).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(7).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
                    }
                }
            }
        }
    }

    public void PulsarEscudoRojo()
    {
        // With multiplicador true, ScoreRojo 8 becomes 13. Otherwise, ScoreRojo 8 becomes 9.
        if (ManagerGame.GetComponent<ManagerTapTap2Players>().multiplicador == true)
        {
            ManagerGame.GetComponent<ManagerTapTap2Players>().SonidoEscudos.Play();
            ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreRojo = ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreRojo + 5;
            // Removal waits until the end of the frame, so the next line can still read
            // transform.position.
            Destroy(gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
        else
        {
            ManagerGame.GetComponent<ManagerTapTap2Players>().SonidoEscudos.Play();
            // Mirrors the branch above, adding 1 instead of 5.
            ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreRojo = ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreRojo + 1;
            Destroy(gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
    }
}
