/*
 * Each frame reads vidaPlayer4 from Player4 and activates the red tank object matching 2, 1 or 0
 * lives.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidasPlayer4 : MonoBehaviour {
	public GameObject Player4;
	public int Player4Vidas;

	public GameObject TanqueRojo2Vidas;
	public GameObject TanqueRojo1Vida;
	public GameObject TanqueRojo0Vidas;

	void Start ()
	{
		Player4Vidas = Player4.GetComponent<Player4>().vidaPlayer4;
	
	}

	void Update ()
	{
		Player4Vidas = Player4.GetComponent<Player4>().vidaPlayer4;
		
		if (Player4Vidas == 2) {
			TanqueRojo2Vidas.SetActive(true);
		}
		
		if (Player4Vidas == 1) {
			TanqueRojo2Vidas.SetActive(false);
			TanqueRojo1Vida.SetActive(true);
		}
		
		// Only the 1-life object is hidden here, so a drop from 2 straight to 0 leaves the 2-life
		// object shown.
		if (Player4Vidas == 0) {
			TanqueRojo1Vida.SetActive(false);
			TanqueRojo0Vidas.SetActive(true);
		}
		

	}
}
