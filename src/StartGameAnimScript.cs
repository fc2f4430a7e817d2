/*
 * Public handlers for the intro. StartIA starts the AI, hides this object, loops the final
 * commands clip on channel 1 when one is assigned, and plays channel 3. The other handlers enable
 * the distortion filter, replay channel 1, or quit.
 */
using UnityEngine;

public class StartGameAnimScript : Manager
{
    #region STARTGAME

    private void Awake()
    {
        _StartGameAnimScript = this;
    }

    public void StartIA()
    {
        GameManager.StartIa();
        // Deactivating the object does not stop this method; the music lines below still run.
        gameObject.SetActive(false);

        if(SoundManager._soundComandosConFundidoFinal)
        {
            SoundManager._IntroMusicCanal1.clip = SoundManager._soundComandosConFundidoFinal;
            SoundManager._IntroMusicCanal1.loop = true;
            SoundManager._IntroMusicCanal1.Play();
        }

        SoundManager._IntroMusicCanal3.Play();
    }

    public void Distorted()
    {
        Camera.main.GetComponent<CameraFilterPack_TV_Distorted>().enabled = true;
    }

    public void LogoMusic()
    {
        SoundManager._IntroMusicCanal1.Play();
    }

    public void Quit()
    {
        Application.Quit();
    }

    #endregion
}
