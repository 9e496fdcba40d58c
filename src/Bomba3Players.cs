/*
 * Polls up to eight touches each frame and, once the game manager's Cuenta value is at most 1,
 * treats a touch that begins on this object's 2D box collider as a press. A press plays the
 * manager's bomb sound, takes a separate random amount off each of the manager's three scores,
 * spawns the explosion object and removes this one. The scores live on the ManagerTapTap3Players
 * component of the object tagged ManagerGameTag. Start must find that object before the first
 * Update reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bomba3Players : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Start, so any Inspector value is replaced. The scene needs an object tagged
    /// ManagerGameTag that carries ManagerTapTap3Players, and every use fetches that component
    /// again.
    /// </summary>
    public GameObject ManagerGame;
    /// <summary>
    /// Assigned in the Inspector and spawned once per press at the bomb's position.
    /// </summary>
    public GameObject ExplosionBomba;
    /// <summary>
    /// Reassigned in Start to the object tagged PrefabBomba, or to null if no object has that tag.
    /// </summary>
    public GameObject PrefabBomba;
    // Start is called before the first frame update
    void Start()
    {
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
        PrefabBomba = GameObject.FindGameObjectWithTag("PrefabBomba");
    }

    // Update is called once per frame
    void Update()
    {
        // Taps are ignored until Cuenta drops to 1 or below. At 2 nothing in this block runs,
        // while at 1 or 0.5 every touch is checked.
        if(ManagerGame.GetComponent<ManagerTapTap3Players>().Cuenta <= 1)
        {
            // Touch i is read only when touchCount exceeds i, so GetTouch never gets an index past
            // the active touches. A ninth or later finger is never checked.
            if (Input.touchCount > 0)
            {
                // Screen pixels become world coordinates, and z is dropped because the 2D physics
                // query uses only x and y.
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                // OverlapPoint returns null where no collider lies, and null never equals this
                // collider. Where colliders overlap it returns just one, and the tap counts only
                // if that one belongs to this bomb.
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Began holds only in the frame a finger lands, so a finger held on the bomb
                    // does not fire again on later frames.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarBomba();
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
                        PulsarBomba();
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
                        PulsarBomba();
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
                        PulsarBomba();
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
                        PulsarBomba();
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
                        PulsarBomba();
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
                        PulsarBomba();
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
                        PulsarBomba();
                    }
                }
            }
        }
    }

    public void PulsarBomba()
    {
        ManagerGame.GetComponent<ManagerTapTap3Players>().SonidoBomba.Play();
        // Random.Range with int arguments excludes the upper bound, so each score loses 1 to 9,
        // drawn separately per colour. For example, ScoreAzul goes 20 − 7 = 13 while ScoreRojo
        // goes 20 − 2 = 18. This method sets no lower bound, so 4 − 9 gives −5.
        ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreAzul = ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreAzul - Random.Range(1, 10);
        ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreAmarillo = ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreAmarillo - Random.Range(1, 10);
        ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreRojo = ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreRojo - Random.Range(1, 10);
        // Placed at the bomb's current position with no rotation, before the bomb goes away.
        Instantiate(ExplosionBomba, transform.position, Quaternion.identity);
        // Off at once, as Destroy waits for the end of the frame: a second touch beginning in this frame misses it.
        GetComponent<BoxCollider2D>().enabled = false;
        // The object is removed at the end of this frame, and its Update does not run after that.
        Destroy(gameObject);
    }
}
