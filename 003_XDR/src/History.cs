using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Table log panel: the chat lines and the dealer's lines (the stages of the hand), each kept to
/// the recent ones; the panel shows one category at a time, with the emoticon picker on the chat.
/// </summary>
public class History : MonoBehaviour
{
	public enum Category
	{
		Chat,
		Dealer,
	}

	public const int MAX_LINES = 50;

	public Text logText;
	public GameObject emoticonPanel;

	private readonly List<string> _chat = new List<string>();
	private readonly List<string> _dealer = new List<string>();
	private Category _category = Category.Chat;

	public Category category { get { return _category; } }

	public void PrintChat(string nick, string text)
	{
		Add(_chat, "<color=#efcc06>" + nick + "</color> : " + text, Category.Chat);
	}

	public void PrintDealer(string msg)
	{
		Add(_dealer, msg, Category.Dealer);
	}

	public void LogPreFlop()
	{
		PrintDealer("*** PRE-FLOP ***");
	}

	/// <summary>
	/// The three flop cards, given as card frames.
	/// </summary>
	public void LogFlop(int c1, int c2, int c3)
	{
		PrintDealer("*** FLOP *** [" + CardName(c1) + " " + CardName(c2) + " " + CardName(c3) + "]");
	}

	static string CardName(int frame)
	{
		Suit suit;
		int number;
		if (!Card.ToFrame(frame, out suit, out number) || number <= 0)
			return "?";
		string n = number == 1 ? "A" : number == 11 ? "J" : number == 12 ? "Q" : number == 13 ? "K" : number.ToString();
		return n + "cdhs"[(int)suit];
	}

	public void Refresh(Category category)
	{
		_category = category;
		if (emoticonPanel != null && category != Category.Chat)
			emoticonPanel.SetActive(false);
		Show();
	}

	public void OnClickChat()
	{
		Refresh(Category.Chat);
	}

	public void OnClickDealer()
	{
		Refresh(Category.Dealer);
	}

	public void OnClickEmoticon()
	{
		if (emoticonPanel != null)
			emoticonPanel.SetActive(true);
	}

	public void OnClickClose()
	{
		if (emoticonPanel != null)
			emoticonPanel.SetActive(false);
		gameObject.SetActive(false);
	}

	void Add(List<string> lines, string line, Category category)
	{
		lines.Add(line);
		if (lines.Count > MAX_LINES)
			lines.RemoveAt(0);
		if (_category == category)
			Show();
	}

	void Show()
	{
		if (logText == null)
			return;
		StringBuilder sb = new StringBuilder();
		foreach (string line in _category == Category.Chat ? _chat : _dealer)
		{
			if (sb.Length > 0) sb.Append('\n');
			sb.Append(line);
		}
		logText.text = sb.ToString();
	}
}
