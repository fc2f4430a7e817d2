/*
 * Looks texts up by slash paths under the root "Texts" in one loaded XML file; SwitchLanguague
 * replaces the file.
 */
using System.IO;
using System.Xml;
using UnityEngine;

public class TextManager : Manager
{
    XmlDocument Texts = new XmlDocument();

    void Awake()
    {
        _TextManager = this;
    }

    /// <summary>
    /// Loads the texts of one language, "EN" or "ES", from StreamingAssets.
    /// </summary>
    public void SwitchLanguague(string idioma)
    {
        Texts.Load(Path.Combine(Application.streamingAssetsPath, idioma + ".xml"));
    }

    public string GetTextDialogues(string a, string b)
    {
        return GetText("Dialogues/" + a + "/" + b);
    }

    public string GetTextMails(string a, string b, string c)
    {
        return GetText("Mails/" + a + "/" + b + "/" + c);
    }

    public string GetTextDocuments(string a, string b, string c)
    {
        return GetText("Documents/" + a + "/" + b + "/" + c);
    }

    public string GetTextDocuments(string a, string b, string c, string d)
    {
        return GetTextDocuments(a, b, c + "/" + d);
    }

    string GetText(string path)
    {
        // GetTextDialogues("Events", "ScannMatt") looks up "Texts/Dialogues/Events/ScannMatt" and
        // returns all its inner text. A path with no node makes SelectSingleNode return null, and
        // this line then throws.
        return Texts.SelectSingleNode("Texts/" + path).InnerText;
    }
}
