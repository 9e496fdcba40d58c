/*
 * Polls up to eight touches each frame and, once the two-player manager's Cuenta is at most 1,
 * treats a touch that begins on this object's box collider as a press. A press plays the manager's
 * shield sound and adds to the manager's ScoreAzul: 5 while multiplicador is true, 1 otherwise. It
 * then removes this object and spawns the smoke effect where it stood. The manager is the
 * ManagerTapTap2Players on the object tagged ManagerGameTag, which Start finds before Update first
 * reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player1Azul2Players : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the tag lookup. Update and PulsarEscudoAzul fetch ManagerTapTap2Players
    /// from it on every use.
    /// </summary>
    public GameObject ManagerGame;
    /// <summary>
    /// Assigned in the Inspector and spawned at this object's position on each press.
    /// </summary>
    public GameObject ExplosionHumo;
    /// <summary>
    /// Reassigned in Start to the object tagged PrefabEscudos, or to null if no object has that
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
        // Touches count only while Cuenta is 1 or less. At 1.5 every touch is ignored.
        if(ManagerGame.GetComponent<ManagerTapTap2Players>().Cuenta <= 1)
        {
            // Each block handles one touch index and runs only when touchCount is greater than
            // that index, so at most eight touches are read and GetTouch stays in range.
            if (Input.touchCount > 0)
            {
                // The touch's screen position becomes a world point, and its z is then dropped for
                // the 2D query.
                Vector3 TouchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(TouchPoint.x, TouchPoint.y);

                // A touch on empty space returns null, which never matches. With overlapping
                // colliders, only the single collider OverlapPoint returns can count.
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // The Began phase lasts one frame per finger, so keeping a finger down adds
                    // nothing more.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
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
                        PulsarEscudoAzul();
                    }
                }
            }
        }
    }

    public void PulsarEscudoAzul()
    {
        // With multiplicador true, ScoreAzul 10 becomes 15. With it false, ScoreAzul 10 becomes
        // 11.
        if (ManagerGame.GetComponent<ManagerTapTap2Players>().multiplicador == true)
        {
            ManagerGame.GetComponent<ManagerTapTap2Players>().SonidoEscudos.Play();
            ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreAzul = ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreAzul + 5;
            // Destroy only marks the object for removal at the end of the frame, so
            // transform.position is still valid for the Instantiate that follows.
            Destroy(gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
        else
        {
            ManagerGame.GetComponent<ManagerTapTap2Players>().SonidoEscudos.Play();
            // Same steps as the branch above, with a gain of 1 instead of 5.
            ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreAzul = ManagerGame.GetComponent<ManagerTapTap2Players>().ScoreAzul + 1;
            Destroy(gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
    }
}
