/*
 * Reads Player2's life count every frame and updates three icons to match. Life 2 shows the
 * two-life icon, 1 replaces it with the one-life icon, and 0 replaces that with the empty icon.
 * While life is 3, the icons stay as they are.
 */
using UnityEngine;

public class VidasPlayer2 : MonoBehaviour
{

    public GameObject Player2;
    public int Player2Vidas;

    public GameObject TanqueVerde2Vidas;
    public GameObject TanqueVerde1Vida;
    public GameObject TanqueVerde0Vidas;

    void Start()
    {
        Player2Vidas = Player2.GetComponent<Player2>().vidaPlayer2;
    }


    void Update()
    {
     Player2Vidas = Player2.GetComponent<Player2>().vidaPlayer2;
     if(Player2Vidas == 2)
     {
         TanqueVerde2Vidas.SetActive(true);
     }

     if (Player2Vidas == 1)
     {
         TanqueVerde2Vidas.SetActive(false);
         TanqueVerde1Vida.SetActive(true);
     }

     if (Player2Vidas == 0)
     {
         TanqueVerde1Vida.SetActive(false);
         TanqueVerde0Vidas.SetActive(true);
     }
    }
}
