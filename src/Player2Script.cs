/*
 * Shifts both players toward positive x on each ClickPlayer2, by a step set from the
 * ManagerGameTouchdown Cuenta, until Win2 here or Win1 on Player1's Player1Script is true. Win2 is
 * raised only by entering a trigger tagged "WinPlayer2", and Player1 and ManagerGame must carry
 * those components for the click to run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player2Script : MonoBehaviour
{

    public GameObject Player1;
    public GameObject Player2;
    
    /// <summary>
    /// Only Start clears it, so once the win trigger is hit every later ClickPlayer2 does nothing.
    /// </summary>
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

        // The steps stack because every if is checked. At Cuenta -20 or below the 0.5 step gives
        // way to 0.7; at -50 or below the last four fire (4.0).
        if (Win2 == false && Player1.GetComponent<Player1Script>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta > -20)
        {
            Player1.transform.Translate(0.5f, 0, 0);
            // The same step for both objects keeps their spacing fixed while the pair moves along
            // each object's own x axis.
            Player2.transform.Translate(0.5f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -20)
        {
            Player1.transform.Translate(0.7f, 0, 0);
            Player2.transform.Translate(0.7f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -30)
        {
            Player1.transform.Translate(0.9f, 0, 0);
            Player2.transform.Translate(0.9f, 0, 0);
        }

        // At Cuenta -40 the second, third and fourth blocks fire: 0.7 + 0.9 + 1.1 = 2.7 per click.
        if (Win2 == false && Player1.GetComponent<Player1Script>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -40)
        {
            Player1.transform.Translate(1.1f, 0, 0);
            Player2.transform.Translate(1.1f, 0, 0);
        }

        if (Win2 == false && Player1.GetComponent<Player1Script>().Win1 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -50)
        {
            Player1.transform.Translate(1.3f, 0, 0);
            Player2.transform.Translate(1.3f, 0, 0);
        }

    }
}
