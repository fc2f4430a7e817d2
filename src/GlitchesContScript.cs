using UnityEngine;

/// <summary>
/// Settings of the camera's glitch effect; the renderer draws it while enabled.
/// </summary>
public class GlitchesContScript : MonoBehaviour
{
    public float Intensity;

    public void Activate(float intensity)
    {
        Intensity = intensity;
        enabled = true;
    }

    public void Desactivate()
    {
        enabled = false;
    }
}
