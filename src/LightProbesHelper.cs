using UnityEngine;

/// <summary>
/// Keeps the light probe anchor at the car.
/// </summary>
public class LightProbesHelper : MonoBehaviour
{
    public GameObject lightProbeAnchor;

    void Update()
    {
        lightProbeAnchor.transform.position = transform.position;
    }
}
