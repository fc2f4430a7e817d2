/*
 * Each time the object is enabled, loads the Tutorial_1 headline and body from the News texts and
 * clears EventManager.CheckNews.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsScript : Manager
{
    private void OnEnable()
    {
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = _TextManager.GetTextDocuments("News", "Tutorial_1", "Titular");
        transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = _TextManager.GetTextDocuments("News", "Tutorial_1", "Noticia");

        EventManager.CheckNews = false;
    }
}
