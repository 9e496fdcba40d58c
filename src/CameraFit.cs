/*
 * Sets the main camera aspect to width / height on Awake.
 */
using UnityEngine;

public class CameraFit : MonoBehaviour
{
    public float width = 16.0f;
    public float height = 9.0f;

    void Awake()
    {
        Camera.main.aspect = width / height;
    }
}
