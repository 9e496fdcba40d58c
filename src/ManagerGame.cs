using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ManagerGame : MonoBehaviour
{
    public Animator PanelFundido; //Surge efecto Fundido a otra escena dependiendo del boton pulsado

    private bool Amarillo = true; //Si el jugador no ha elegido amarillo.

    public GameObject AmarilloBoton;    //Desactiva el boton de select Amarillo.
    private bool Verde = true;

    public GameObject VerdeBoton;   //Desactiva el boton de select Verde.
    private bool Rojo = true;

    public GameObject RojoBoton;    //Desactiva el boton de select Rojo.
    private bool Azul = true;

    public GameObject AzulBoton;    //Desactiva el boton de select Azul.

    public GameObject Play;		//Si todos los jugaodres han elegido, le da al PLAY y empieza el juego.
	public bool EmpezarCuenta;	//Si es true empiezan a caer los shurikens, las puertas se abren y las cortinas que tapan a los players
	public bool InstanciarShurikens;	//Comienza a instanciar shurikens.
	public Text CuentaText;		//Variable de texto, inicia cuenta de 4-1 y después empieza el juego.
	public float Cuenta;		//Inicia la cuenta en regresiva de 4-1.

	public GameObject Player1;	//Jugador 1
	public GameObject Player2;	//Jugador 2
	public GameObject Player3;	//Jugador 3
	public GameObject Player4;	//Jugador 4

	public GameObject PanelWin1;	//Panel centrar donde se muestra quien a ganado
	public GameObject PanelWin2;	//Panel arriba del títiulo del juego donde se añade unas gafas

	public GameObject Panel1WinPlayer1;		//Si gana el player1 activa su anim de ganador
	public GameObject Panel1WinPlayer2;		//Si gana el player2 activa su anim de ganador
	public GameObject Panel1WinPlayer3;		//Si gana el player3 activa su anim de ganador
	public GameObject Panel1WinPlayer4;		//Si gana el player4 activa su anim de ganador

	public GameObject Panel2WinPlayer1;		//Activa las gafas del player1
	public GameObject Panel2WinPlayer2;		//Activa las gafas del player2
	public GameObject Panel2WinPlayer3;		//Activa las gafas del player3
	public GameObject Panel2WinPlayer4;		//Activa las gafas del player4

	public GameObject Gafas;			//Gafas de ganador
	public GameObject PanelOscuridad;	//Panel negro que inicia la partida oscuro y despues rebela el fondo.
	public GameObject Tutorial;			//Tutorial se puede desactivar

	public Animator PuertaAbajoDer;		//Animator Puerta inferior derecha
	public Animator PuertaAbajoIzq;		//Animator Puerta inferior izquierda
	public Animator PuertaArribaDer;	//Animator Puerta arriba derecha
	public Animator PuertaArribaIzq;	//Animator Puerta arriba izquierda

	public Animator EntradaPlayer1;		//Animator cortina izquierda con la que tapan al player cuando entran.
	public Animator EntradaPlayer2;		//Animator cortina derecha
	public Animator EntradaPlayer3;		//Animator panel-arriba-izquierda
	public Animator EntradaPlayer4;		//Animator panel-arriba-derecha

	public AudioSource SonidoPlay;
	public AudioSource SonidoFondo;

	public GameObject SonidoGanador;

	void Start ()
	{
		// Sets the fade's entry transition when the scene opens.
		PanelFundido.SetBool ("FundidoTrans",true);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Cuenta = 4;	//Cuenta atras desde 4.
		CuentaText.enabled = false;
		// Muted here because background music must not be heard before the countdown finishes.
		SonidoFondo.volume = 0;
		// GetInt returns 0 for a missing key, so the tutorial shows until ClickTutorial saves 1.
		if (PlayerPrefs.GetInt ("TutorialNinja4Players") == 1) {
			Tutorial.SetActive (false);
		}
	}
	
	void Update ()
	{
		// Each colour flag starts true and is cleared by its button, so Play shows only after all
		// four colours are picked.
		if (Amarillo==false && Verde == false && Rojo == false && Azul == false) {	//Si todos os personajes han sido elegidos se activa el boton de Play.
			Play.SetActive (true);
		}

		// This block comes after the Play activation, so its SetActive(false) wins in the same
		// frame.
		if (EmpezarCuenta == true) {
			Play.SetActive (false);	//Desactiva el boton de play para que el jugador no pueda entrar en una partida ya iniciada
			PuertaAbajoDer.SetBool ("Abrir", true);	//Inician las animaciones de las puertas y entrada de los jugadores.
			PuertaAbajoIzq.SetBool ("Abrir", true);
			PuertaArribaDer.SetBool ("Abrir", true);
			PuertaArribaIzq.SetBool ("Abrir", true);
			EntradaPlayer1.SetBool ("Entrada1", true);
			EntradaPlayer2.SetBool ("Entrada2", true);
			EntradaPlayer3.SetBool ("Entrada3", true);
			EntradaPlayer4.SetBool ("Entrada4", true);	
			CuentaText.enabled = true;	//Activa turno de Cuenta atras para jugador no se meta antes, luego empieza la partida.
			// Fixed step per frame, so the countdown is tied to frame rate: going from 4 to 1
			// takes 3 / 0.02 = 150 frames, about 2.5 s at 60 fps.
			Cuenta -= 0.02f;
			// The cast truncates, so 3.98 shows "3"; the text shows 3, 2 and 1, and is hidden once
			// Cuenta reaches 1.
			CuentaText.text = ((int)Cuenta).ToString();	//Cuenta atras = Cuenta, y pasa a string
			PanelOscuridad.SetActive (false);	//Panel negro itinicial que oscurece el fondo.
		}
	
		// Start sets Cuenta to 4, so Escape works before Play is pressed and during the countdown,
		// until Cuenta drops below 1.
		if (Cuenta >= 1.0f) {
			if (Input.GetKeyDown (KeyCode.Escape)) {	//Si el jugador pulsa la tecla escape en el movil o en el teclado y la cuenta atras
				PanelFundido.SetBool ("Fundido", true);	//es mayor o igual a 1, vuelve a la seleccion de juego.
				StartCoroutine ("SceneSelectGame");
				Handheld.Vibrate ();
			}
		}

		// Cuenta keeps falling past 1 while EmpezarCuenta stays true, so this block runs again
		// every frame after the countdown.
		if (Cuenta <= 1.0f) {	//Cuando la cuenta llega a 1 desactiva el texto y las animaciones de entrada.
			CuentaText.enabled = false;
			// Disabling the animators leaves each curtain frozen at whatever pose it has reached.
			EntradaPlayer1.GetComponent<Animator>().enabled = false;
			EntradaPlayer2.GetComponent<Animator>().enabled = false;
			EntradaPlayer3.GetComponent<Animator>().enabled = false;
			EntradaPlayer4.GetComponent<Animator>().enabled = false;
			// The music starts in ClickPlay but stays silent at volume 0 until the countdown ends.
			SonidoFondo.volume = 1;
		}

		CondicionesWin ();	//Llama a las condiciones de Win.
	}

	/// <summary>
	/// Runs every frame, even before Play. Each branch needs exactly one player active, so at most
	/// one matches per frame; with none active, nothing happens. Once a branch matches, it repeats
	/// every frame while that state holds.
	/// </summary>
	void CondicionesWin ()
	{
		// activeSelf reads only the object's own flag, not whether its parents are active.
		if (Player1.activeSelf == false && Player2.activeSelf == false && Player3.activeSelf == false && Player4.activeSelf == true) {	//Si solo es true el player4 ha ganado camabia escenario.
			SonidoFondo.Stop ();
			Panel1WinPlayer4.SetActive (true);	//todos estos son paneles de las animaciones del ganador
			Panel2WinPlayer4.SetActive (true);
			PanelWin1.SetActive (true);	
			PanelWin2.SetActive (true);
			PanelWin1.GetComponent<Animator> ().SetBool ("AnimationWin1", true);	//Activa animaciones de ganador.
			PanelWin2.GetComponent<Animator> ().SetBool ("AnimationWin2", true);
			Gafas.GetComponent<Animator>().SetBool("Gafas",true);
			Debug.Log ("WIN P4");
			// Cleared on a win, so the flag no longer asks for new shurikens.
			InstanciarShurikens = false;
			SonidoGanador.GetComponent<SonidoWinner> ().enabled = true;
		}
		if (Player1.activeSelf == false && Player2.activeSelf == false && Player4.activeSelf == false && Player3.activeSelf == true) {	//Si solo es true el player3 ha ganado camabia escenario.
			SonidoFondo.Stop ();
			Panel1WinPlayer3.SetActive (true);	//todos estos son paneles de las animaciones del ganador
			Panel2WinPlayer3.SetActive (true);
			PanelWin1.SetActive (true);	
			PanelWin2.SetActive (true);
			PanelWin1.GetComponent<Animator> ().SetBool ("AnimationWin1", true);	//activa animaciones de ganador
			PanelWin2.GetComponent<Animator> ().SetBool ("AnimationWin2", true);
			Gafas.GetComponent<Animator>().SetBool("Gafas",true);
			Debug.Log ("WIN P3");
			InstanciarShurikens = false;
			SonidoGanador.GetComponent<SonidoWinner> ().enabled = true;
		}
		if (Player1.activeSelf == false && Player3.activeSelf == false && Player4.activeSelf == false && Player2.activeSelf == true) {	//Si solo es true el player2 ha ganado camabia escenario.
			SonidoFondo.Stop ();
			Panel1WinPlayer2.SetActive (true);	//todos estos son paneles de las animaciones del ganador
			Panel2WinPlayer2.SetActive (true);
			PanelWin1.SetActive (true);	
			PanelWin2.SetActive (true);
			PanelWin1.GetComponent<Animator> ().SetBool ("AnimationWin1", true);	//activa animaciones de ganador
			PanelWin2.GetComponent<Animator> ().SetBool ("AnimationWin2", true);
			Gafas.GetComponent<Animator>().SetBool("Gafas",true);
			Debug.Log ("WIN P2");
			InstanciarShurikens = false;
			SonidoGanador.GetComponent<SonidoWinner> ().enabled = true;
		}
		if (Player2.activeSelf == false && Player3.activeSelf == false && Player4.activeSelf == false && Player1.activeSelf == true) {	//Si solo es true el player1 ha ganado camabia escenario.
			SonidoFondo.Stop ();
			Panel1WinPlayer1.SetActive (true);	//todos estos son paneles de las animaciones del ganador
			Panel2WinPlayer1.SetActive (true);
			PanelWin1.SetActive (true);	
			PanelWin2.SetActive (true);
			PanelWin1.GetComponent<Animator> ().SetBool ("AnimationWin1", true);	//activa animaciones de ganador
			PanelWin2.GetComponent<Animator> ().SetBool ("AnimationWin2", true);
			Gafas.GetComponent<Animator>().SetBool("Gafas",true);
			Debug.Log ("WIN P1");
			InstanciarShurikens = false;
			SonidoGanador.GetComponent<SonidoWinner> ().enabled = true;
		}


	}

	public void ClickPlay ()	//Activa EmpezarCuenta y InstanciarShurikens
	{
		EmpezarCuenta = true;
		InstanciarShurikens = true;
		SonidoPlay.Play ();
		SonidoFondo.Play ();
	}

	public void ClickTutorial()	//Desactiva tutorial y lo guarda su estado en el playerPrefs.
	{
		PlayerPrefs.SetInt ("TutorialNinja4Players", 1);
		Tutorial.SetActive (false);
	}

	public void ClickAmarillo ()	//Desactiva boton amarillo y pone a false su booleano.
	{
		AmarilloBoton.SetActive (false);
		Amarillo = false;
	}
	public void ClickVerde ()	//Desactiva boton verde y pone a false su booleano.
	{
		VerdeBoton.SetActive (false);
		Verde = false;
	}
	public void ClickRojo ()	//Desactiva boton rojo y pone a false su booleano.
	{
		RojoBoton.SetActive (false);
		Rojo = false;
	}
	public void ClickAzul ()	//Desactiva boton azul y pone a false su booleano.
	{
		AzulBoton.SetActive (false);
		Azul = false;
	}

	/// <summary>
	/// ClickRestart, ClickSelectGame and ClickSelectPlayers start the same fade and differ only in
	/// which scene they load.
	/// </summary>
	public void ClickRestart ()	//Activa la fundido para despues lanzar Scene
	{
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneRestart");
	}
	public void ClickSelectGame ()	//Activa la fundido para despues lanzar Scene
	{
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneSelectGame");
	}
	public void ClickSelectPlayers ()	//Activa la fundido para despues lanzar Scene
	{
		PanelFundido.SetBool ("Fundido", true);
		StartCoroutine ("SceneSelectPlayers");
	}

	/// <summary>
	/// Coroutines are started by their name as a string, so renaming one of these methods breaks
	/// its button. The one-second wait lets the fade play before the scene loads; WaitForSeconds
	/// follows Time.timeScale.
	/// </summary>
	IEnumerator SceneRestart()		//Cargar la escena a volver a jugar.
	{
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("NinjaDodge4Players");
	}
	IEnumerator SceneSelectPlayers()	//Cargar la escena a Seleccionar Personaje
	{
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("SelectPlayersScene");
	}
	IEnumerator SceneSelectGame()		//Cargar la escena SelectGame
	{
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("SelectGame4Players");
	}
}
