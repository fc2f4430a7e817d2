/*
 * Plays a clock sequence on the child animator. It shows the current time, fades in, advances the
 * time by one minute and fades out. It then shows 7:59, switches to 08:00, fades out and plays
 * EndTransition on this object's animator. IniTime instead counts up from the current time, one
 * minute per frame, until the hour reaches 8.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeTransition : MonoBehaviour {

    Text timer;
    int h;
    int m;
    Animator TimeAnimator;
	// Use this for initialization
	void Start () {
        timer = GetComponentInChildren<Text>();
        TimeAnimator = transform.GetChild(0).GetComponent<Animator>();
	}

    public void StartTransition()
    {
        StartCoroutine(Transition());
    }

    
    IEnumerator Transition()
    {
        
        
        
        h = DateTime.Now.Hour;
        m = DateTime.Now.Minute;
        // D2 pads both parts, so 9:05 shows as "09:05".
        TimeAnimator.GetComponent<Text>().text = String.Format("{0:D2}:{1:D2}",h,m);
        yield return new WaitForSeconds(1);
        TimeAnimator.Play("TextFadeIn");

        yield return new WaitForSeconds(1f);

        
        m++;
        // Wraps the time: 23:59 becomes 00:00, and 14:59 becomes 15:00.
        if (m > 59)
        {
            m = 0;
            if (h > 22)
                h = 0;
            else
                h++;
        }

        TimeAnimator.GetComponent<Text>().text = String.Format("{0:D2}:{1:D2}", h, m);
        yield return new WaitForSeconds(3f);

        TimeAnimator.Play("TextFadeOut");

        yield return new WaitForSeconds(3f);


        TimeAnimator.GetComponent<Text>().text = "7:59";
        yield return new WaitForSeconds(1f);
        TimeAnimator.Play("TextFadeIn");

        yield return new WaitForSeconds(1f);
        TimeAnimator.GetComponent<Text>().text = "08:00";


        yield return new WaitForSeconds(3f);
        TimeAnimator.Play("TextFadeOut");

        yield return new WaitForSeconds(.5f);
        GetComponent<Animator>().Play("EndTransition");
    }

    public void IniTime()
    {
        h = DateTime.Now.Hour;
        m = DateTime.Now.Minute;
        StartCoroutine(Count());
    }

    IEnumerator Count()
    {
        // Starting anywhere within hour 8 skips the loop and leaves timer unchanged.
        while(h != 8)
        {
            // Checks before adding, so 7:59 becomes 8:0, which is shown once before the loop
            // exits.
            if (m > 58)
            {
                m = 0;
                if (h > 22)
                    h = 0;
                else
                    h++;
            }
            else
                m++;
            // No padding here, so 9:05 shows as "9:5".
            timer.text = h + ":" + m;
            // Advances one minute per frame, so going from 9:00 round to 8:00 takes 1380 frames.
            yield return new WaitForEndOfFrame();
        }
    }
}
