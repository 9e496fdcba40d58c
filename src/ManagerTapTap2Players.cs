using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the whole round: both players confirm, a countdown runs, then a 31 second clock, and the
/// scores are compared at the end.
/// </summary>
public class ManagerTapTap2Players : MonoBehaviour {



	//BONUS & MALUS
	public bool multiplicador;
	public float CuentaMultiplicador = 10f;
	public bool slow;
	
	public Animator PanelFundido;
	
	public GameObject Tutorial;
	public GameObject RojoBoton;
	public GameObject AzulBoton;
	
	public GameObject Play;
	public GameObject Player1Azul, Player4Rojo;
	
	public int ScoreAzul, ScoreRojo;
	public Text ScoreAzulText, ScoreRojoText;
	public Text ScoreAzulTextFinal, ScoreRojoTextFinal; //Texto de los puntos de cada cubo en Game Over.
	
	//CUENTA INICIAL.
	public bool EmpezarCuenta; //Pulsar la cuenta al START.
	public Text CuentaText; 
	public float Cuenta;
	
	//TIEMPO JUEGO
	public float Tiempo; 
	public Text TiempoText;
	
	//ANIMACION PANEL PUNTOS
	public Animator Cabecero, Contador;

	//ANIMACIONES ANTORCHAS
	public Animator AntorchaIzq, AntorchaDer;
	public Animator SombraAntorchaIzq, SombraAntorchaDer;

	//ANIMACIONES
	public Animator EspadaDer, EspadaIzq;

	public Animator PanelWin;
	public GameObject PanelOscuridad;
	
	//SONIDOS-----------------------------------------------
	public AudioSource SonidoPlay; //Sonido start.
	public AudioSource SonidoFondo; //Sonido del fondo.
	public GameObject SonidoGanador; //Sonido victoria.
	public AudioSource SonidoEscudos;
	public AudioSource SonidoBomba, SonidoSlow, SonidoMultiplicador;


	//WINNERS PANEL
	public GameObject PanelWinPlayer1, PanelWinPlayer4;
	
	public GameObject EscudoWin1, EscudoWin4;
	public GameObject PanelWin1y4, EscudoWin1y4;

	
	private bool Azul = true;
	private bool Rojo = true;

	void Start ()
	{
		PanelFundido.SetBool ("FundidoTrans", true); //Efecto de animacion fundido.
		
		Screen.orientation = ScreenOrientation.Portrait; //Asigno rotación de Screen.
		
		// Counts down from 4; play begins when it reaches 1, so about three whole numbers are
		// shown.
		Cuenta = 4f; //Asigno la cuenta inicial el Start.
		CuentaText.enabled = false; //Asigno false al texto de la cuenta.
		
		// Set to 31 and ended at 1, so the round lasts 30 seconds and the display runs from 30 to
		// 1.
		Tiempo = 31f; //Asigno el tiempo del juego.
		TiempoText.enabled = true; //Asigno el texto del tiempo del juego.
		
		// GetInt returns 0 when the key is unset, so the tutorial shows until ClickTutorial stores
		// 1.
		if (PlayerPrefs.GetInt("TutorialTapTap2Players") == 1) { //Condición para que aparezca el Tutorial solo la primera partida.
			
			Tutorial.SetActive (false);
		}
	}
	
	void Update ()
	{
		//Asigna score a texto.
		ScoreAzulText.text = ScoreAzul.ToString ();
		ScoreRojoText.text = ScoreRojo.ToString ();

		ScoreAzulTextFinal.text = ScoreAzul.ToString ();
		ScoreRojoTextFinal.text = ScoreRojo.ToString ();
		
		//Activo boton play cuando se han pulsado los dos.
		if (Rojo == false && Azul == false && Cuenta <= 4) { 
			Play.SetActive (true); //Activo el botton de start.
		}

		//Inicio Cuenta.
		if (EmpezarCuenta == true) { //Condición para iniciar la cuenta de inicio con el botón play.
			
			Play.SetActive (false); //Desactivo boton Play.
			CuentaText.enabled = true; //Activo cuenta texto.
			
			// Falls by a fixed amount per frame rather than by deltaTime, so the countdown is
			// about 150 frames and its length depends on frame rate.
			Cuenta = Cuenta - 0.02f;
			CuentaText.text = ((int)Cuenta).ToString ();
		
		}

		if (slow == true) { //Bonus.
			
			// Slow motion is applied every frame from the flag, and resetting the flag also
			// restores normal speed.
			Time.timeScale = 0.4f;
			
		} else {
			
			Time.timeScale = 1f;
			
		}

		//Pasar attras a SelectGame
		if (Cuenta >= 1 && Input.GetKeyDown (KeyCode.Escape)) {
			
			PanelFundido.SetBool ("Fundido", true);
			StartCoroutine ("SceneSelectGame");
			Handheld.Vibrate ();
			
		}
		

		if (Cuenta <= 1) { //Condición para acabar cuenta de inicio y iniciar tiempo del juego.
			
			CuentaText.enabled = false; //Desactivar Texto.
			
			TiempoText.enabled = true; //Activar tiempo.

			//Tiempo Contador de tiempo.
			Tiempo = Tiempo - Time.deltaTime;
			TiempoText.text = ((int)Tiempo).ToString ();

			SonidoFondo.volume = 1;
		
		}

		// Checked every frame, so once time runs out the result panels and animations are set
		// again each frame.
		if (Tiempo <= 1) { //Condición para mirar los resultados finales.
			
			TiempoText.enabled = false; //Desactiva el texto del tiempo.
			
			CondicionesWin (); //Condición para saber quien gana.
			
		}	
		
	}


