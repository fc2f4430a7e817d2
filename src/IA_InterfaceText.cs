using UnityEngine;
using UnityEngine.UI;

public class IA_InterfaceText : Manager
{
    public Text IAText;
    bool waitClick;

    void Awake()
    {
        GameManager._IA_Interface = this;
    }

    public void IA_Text(string text)
    {
        IAText.text = text;
        waitClick = true;
    }

    void Update()
    {
        // The click after the IA has spoken ends the intro, as StartGame does without it.
        if (waitClick && Input.GetMouseButtonDown(0))
        {
            waitClick = false;
            _GameManager.IA.SetActive(false);
            _GameManager.Scene.SetActive(true);
            _GameManager.Invoke("StartEvent", 2);
        }
    }
}
