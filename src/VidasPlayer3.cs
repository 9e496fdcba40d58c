/*
 * Each frame reads vidaPlayer3 from Player3 and activates the yellow tank object for 2, 1 or 0
 * lives, hiding the object for one more life.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidasPlayer3 : MonoBehaviour {
	public GameObject Player3;
	public int Player3Vidas;

	public GameObject TanqueAmarillo2Vidas;
	public GameObject TanqueAmarillo1Vida;
	public GameObject TanqueAmarillo0Vidas;

	void Start ()
	{
		Player3Vidas = Player3.GetComponent<Player3>().vidaPlayer3;
	
	}

	void Update ()
	{
		// Values other than 2, 1 or 0 leave every tank object as it is.
		Player3Vidas = Player3.GetComponent<Player3>().vidaPlayer3;
		
		if (Player3Vidas == 2) {
			TanqueAmarillo2Vidas.SetActive(true);
		}
		
		if (Player3Vidas == 1) {
			TanqueAmarillo2Vidas.SetActive(false);
			TanqueAmarillo1Vida.SetActive(true);
		}
		
		if (Player3Vidas == 0) {
			TanqueAmarillo1Vida.SetActive(false);
			TanqueAmarillo0Vidas.SetActive(true);
		}
		

	}
}
