/*
 * Moves both player objects together toward negative x each time ClickPlayer1 runs, by a step that
 * grows as the manager's Cuenta falls, and stops once either side has won. Win1 is set by a 2D
 * trigger contact, and the rival flag is read from the Player2Script4Players on Player2, which
 * reads Win1 back, so one win freezes both click handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player1Script4Players : MonoBehaviour
{

    public GameObject Player1;
    public GameObject Player2;
    
    /// <summary>
    /// Stays true once set and only Start clears it, so after a win trigger every later
    /// ClickPlayer1 does nothing.
    /// </summary>
    public bool Win1;

    public GameObject ManagerGame;

        // Use this for initialization
        void Start()
        {
            Win1 = false;
        }

        // Update is called once per frame
        void Update()
        {

        }

    void OnTriggerEnter2D (Collider2D col)
    {
        // Exact, case-sensitive tag match; entering any other trigger leaves Win1 as it was.
        if (col.gameObject.tag == "WinPlayer1")
        {
            Win1 = true;
        }
    }

    public void ClickPlayer1()
    {

        // The blocks below are separate ifs, not else-ifs, so their steps add up. Cuenta 0 moves
        // 0.5, -20 and -25 move 0.7, -35 moves 1.6, -45 moves 2.7, and -50 or
        // below moves 4.0.
        if (Win1 == false && Player2.GetComponent<Player2Script4Players>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta > -20)
        {
            Player1.transform.Translate(-0.5f, 0, 0);
            // Player2 gets the same step as Player1, so the gap between the two stays fixed while
            // the pair moves.
            Player2.transform.Translate(-0.5f, 0, 0);
        }

        if (Win1 == false && Player2.GetComponent<Player2Script4Players>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -20)
        {
            Player1.transform.Translate(-0.7f, 0, 0);
            Player2.transform.Translate(-0.7f, 0, 0);
        }

        if (Win1 == false && Player2.GetComponent<Player2Script4Players>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -30)
        {
            Player1.transform.Translate(-0.9f, 0, 0);
            Player2.transform.Translate(-0.9f, 0, 0);
        }

        if (Win1 == false && Player2.GetComponent<Player2Script4Players>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -40)
        {
            Player1.transform.Translate(-1.1f, 0, 0);
            Player2.transform.Translate(-1.1f, 0, 0);
        }

        if (Win1 == false && Player2.GetComponent<Player2Script4Players>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown4Players>().Cuenta <= -50)
        {
            Player1.transform.Translate(-1.3f, 0, 0);
            Player2.transform.Translate(-1.3f, 0, 0);
        }

    }
}
