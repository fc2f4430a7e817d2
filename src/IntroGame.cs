/*
 * Runs the title screen: Tab toggles Panel, and the first key press of any kind hides Press and
 * shows the language choice, once only.
 */
using UnityEngine;

public class IntroGame : Manager
{
    public GameObject Panel;
    bool ActivatePanel = false;
    public GameObject Idioma;
    public GameObject Press;
    bool ActivateIdioma = false;
    private void Awake()
    {
        _IntroGame = this;
        Camera.main.GetComponent<GlitchesContScript>().Activate(5);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab)&&!ActivatePanel)
        {
            ActivatePanel = true;
            Panel.SetActive(true);
        }
        else if(Input.GetKeyDown(KeyCode.Tab) && ActivatePanel)
        {
            ActivatePanel = false;
            Panel.SetActive(false);
        }
        // Tab also counts as any key, so the first Tab both opens Panel and reveals the language
        // choice.
        if(Input.anyKeyDown && !ActivateIdioma)
        {
            ActivateIdioma = true;
            Press.SetActive(false);
            Idioma.SetActive(true);
        }
    }
}
