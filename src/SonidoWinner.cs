using UnityEngine;

/// <summary>
/// Plays the win sound in Start, which runs when the manager first enables this component.
/// </summary>
public class SonidoWinner : MonoBehaviour
{
    public AudioSource SonidoGanador;

    // Start is called before the first frame update
    void Start()
    {
        SonidoGanador.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
