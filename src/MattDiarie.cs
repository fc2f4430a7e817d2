/*
 * Pages through diary entries 1 to max. One second after Start it shows entry 1. Left and Right
 * step the page n within that range, rewriting the header title and date, the page label and the
 * entry text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MattDiarie : Manager {
    
    public Transform Top;
    public Text Content;
    private int n = 1;
    private int max = 2;

    private void Start()
    {
        // Invoke by name calls the parameterless Generate, which shows entry 1 without touching n.
        Invoke("Generate", 1);
    }

    public void Generate()
    {
        Generate(1);
    }

    public void Generate(int i)
    {
        Top.GetChild(0).GetComponentInChildren<Text>().text = _TextManager.GetTextDocuments("Diaries", "Matt_Personal_Diary", "Title")
                                                            + _TextManager.GetTextDocuments("Diaries", "Matt_Personal_Diary", "Entrance_" + i, "Date");

        // Pads by prefixing "0", so page 2 shows "02".
        Top.GetChild(1).GetChild(0).GetChild(2).GetComponent<Text>().text = "0" + i;

        Content.text = _TextManager.GetTextDocuments("Diaries", "Matt_Personal_Diary", "Entrance_" + i, "Text");
    }

    public void Left()
    {
        if (n > 1)
        {
            n--;
            Generate(n);
        }
    }

    public void Right()
    {
        if (n < max)
        {
            n++;
            Generate(n);
        }
    }
}
