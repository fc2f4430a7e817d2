using UnityEngine;

/// <summary>
/// The generator's sine-wave laser.
/// </summary>
public class OndaSin : MonoBehaviour
{
    public void Launch()
    {
        gameObject.SetActive(true);
    }
}
