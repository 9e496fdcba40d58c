/*
 * Each frame, once the shared ManagerTapTap4Players component reports Cuenta at or below 1, this
 * component checks up to eight current touches for one that has just begun on this object's
 * BoxCollider2D. A hit calls PulsarEscudoAmarillo. That method plays the manager's SonidoEscudos
 * sound and raises the manager's ScoreAmarillo by 1, or by 5 when multiplicador is set. It then
 * destroys this object and spawns ExplosionHumo in its place. All score state lives on the
 * manager, which Start finds by tag before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player3Amarillo : MonoBehaviour
{
    /// <summary>
    /// Every check and score change goes through the ManagerTapTap4Players component on this
    /// object, so it must be found before Update first runs.
    /// </summary>
    public GameObject ManagerGame;
    /// <summary>
    /// Cloned at this object's position on a tap; Start does not assign it, so it keeps whatever
    /// reference it already held.
    /// </summary>
    public GameObject ExplosionHumo;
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
        




        // Taps are ignored until the manager's Cuenta drops to 1 or below; the value is re-read
        // every frame, so counting starts on the first frame it qualifies.
        if (ManagerGame.GetComponent<ManagerTapTap4Players>().Cuenta <= 1f)
        {
            // Each of the eight blocks tests one touch index, guarded by touchCount so GetTouch is
            // only asked for existing touches; with three fingers down only indices 0 to 2 are
            // tested, and a ninth touch is never looked at.
            if (Input.touchCount > 0)
            {
                Vector3 touch = Input.GetTouch(0).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                // OverlapPoint returns a collider under the world point, or null; the tap counts
                // only when that collider is this object's own BoxCollider2D.
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Only the Began phase counts, so a finger held on the collider scores once
                    // rather than on every frame it stays.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();



                    }
                }



            }
            if (Input.touchCount > 1)
            {
                Vector3 touch = Input.GetTouch(1).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }
            if (Input.touchCount > 2)
            {
                Vector3 touch = Input.GetTouch(2).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(2).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }
            if (Input.touchCount > 3)
            {
                Vector3 touch = Input.GetTouch(3).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(3).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }
            if (Input.touchCount > 4)
            {
                Vector3 touch = Input.GetTouch(4).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(4).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }
            if (Input.touchCount > 5)
            {
                Vector3 touch = Input.GetTouch(5).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(5).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }
            if (Input.touchCount > 6)
            {
                Vector3 touch = Input.GetTouch(6).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(6).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }
            if (Input.touchCount > 7)
            {
                Vector3 touch = Input.GetTouch(7).position;
                var pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y));
                var touchPos = new Vector2(pos.x, pos.y);
                if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    if (Input.GetTouch(7).phase == TouchPhase.Began)
                    {
                        PulsarEscudoAmarillo();
                    }
                }
            }


        }
    }

    public void PulsarEscudoAmarillo ()
    {
        // With multiplicador set, a tap is worth 5 instead of 1: ScoreAmarillo 12 becomes 17
        // rather than 13.
        if(ManagerGame.GetComponent<ManagerTapTap4Players>().multiplicador)
        {
            ManagerGame.GetComponent<ManagerTapTap4Players>().SonidoEscudos.Play();
            ManagerGame.GetComponent<ManagerTapTap4Players>().ScoreAmarillo = ManagerGame.GetComponent<ManagerTapTap4Players>().ScoreAmarillo + 5;
            // Unity's Destroy takes effect at the end of the frame, so transform.position is still
            // valid for the Instantiate call on the next line.
            Destroy(this.gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);


        }
        else
        {
            ManagerGame.GetComponent<ManagerTapTap4Players>().SonidoEscudos.Play();
            // Same sound, destroy and explosion steps as above; only the increment differs.
            ManagerGame.GetComponent<ManagerTapTap4Players>().ScoreAmarillo++;
            Destroy(this.gameObject);
            Instantiate(ExplosionHumo, transform.position, Quaternion.identity);
        }
        
    }

   
}
