/*
 * Sets the main camera aspect to width / height, default 9:16, on Awake.
 */
using UnityEngine;

public class CameraFitVertical : MonoBehaviour
{
    public float width = 9.0f;
    public float height = 16.0f;

    void Awake()
    {
        Camera.main.aspect = width / height;
    }
}
