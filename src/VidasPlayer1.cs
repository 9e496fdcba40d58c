/*
 * Copies Player1's life count each frame onto three icons. At 2 the two-life icon shows; at 1 it
 * is swapped for the one-life icon; at 0 that is swapped for the empty icon. At 3 nothing changes.
 */
using UnityEngine;

public class VidasPlayer1 : MonoBehaviour
{
    public GameObject Player1;
    public int Player1Vidas;

    public GameObject TanqueAzul2Vidas;
    public GameObject TanqueAzul1Vida;
    public GameObject TanqueAzul0Vidas;

    void Start()
    {
        Player1Vidas = Player1.GetComponent<Player1>().vidaPlayer1;
    }


    void Update()
    {
     Player1Vidas = Player1.GetComponent<Player1>().vidaPlayer1;
     if(Player1Vidas == 2)
     {
         TanqueAzul2Vidas.SetActive(true);
     }

     if (Player1Vidas == 1)
     {
         TanqueAzul2Vidas.SetActive(false);
         TanqueAzul1Vida.SetActive(true);
     }

     if (Player1Vidas == 0)
     {
         TanqueAzul1Vida.SetActive(false);
         TanqueAzul0Vidas.SetActive(true);
     }
    }
}
