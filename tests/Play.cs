using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the player's scenes with its own typed lines, each test from an empty PlayerPrefs file of its own.
static class Play
{
	public const string Design = "Canvas/Menus/MenuDesign_1/", Menus = "Canvas/Menus/";
	public static StringWriter Output;

	public static void Start(string prefs = "")
	{
		PlayerPrefs.FilePath = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.FilePath, prefs);
		Restart();
	}

	// The player quits (saving PlayerPrefs) and starts again with the game's static state as new, up to MainScene.
	public static void Restart()
	{
		PlayerPrefs.Save();
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		foreach (Type type in typeof(MenuManager).Assembly.GetTypes().Where(t => !t.Name.StartsWith("<")))
		foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		GlobalVariables.mainSceneLoadCount = -1;
		GlobalVariables.gameObjectsToCheck = new System.Collections.Generic.List<GameObject>();
		Console.SetOut(Output = new StringWriter());
		Scenes.Boot();
		Do("wait 3.1");
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Do(line);
	}

	// The object at a path from a root, inactive ones included.
	public static GameObject At(string path)
	{
		string[] parts = path.Split('/', 2);
		return Engine.roots.First(r => r.name == parts[0]).transform.Find(parts[1]).gameObject;
	}

	public static T Get<T>(string path) where T : class
	{
		return At(path).GetComponent<T>();
	}

	public static string Text(string path)
	{
		return Get<Text>(path).text;
	}

	public static bool IsOpen(string path)
	{
		return At(path).activeInHierarchy && Get<Menu>(path).IsOpen;
	}

	public static int Coins { get { return PlayerPrefs.GetInt("PlayerCoins"); } }
}
