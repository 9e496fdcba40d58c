/*
 * Runs the four-player touchdown match scene. It needs four ready buttons, one per red and blue
 * player, before Play appears. ClickPlay starts a countdown that Update lowers each frame. At 1
 * the two player objects and their buttons come in, the stands flash during fixed stretches, and
 * CondicionesWin polls the Win flags of the four-player player scripts every frame. Exits set the
 * fade flag and load the target scene one second later from a coroutine started by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ManagerGameTouchdown4Players : MonoBehaviour {

	public Animator PanelFundido;

	public GameObject RojoBoton1;
	public GameObject RojoBoton2;
	public GameObject AzulBoton1;
	public GameObject AzulBoton2;

	public GameObject Player1Boton;
	public GameObject Player2Boton;

	public GameObject Player1;
	public GameObject Player2;

	public GameObject WinRojo;
	public GameObject WinAzul;

	public GameObject CopaAzul;
	public GameObject CopaRoja;

	public GameObject PanelOscuridad;

	public GameObject PlayBoton;

	public GameObject Tutorial;


	/// <summary>
	/// One ready flag per button. All four must be cleared by their Click handlers before Play is
	/// shown.
	/// </summary>
	bool Rojo1 = true;
	bool Rojo2 = true;
	bool Azul1 = true;
	bool Azul2 = true;

	public bool EmpezarCuenta;
	public GameObject CuentaRegresiva;
	public Text CuentaText;
	/// <summary>
	/// Counts down from 4 to 1 before play begins, then keeps decreasing without limit during the
	/// match. The flash windows in Update are keyed to its value.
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


		// The int cast truncates, so starting at 4 displays 3, 2, 1; a value of 2.5, for instance,
		// shows "2".
		Cuenta = 4;
		CuentaRegresiva.SetActive (false);

		// This key is separate from the two-player scene's key, so each tutorial is dismissed on
		// its own. A missing key reads as 0.
		if (PlayerPrefs.GetInt ("TutorialTouchdown4Players") == 1) {
			Tutorial.SetActive (false);
		}

	}

	void Update () {


		// This is re-applied every frame. After Play is pressed, the next block hides the button
		// again in the same frame.
		if(Rojo1 == false && Azul1 == false && Azul2 == false && Rojo2 == false){
			PlayBoton.SetActive (true);
		}


		if(EmpezarCuenta == true){
			PlayBoton.SetActive (false);

			// The step is 0.02 per frame regardless of frame time: 150 frames from 4 to 1, which
			// is 2.5 seconds at 60 fps.
			Cuenta -= 0.02f;
			CuentaRegresiva.SetActive (true);
			CuentaText.text=((int)Cuenta).ToString();

			PanelOscuridad.SetActive (false);
		}

		// Cuenta stays at 4 until Play is pressed, so Escape is honoured in the lobby and during
		// the countdown only.
		if(Cuenta >= 1 && Input.GetKeyDown(KeyCode.Escape)){
			PanelFundido.SetBool ("Fundido", true);
			StartCoroutine ("SceneSelectGame");
			Handheld.Vibrate ();
		}
		// This holds on every frame from here on, so the whole block repeats each frame.
		// Destroying the P objects here means ClickPlay, which reads their Animators, has to come
		// first.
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

		// There are four windows, each one unit wide (about 50 frames): Cuenta from -3 to -4, -15
		// to -16, -30 to -31 and -45 to -46. Outside them, both flash objects are switched off
		// every frame.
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

		// Blue is checked before red. Nothing stops both blocks from running in the same frame if
		// both flags are true.
		if (Player2.GetComponent<Player2Script4Players> ().Win2 == true) {

			Player1Boton.SetActive (false);
			Player2Boton.SetActive (false);

			PersonasGrada.GetComponent<Animator> ().enabled = false;
			Player1.GetComponent<Animator> ().enabled = false;
			Player2.GetComponent<Animator> ().enabled = false;

			PersonasGrada.GetComponent<Animator> ().enabled = false;

			FlashesAbajo.SetActive (false);
			FlashesArriba.SetActive (false);

			WinAzul.SetActive (true);
			// Unlike the two-player scene, the win banner is driven by its own Animator here
			// rather than by a shared win panel.
			WinAzul.GetComponent<Animator> ().SetBool ("WinAzul", true);

			CopaAzul.GetComponent<Animator> ().SetBool ("EntradaCopaAzul", true);

			SonidoWinner.GetComponent<SonidoWinnerTouchdown> ().enabled = true;

			SonidoFondo.Stop ();
		}

		if (Player1.GetComponent<Player1Script4Players> ().Win1 == true) {

			Player1Boton.SetActive (false);
			Player2Boton.SetActive (false);

			PersonasGrada.GetComponent<Animator> ().enabled = false;
			Player1.GetComponent<Animator> ().enabled = false;
			Player2.GetComponent<Animator> ().enabled = false;

			PersonasGrada.GetComponent<Animator> ().enabled = false;

			FlashesAbajo.SetActive (false);
			FlashesArriba.SetActive (false);

			WinRojo.SetActive (true);
			WinRojo.GetComponent<Animator> ().SetBool ("WinRojo", true);

			CopaRoja.GetComponent<Animator> ().SetBool ("EntradaCopaRoja", true);

			SonidoWinner.GetComponent<SonidoWinnerTouchdown> ().enabled = true;

			SonidoFondo.Stop ();
		}
	}

	/// <summary>
	/// Play handler. It must run while the P objects still exist, since it sets Entrada on each of
	/// their Animators.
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
	/// This writes the key that Start checks, so the tutorial is skipped in later sessions.
	/// </summary>
	public void ClickTutorial(){

		PlayerPrefs.SetInt ("TutorialTouchdown4Players", 1);

		Tutorial.SetActive (false);
	}

	/// <summary>
	/// Hides this button and clears its flag. Pressing the same side's other button is still
	/// required.
	/// </summary>
	public void ClickRojo1(){
		RojoBoton1.SetActive (false);
		Rojo1 = false;

	}

	public void ClickRojo2(){
		RojoBoton2.SetActive (false);
		Rojo2 = false;

	}

	public void ClickAzul1(){
		AzulBoton1.SetActive (false);
		Azul1 = false;

	}

	public void ClickAzul2(){
		AzulBoton2.SetActive (false);
		Azul2 = false;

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
	/// The one-second delay lets the Fundido fade play out before loading. Each coroutine is looked
	/// up by its string name in the Click handlers.
	/// </summary>
	IEnumerator SceneRestart(){

		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("Touchdown4Players");

	}

	IEnumerator SceneSelectPlayers(){

		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("SelectPlayersScene");

	}

	IEnumerator SceneSelectGame(){

		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("SelectGame4Players");

	}
}
