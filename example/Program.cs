// The start: a console Unity player. It loads the game's first scene, runs frames on game time and
// takes typed input, a line each: click PATH, back, wait SECONDS, send OBJECT METHOD [TEXT], show, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float FrameTime = 0.05f;

	public static void Main()
	{
		Scenes.Boot();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Do(line);
		}
		// As the Unity player does when the app quits.
		PlayerPrefs.Save();
	}

	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "click": Click(words[1]); break;
			case "back": Input.buttonDown = "Cancel"; break;
			case "send": UnityPlayer.UnitySendMessage(words[1], words[2], words.Length > 3 ? words[3] : ""); break;
			case "wait":
				for (double end = Engine.time + double.Parse(words[1], CultureInfo.InvariantCulture); Engine.time < end - 1e-6 && !Engine.quit;)
					Engine.Frame(FrameTime);
				return;
			case "show":
				foreach (GameObject root in Engine.roots.ToArray()) Show(root.transform, "");
				return;
			case "quit": Engine.quit = true; return;
			default: Console.WriteLine("commands: click PATH, back, wait SECONDS, send OBJECT METHOD [TEXT], show, quit"); return;
		}
		Engine.Frame(FrameTime);
	}

	// A finger on a button: it must be active, under no closed menu, and interactable.
	static void Click(string path)
	{
		GameObject go = GameObject.Find(path);
		Button button = go?.GetComponent<Button>();
		string refused = go == null ? "no active object there" : button == null ? "not a button" : !button.interactable ? "not interactable" : null;
		for (Transform t = go?.transform; t != null && refused == null; t = t.parent)
			if (t.GetComponent<Menu>()?.IsOpen == false) refused = "its menu " + t.name + " is closed";
		if (refused != null) Console.WriteLine("can't click " + path + ": " + refused);
		else button.onClick.Invoke();
	}

	static void Show(Transform t, string path)
	{
		if (!t.gameObject.activeSelf) return;
		path += t.name;
		string line = path;
		Text text = t.GetComponent<Text>();
		if (text != null) line += " \"" + text.text + "\"";
		Image image = t.GetComponent<Image>();
		if (image?.sprite != null) line += " sprite=" + image.sprite.texture.name + image.sprite.textureRect.center;
		if (image != null && !image.color.Equals(new Color(1f, 1f, 1f))) line += " color=" + image.color;
		if (image != null && !image.enabled) line += " (image off)";
		Button button = t.GetComponent<Button>();
		if (button != null) line += button.interactable ? " [button]" : " [button, not interactable]";
		Animator animator = t.GetComponent<Animator>();
		if (animator != null) line += " {" + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value).Append(animator.state).Where(s => s != "")) + "}";
		if (t.GetComponent<AudioSource>()?.isPlaying == true) line += " playing";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/");
	}
}
