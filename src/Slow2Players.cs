/*
 * Polls up to eight touches each frame and, once the two-player manager's Cuenta is at most 1,
 * treats a touch that begins on this object's box collider as a press. A press sets the manager's
 * slow flag, starts the manager's BombaHielo coroutine, spawns the smoke effect and removes this
 * object. Because the coroutine is started on the manager's component, destroying this object
 * right afterwards does not stop it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Slow2Players : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the object tagged ManagerGameTag, which must carry
    /// ManagerTapTap2Players.
    /// </summary>
    public GameObject ManagerGame;
    /// <summary>
    /// Inspector-assigned effect, spawned once at this object's position when pressed.
    /// </summary>
    public GameObject ExplosionHumo;
    // Start is called before the first frame update
    void Start()
    {
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
    }

    // Update is called once per frame
    void Update()
    {
        // Touches are ignored while Cuenta is above 1. For example, at 2 nothing happens, and at 1
        // or lower taps are checked.
        if (ManagerGame.GetComponent<ManagerTapTap2Players>().Cuenta <= 1)
        {
            // Each block reads touch i only when touchCount exceeds i, so GetTouch stays within
            // the active touches and at most eight are examined.
            if (Input.touchCount > 0)
            {
                // Screen position becomes a world point, and z is discarded because the 2D overlap
                // test uses only x and y.
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                // No collider at the point gives null, which never matches. If colliders overlap,
                // only the one OverlapPoint returns can count.
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Only the landing frame of a finger counts, so a held finger does not trigger
                    // again.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarSlow();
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
                        PulsarSlow();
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
                        PulsarSlow();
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
                        PulsarSlow();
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
                        PulsarSlow();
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
                        PulsarSlow();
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
                        PulsarSlow();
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
                        PulsarSlow();
                    }
                }
            }
        }
    }

    public void PulsarSlow()
    {
        // Set before the coroutine starts, because StartCoroutine runs the coroutine up to its
        // first yield immediately, so that first step already sees slow as true.
        ManagerGame.GetComponent<ManagerTapTap2Players>().slow = true;
        // The coroutine is named by string, so ManagerTapTap2Players needs a coroutine method
        // named BombaHielo. The name is resolved at run time, so renaming that method breaks this
        // call without a compile error.
        ManagerGame.GetComponent<ManagerTapTap2Players>().StartCoroutine("BombaHielo");
        // Spawned at this object's position with no rotation.
        Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        // Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
        GetComponent<BoxCollider2D>().enabled = false;
        // The object goes away at the end of this frame, and its Update does not run again.
        Destroy(gameObject);
    }
}
