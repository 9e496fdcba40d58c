/*
 * Runs a two-player touchdown match scene from lobby to result. Each side's ready button clears
 * its flag, and once both are cleared Play appears; ClickPlay starts the countdown and the
 * entrance animations. Update then lowers Cuenta every frame, reveals the players and their
 * buttons once it reaches 1, flashes the stands during fixed stretches, and checks both players'
 * Win flags through CondicionesWin. Each exit sets the fade flag and loads the next scene one
 * second later from a coroutine started by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ManagerGameTouchdown : MonoBehaviour {

	public Animator PanelFundido;

	public GameObject RojoBoton;
	public GameObject AzulBoton;

	public GameObject Player1Boton;
	public GameObject Player2Boton;

	public GameObject Player1;
	public GameObject Player2;

	public GameObject PanelWin;
	public GameObject WinRojo;
	public GameObject WinAzul;

	public GameObject CopaAzul;
	public GameObject CopaRoja;

	public GameObject PanelOscuridad;

	public GameObject PlayBoton;

	public GameObject Tutorial;

	/// <summary>
	/// Ready flags, one per side. True means that side has not pressed its button yet; ClickRojo
	/// and ClickAzul clear them.
	/// </summary>
	bool Rojo = true;
	bool Azul = true;

	public bool EmpezarCuenta;
	public GameObject CuentaRegresiva;
	public Text CuentaText;
	/// <summary>
	/// Drives the whole scene. It runs from 4 down through 1 during the countdown and keeps falling
	/// below zero for the match; Player1Script also reads it.
	/// </summary>
	public float Cuenta;

	public GameObject PersonasGrada;

	public GameObject FlashesAbajo;
	public GameObject FlashesArriba;

	public GameObject P1Azul;
	public GameObject P2Azul;
	public GameObject P3Azul;
	public GameObject P4Azul;
	public GameObject P5Azul;
	public GameObject P6Azul;
	public GameObject P7Azul;

	public GameObject P1Rojo;
	public GameObject P2Rojo;
	public GameObject P3Rojo;
	public GameObject P4Rojo;
	public GameObject P5Rojo;
	public GameObject P6Rojo;
	public GameObject P7Rojo;

	public GameObject SonidoWinner;
	public AudioSource SonidoEntrada;
	public AudioSource SonidoFondo;

	void Start () {

		PanelFundido.SetBool ("FundidoTrans", true);
		Screen.orientation = ScreenOrientation.LandscapeLeft;


		// Starting at 4 makes the text read 3, 2, 1, because the int cast truncates: 3.98 shows
		// "3", and 1.98 shows "1".
		Cuenta = 4;
		CuentaRegresiva.SetActive (false);

		// A stored 1 is written by ClickTutorial. A missing key reads as 0, so the tutorial is
		// shown the first time.
		if (PlayerPrefs.GetInt ("TutorialTouchdown2Players") == 1) {
			Tutorial.SetActive (false);
		}
			
	}
		
	void Update () {


		// This runs every frame. Once the countdown starts, the block below hides Play again in
		// the same frame, so the button stays hidden.
		if(Rojo == false && Azul == false){
			PlayBoton.SetActive (true);
		}

		if(EmpezarCuenta == true){
			PlayBoton.SetActive (false);

			// The step is fixed per frame and not scaled by frame time. Going from 4 to 1 takes
			// 150 frames, so the countdown's real length depends on frame rate.
			Cuenta -= 0.02f;
			CuentaRegresiva.SetActive (true);
			CuentaText.text=((int)Cuenta).ToString();

			PanelOscuridad.SetActive (false);

		}

		// Cuenta is still 4 before Play is pressed, so Escape leaves from the lobby and during the
		// countdown, but not once the match is under way.
		if(Cuenta >= 1 && Input.GetKeyDown(KeyCode.Escape)){
			PanelFundido.SetBool ("Fundido", true);
			StartCoroutine ("SceneSelectGame");
			Handheld.Vibrate ();
		}

		// This stays true every frame after the countdown, so these steps repeat for the rest of
		// the scene. The P objects are destroyed here, and ClickPlay reads their Animators, so
		// ClickPlay only works before this point.
		if (Cuenta <= 1) {
			CuentaRegresiva.SetActive (false);
			Player1Boton.SetActive (true);
			Player2Boton.SetActive (true);
			PersonasGrada.GetComponent<Animator> ().SetBool ("SaltoGrada", true);
			Player1.GetComponent<Animator> ().enabled = true;
			Player2.GetComponent<Animator> ().enabled = true;
			SonidoFondo.volume = 1;
			Destroy (P1Azul);
			Destroy (P2Azul);
			Destroy (P3Azul);
			Destroy (P4Azul);
			Destroy (P5Azul);
			Destroy (P6Azul);
			Destroy (P7Azul);
			Player1.SetActive (true);
			Destroy (P1Rojo);
			Destroy (P2Rojo);
			Destroy (P3Rojo);
			Destroy (P4Rojo);
			Destroy (P5Rojo);
			Destroy (P6Rojo);
			Destroy (P7Rojo);
			Player2.SetActive (true);
		}

		// Since && binds tighter than ||, each pair forms one range: [-4,-3], [-16,-15], [-31,-30]
		// and [-46,-45]. Each range is one unit wide, about 50 frames at 0.02 per frame.
		if (Cuenta <= -3 && Cuenta >= -4 || Cuenta <= -15 && Cuenta >= -16 || Cuenta <= -30 && Cuenta >= -31 || Cuenta <= -45 && Cuenta >= -46) {
			FlashesAbajo.SetActive (true);
			FlashesArriba.SetActive (true);
		} else {
			FlashesAbajo.SetActive (false);
			FlashesArriba.SetActive (false);
		}

		CondicionesWin ();



	}

	void CondicionesWin(){

		// Player 2's win is checked before player 1's. If both flags were set, both blocks would
		// run in the same frame and both winner displays would be switched on.
		if (Player2.GetComponent<Player2Script> ().Win2 == true) {

			Player1Boton.SetActive (false);
			Player2Boton.SetActive (false);

			PersonasGrada.GetComponent<Animator> ().enabled = false;
			Player1.GetComponent<Animator> ().enabled = false;
			Player2.GetComponent<Animator> ().enabled = false;

			PersonasGrada.GetComponent<Animator> ().enabled = false;

			FlashesAbajo.SetActive (false);
			FlashesArriba.SetActive (false);

			WinAzul.SetActive (true);
			PanelWin.GetComponent<Animator> ().SetBool ("EntradaPanelWin", true);

			CopaAzul.GetComponent<Animator> ().SetBool ("EntradaCopaAzul", true);

			SonidoWinner.GetComponent<SonidoWinnerTouchdown> ().enabled = true;

			SonidoFondo.Stop ();
		}

		if (Player1.GetComponent<Player1Script> ().Win1 == true) {

			Player1Boton.SetActive (false);
			Player2Boton.SetActive (false);

			PersonasGrada.GetComponent<Animator> ().enabled = false;
			Player1.GetComponent<Animator> ().enabled = false;
			Player2.GetComponent<Animator> ().enabled = false;

			PersonasGrada.GetComponent<Animator> ().enabled = false;

			FlashesAbajo.SetActive (false);
			FlashesArriba.SetActive (false);

			WinRojo.SetActive (true);
			PanelWin.GetComponent<Animator> ().SetBool ("EntradaPanelWin", true);

			CopaRoja.GetComponent<Animator> ().SetBool ("EntradaCopaRoja", true);

			SonidoWinner.GetComponent<SonidoWinnerTouchdown> ().enabled = true;

			SonidoFondo.Stop ();
		}
	}

	/// <summary>
	/// This is the Play button handler. Besides setting EmpezarCuenta, it triggers the entrance
	/// animation on all fourteen P objects, which Update later destroys.
	/// </summary>
	public void ClickPlay(){

		EmpezarCuenta = true;

		SonidoEntrada.Play ();
		SonidoFondo.Play ();

		P1Azul.GetComponent<Animator> ().SetBool ("Entrada", true);
		P2Azul.GetComponent<Animator> ().SetBool ("Entrada", true);
		P3Azul.GetComponent<Animator> ().SetBool ("Entrada", true);
		P4Azul.GetComponent<Animator> ().SetBool ("Entrada", true);
		P5Azul.GetComponent<Animator> ().SetBool ("Entrada", true);
		P6Azul.GetComponent<Animator> ().SetBool ("Entrada", true);
		P7Azul.GetComponent<Animator> ().SetBool ("Entrada", true);

		P1Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);
		P2Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);
		P3Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);
		P4Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);
		P5Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);
		P6Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);
		P7Rojo.GetComponent<Animator> ().SetBool ("Entrada", true);

	}

	/// <summary>
	/// This stores the flag that Start reads, so the tutorial stays hidden in later sessions.
	/// </summary>
	public void ClickTutorial(){
		
		PlayerPrefs.SetInt ("TutorialTouchdown2Players", 1);

		Tutorial.SetActive (false);
	}


	public void ClickRojo(){
		RojoBoton.SetActive (false);
		Rojo = false;
		
	}

	public void ClickAzul(){
		AzulBoton.SetActive (false);
		Azul = false;
		
	}

	public void ClickRestart(){
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneRestart");
	}


	public void ClickSelectGame(){
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneSelectGame");
	}

	public void ClickSelectPlayers(){
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneSelectPlayers");
	}

	/// <summary>
	/// The one-second wait lets the fade started by Fundido play before the scene is replaced.
	/// These coroutines are started by string name, so renaming one stops its Click handler from
	/// finding it.
	/// </summary>
	IEnumerator SceneRestart(){

		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("Touchdown2Players");

	}

	IEnumerator SceneSelectPlayers(){

		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("SelectPlayersScene");

	}

	IEnumerator SceneSelectGame(){

		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("SelectGame2Players");

	}
}
