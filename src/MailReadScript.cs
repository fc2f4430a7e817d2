/*
 * Drives the mail reading panel. Polite, ImPolite and NotReply fill the answer slot and set
 * nAnswer to 0, 1 or 2. Reply opens ReplyPanel unless the mail is already answered or comes from
 * Dr. Alice Brook, which raises an "Alice" disobey event instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailReadScript : Manager
{
	public GameObject ReplyPanel;

	public string Remitente;
	public Text TextAnswer;
	public bool Answered;

	//0-Polite 1-Not Polite 2-Not Reply
	public int nAnswer;

	private void Start()
	{
		TextAnswer = transform.GetChild(1).GetChild(0).GetComponent<Text>();
	}

	public void Polite()
	{
		TextAnswer.text = _TextManager.GetTextMails("Answers", "Jack_1", "Polite");
		nAnswer = 0;
	}

	public void ImPolite()
	{
		TextAnswer.text = _TextManager.GetTextMails("Answers", "Jack_1", "Impolite");
		nAnswer = 1;
	}

	public void NotReply()
	{
		TextAnswer.text = string.Empty;
		nAnswer = 2;
	}

	public void Reply()
	{
		// The sender is read from the title text that Mail.OpenMail wrote, so Reply acts on the
		// last opened mail.
		Remitente = transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

		if (!Answered)
		{
			if (Remitente == "Dr. Alice Brook")
			{
				_EventManager.LaunchDisobey("Alice");
			}

			else
			{
				ReplyPanel.SetActive(true);
			}
		}
	}
}