	/// <summary>
	/// Exactly one branch applies, so a tie always shows the shared panel. Setting Cuenta to 5
	/// blocks touches on items and allows Escape again.
	/// </summary>
	private void CondicionesWin() { //Condición que acaba el juego y mira quien es el ganador.

		Debug.Log ("ROJO "+ScoreRojo);
		Debug.Log ("AZUL "+ScoreAzul);
				
		if (ScoreRojo > ScoreAzul) {
			
			Time.timeScale = 1f;
			
			AnimacionesWinners ();
			
			EscudoWin4.SetActive(true);
			PanelWinPlayer4.SetActive(true);
			
			PanelWin.SetBool ("EntradaPanelWin", true); //Animación de entrada 
			EscudoWin4.GetComponent<Animator>().SetBool("EscudoWin",true);

			
			Cuenta = 5f;
			EmpezarCuenta = false;
		}
		
		if (ScoreAzul > ScoreRojo) {
			
			Time.timeScale = 1f;
			
			AnimacionesWinners ();
			
			EscudoWin1.SetActive(true);
			PanelWinPlayer1.SetActive(true);
			
			PanelWin.SetBool ("EntradaPanelWin", true); //Animación de entrada 
			EscudoWin1.GetComponent<Animator>().SetBool("EscudoWin",true);
			
			
			Cuenta = 5f;
			EmpezarCuenta = false;
		}
		
		if (ScoreAzul == ScoreRojo) {
			
			Time.timeScale = 1f;
			AnimacionesWinners ();
			
			EscudoWin1y4.SetActive(true);
			PanelWin1y4.SetActive(true);
			
			PanelWin.SetBool ("EntradaPanelWin", true); //Animación de entrada 
			EscudoWin1y4.GetComponent<Animator>().SetBool("EscudoWin",true);

			
			Cuenta = 5f;
			EmpezarCuenta = false;
		}
		

		
	}
	
	
	public void ClickPlay() { //Condición para Play.
		
		SonidoPlay.Play(); //Sonido Play.
		SonidoFondo.Play(); //Sonido fondo.


		PanelOscuridad.SetActive (false);
		EmpezarCuenta = true;
		Cabecero.SetBool ("EntradaCabecero", true);
		Contador.SetBool ("EntradaContador", true);
		
	}

	public void ClickTutorial() { //Condición para cuando pulsas OK del Tutorial y lo desaparezca.
		
		PlayerPrefs.SetInt("TutorialTapTap2Players", 1);
		Tutorial.SetActive (false);
	}
	
	public void AnimacionesWinners() {
		
		//Activa el Script de sonidos.
		SonidoGanador.GetComponent<SonidoWinner> ().enabled = true;
		SonidoFondo.Stop();
		
		//Animación de adornos final.
		EspadaDer.SetBool ("EntraEspada", true);
		EspadaIzq.SetBool ("EntraEspada", true);
		
		SombraAntorchaDer.SetBool ("MovimientoFuego", true);
		SombraAntorchaIzq.SetBool ("MovimientoFuego", true);
		
		AntorchaDer.SetBool ("MovimientoFuego", true);
		AntorchaIzq.SetBool ("MovimientoFuego", true);
		
	}
	
	/// <summary>
	/// Each player confirms once; the Play button appears only after both have done so.
	/// </summary>
	public void ClickRojo() { //Prohibir pulsar Rojo.
		
		RojoBoton.SetActive(false);
		Rojo = false;
	
	}    
	
	public void ClickAzul() { //Prohibir pulsar Azul.
		
		AzulBoton.SetActive(false);
		Azul = false;

	}
	
	
	//Boton restart
	public void ClickRestart() {
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneRestart");
	}
	
	//Boton Game Over
	public void ClickSelectGame() {
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneSelectGame");
	}

	//Boton Game Over
	public void ClickSelectPlayers() {
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneSelectPlayers");
	}
	
//----------------------------------------RELOJ BONUS--------------------------------
	private IEnumerator BombaHielo() {
		yield return new WaitForSeconds(1.5f);
		slow = false;
	}

	/// <summary>
	/// Started by name from Multiplicador2Players; a new pickup starts a second timer, and the
	/// first to finish clears the flag.
	/// </summary>
	private IEnumerator MultiplicadorPuntos() {
		yield return new WaitForSeconds(5f);
		multiplicador = false;
	}

	private IEnumerator SceneRestart() {
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene ("TapTap2Players");
	}

	//Game Over volver a SelectPlayers Scene
	private IEnumerator SceneSelectPlayers() {
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene ("SelectPlayersScene");
	}

	//Game Over volver a SelectGame Scene
	private IEnumerator SceneSelectGame() {
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene ("SelectGame2Players");
	}
	

}
