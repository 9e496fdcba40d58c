/*
 * Pushes both players toward positive x on each ClickPlayer2, paired with Player1Script4Players:
 * it reads that script's Win1 and the ManagerGameTouchdown4Players Cuenta, and
 * Player1Script4Players reads Win2 back, so whichever flag trips first stops both sides. Win2
 * turns true only on entering a trigger tagged "WinPlayer2".
 */
using UnityEngine;
using UnityEngine.UI;

public class Player2Script4Players : MonoBehaviour
{

    public GameObject Player1;
    public GameObject Player2;
    
    public bool Win2;

    public GameObject ManagerGame;

        // Use this for initialization
        void Start()
        {
            Win2 = false;
        }

        // Update is called once per frame
        void Update()
        {

        }

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.gameObject.tag == "WinPlayer2")
        {
            Win2 = true;
        }

    }

    public void ClickPlayer2()
    {

        // These ifs are independent, so steps add: Cuenta -10 moves 0.5, -25 moves 0.7, -35 moves
        // 0.7 + 0.9 = 1.6, and -50 or below moves 4.0. This first block needs Cuenta above -20, so
        // its 0.5 never adds to the others.
        if (Win2 == false && Player1.GetComponent<Player1Script4Players>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta > -20)
        {
            Player1.transform.Translate(0.5f, 0, 0);
            Player2.transform.Translate(0.5f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script4Players>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -20)
        {
            Player1.transform.Translate(0.7f, 0, 0);
            Player2.transform.Translate(0.7f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script4Players>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -30)
        {
            Player1.transform.Translate(0.9f, 0, 0);
            Player2.transform.Translate(0.9f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script4Players>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -40)
        {
            Player1.transform.Translate(1.1f, 0, 0);
            Player2.transform.Translate(1.1f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script4Players>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -50)
        {
            Player1.transform.Translate(1.3f, 0, 0);
            // Player2 moves with Player1 by the same amount, so their spacing is unchanged.
            Player2.transform.Translate(1.3f, 0, 0);
        }

    }
}
