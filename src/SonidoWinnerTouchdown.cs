using UnityEngine;
using UnityEngine.UI;

public class SonidoWinnerTouchdown : MonoBehaviour
{
    public AudioSource SonidoWinner;

        // Use this for initialization
        void Start()
        {
            // Plays once, when the manager first enables this component on the winner screen.
            SonidoWinner.Play();

        }

        // Update is called once per frame
        void Update()
        {

        }
}
