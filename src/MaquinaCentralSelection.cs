using UnityEngine;

public class MaquinaCentralSelection : Manager
{
    public GameObject ArmLoad;
    public GameObject LaserLoad;

    void Awake()
    {
        _MaquinaCentralScript = this;
    }

    /// <summary>
    /// Shows the load of each part the player has scanned.
    /// </summary>
    public void CheckLoads()
    {
        ArmLoad.SetActive(EventManager._CheckArm);
        LaserLoad.SetActive(EventManager._CheckLaser);
    }
}
