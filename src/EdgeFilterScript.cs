using UnityEngine;

/// <summary>
/// Settings of the camera's edge filter, the scanner's look; the renderer draws it while enabled.
/// </summary>
public class EdgeFilterScript : MonoBehaviour
{
    public float GreenAmplifier;
}
