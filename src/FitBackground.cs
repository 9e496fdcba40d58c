using UnityEngine;


/// <summary>
/// Holds a size only; nothing in this class reads or changes it.
/// </summary>
public class FitBackground : MonoBehaviour
{

    public float height;
    public float width;

    // Use this for initialization
    void Start()
    {
	}

    // Update is called once per frame
    void Update()
    {

    }
}
