using UnityEngine;

public class ClarisseInterfaceMenuManager : Manager
{
    /// <summary>
    /// The Clarisse window open now; null while none is.
    /// </summary>
    public GameObject currentWindow;

    void Awake()
    {
        _ClarisseInterfaceMenuManager = this;
    }
}
