// Plays the engine's part: builds each level's objects, opens the first scene, and runs typed lines (wait SECONDS, click X Y, load LEVEL).
using System;
using UnityEngine;

public static class Game
{
	public static GameObject Tex(string name, float x, float y, float width, float height)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 1);
		o.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);
		return o;
	}

	// Starts again from an empty world: the levels of the build, then the first scene.
	public static void Start()
	{
		Application.Clear();
		Application.levels["MenuPage"] = () => Tex("Restore", 0.8f, 0.1f, 100, 50).AddComponent<RestoreButtonClick>();
		Application.levels["LevelFailPage"] = () =>
		{
			Tex("HomeBtn", 0.2f, 0.5f, 200, 100);
			Tex("Text", 0.3f, 0.47f, 400, 80);
			Tex("whiteStrip", 0, 0.4f, 1280, 200);
			Tex("RetryBtn", 0.6f, 0.5f, 200, 100);
			Tex("downStrip", 0, 0, 1280, 60);
			new GameObject("LevelFailPage").AddComponent<LevelFailPage>();
		};
		Application.levels["Loading"] = () => Tex("menuBg", 0, 0, 1280, 800).AddComponent<Loading>();
		for (int i = 1; i <= 20; i++)
		{
			int level = i;
			Application.levels["level" + level] = () => Status.currentlevel = level;
		}
		var first = new GameObject("GameConfigs");
		first.AddComponent<GameConfigs>();
		first.AddComponent<AndroidInApps>();
	}

	static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var word = line.Split(' ');
			if (word[0] == "wait") Application.Run(float.Parse(word[1]));
			if (word[0] == "click") Application.Click(float.Parse(word[1]), float.Parse(word[2]));
			if (word[0] == "load") Application.LoadLevel(word[1]);
		}
	}
}
