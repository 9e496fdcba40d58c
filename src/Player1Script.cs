/*
 * Handles player 1's taps and win. Each tap moves both player objects together along their local x
 * axis by a step that grows as the manager's Cuenta falls, and a trigger tagged WinPlayer1 sets
 * Win1. Movement stops once either Win1 or player 2's Win2 is set.
 */
using UnityEngine;

public class Player1Script : MonoBehaviour {

	public GameObject Player1;
	public GameObject Player2;

	public bool Win1;

	public GameObject ManagerGame;

	void Start () {
		Win1 = false;
	}
	
	// Update is called once per frame

	void Update () {
		

	}

	/// <summary>
	/// Win1 is only ever set to true here. Start resets it, and the manager reads it every frame.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.tag == "WinPlayer1"){
			Win1 = true;
		}
	}

	public void ClickPlayer1(){

		if(Win1 == false && Player2.GetComponent<Player2Script>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta > -20){
			Player1.transform.Translate (-0.5f, 0, 0);
			Player2.transform.Translate (-0.5f, 0, 0);
		}

		// The tiers are not exclusive, so their steps add up. Above -20 a tap moves -0.5. At -35
		// the -20 and -30 tiers both fire, for -1.6. At -55 all four lower tiers fire, for -4.0.
		if(Win1 == false && Player2.GetComponent<Player2Script>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -20){
			Player1.transform.Translate (-0.7f, 0, 0);
			Player2.transform.Translate (-0.7f, 0, 0);
		}

		if(Win1 == false && Player2.GetComponent<Player2Script>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -30){
			Player1.transform.Translate (-0.9f, 0, 0);
			Player2.transform.Translate (-0.9f, 0, 0);
		}

		if(Win1 == false && Player2.GetComponent<Player2Script>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -40){
			Player1.transform.Translate (-1.1f, 0, 0);
			Player2.transform.Translate (-1.1f, 0, 0);
		}

		if(Win1 == false && Player2.GetComponent<Player2Script>().Win2 == false && ManagerGame.GetComponent<ManagerGameTouchdown>().Cuenta <= -50){
			Player1.transform.Translate (-1.3f, 0, 0);
			Player2.transform.Translate (-1.3f, 0, 0);
		}

	}
}
