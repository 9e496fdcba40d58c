/*
 * Makes a red shield react to taps. While the ManagerTapTap3Players found under the tag
 * ManagerGameTag has Cuenta of 1 or less, Update runs over touch slots 0 to 7 and calls
 * PulsarEscudoRojo for each touch that begins where this shield's BoxCollider2D is the collider
 * found. PulsarEscudoRojo plays the manager's shield sound, raises ScoreRojo, removes the shield
 * and spawns ExplosionHumo where it stood. Start, which Unity runs before the first Update of an
 * enabled component, must have found the manager by then.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One red shield. A tap scores for red: 5 points during the multiplier, 1 otherwise.
/// </summary>
public class Player4Rojo3Players : MonoBehaviour
{
    public GameObject ManagerGame;
    /// <summary>
    /// This is assigned on the prefab; nothing in this class fills it in.
    /// </summary>
    public GameObject ExplosionHumo;
    public GameObject PrefabHumo;

    void Start()
    {
        // Start overwrites any manager set on the prefab with the first active object carrying the
        // tag.
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
        PrefabHumo = GameObject.FindGameObjectWithTag("PrefabEscudos");
    }

    void Update()
    {
        // With Cuenta at 2, touches are ignored; at 1 or 0.5 they count.
        if (ManagerGame.GetComponent<ManagerTapTap3Players>().Cuenta <= 1)
        {
            // Eight copies of one check, one per touch slot; touchCount > i keeps GetTouch(i) in
            // range, and touches past the eighth get no check.
            if (Input.touchCount > 0)
            {
                Vector3 mousePos;
                // ScreenToWorldPoint maps the pixel position through Camera.main, which must be
                // present; the z it returns is then dropped.
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
                // A tap counts only when OverlapPoint's single result at that point is this very
                // collider; a shield lying under another collider there is missed.
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Began only, so holding a finger still does not score again on later frames.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarEscudoRojo();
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
                        PulsarEscudoRojo();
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
                        PulsarEscudoRojo();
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
                        PulsarEscudoRojo();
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
                        PulsarEscudoRojo();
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
                        PulsarEscudoRojo();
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
                        PulsarEscudoRojo();
                    }
                }
            }
            // This is the last slot: with eight or more touches down, index 7 is the highest
            // checked.
            if (Input.touchCount > 7)
            {
                Vector3 mousePos;
                mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(7).position);
                Vector2 touchPos = new Vector2(mousePos.x, mousePos.y);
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
        // multiplicador decides the step at tap time: ScoreRojo 10 becomes 15 while it is true,
        // and 11 otherwise.
        if (ManagerGame.GetComponent<ManagerTapTap3Players>().multiplicador == true)
        {
            ManagerGame.GetComponent<ManagerTapTap3Players>().SonidoEscudos.Play();
            ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreRojo = ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreRojo + 5;
            Destroy(gameObject);
            // Instantiate runs after Destroy because destruction waits for the end of the frame;
            // the smoke takes the shield's position with no rotation.
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
        else
        {
            ManagerGame.GetComponent<ManagerTapTap3Players>().SonidoEscudos.Play();
            ManagerGame.GetComponent<ManagerTapTap3Players>().ScoreRojo++;
            Destroy(gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
    }
}
