using UnityEngine;
using UnityEngine.UI;

public class SonidoWinnerTouchdown : MonoBehaviour
{
    public AudioSource SonidoWinner;

        // Use this for initialization
        void Start()
        {
            // Plays once, when this object first becomes active on the winner screen.
            SonidoWinner.Play();

        }

        // Update is called once per frame
        void Update()
        {

        }
}
