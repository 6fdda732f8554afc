// The start, in Unity's place: builds each scene as the inspector wires it, runs frames and takes
// the player's actions from standard input, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	public static string[] scenes = { "Menu", "Level1", "Level2", "Level3" };
	public static LevelSelection menu;
	public static GameManager game;

	public static void Main()
	{
		LoadScene(0);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// A failing action prints its message and the loop goes on; "play" while a level is
			// loaded, for instance, meets a null menu.
			try
			{
				Console.WriteLine(Act(line));
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
	}

	public static void LoadScene(int index)
	{
		GameObject root = new GameObject(scenes[index]);
		// Clearing first drops the old scene's behaviours from RunFrame. The new ones add
		// themselves and get Awake inside AddComponent.
		MonoBehaviour.scene.Clear();
		Application.loadedLevel = index;
		menu = null;
		game = null;
		if (index == 0)
		{
			menu = root.AddComponent<LevelSelection>();
			menu.loadingImage = Child(root, "loading");
			menu.levels = new Button[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject button = new GameObject(scenes[i + 1]);
				button.AddComponent<Image>();
				menu.levels[i] = button.AddComponent<Button>();
				Child(button, "lock");
				Child(button, "Text");
			}
		}
		else
		{
			root.AddComponent<AdsManager>();
			game = root.AddComponent<GameManager>();
			game.pauseDialog = Child(root, "pause");
			game.completeDialog = Child(root, "complete");
			game.failDialog = Child(root, "fail");
			game.targetText = root.AddComponent<Text>();
			game.totalTarget = 3;
		}
		// The fields above are set after Awake has run, so only Start, called in this zero-length
		// frame, sees them wired.
		MonoBehaviour.RunFrame(0);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.SetActive(false);
		child.transform.SetParent(parent.transform);
		return child;
	}

	// One action, then one frame; returns what the screen shows.
	public static string Act(string line)
	{
		string[] words = line.Split(' ');
		if (words[0] == "play")
		{
			// Levels are numbered from 1, so "play 2" checks levels[1]. A locked level is ignored,
			// but the frame below still runs.
			if (menu.levels[int.Parse(words[1]) - 1].interactable)
			{
				menu.LoadNewLevel("Level" + words[1]);
			}
		}
		else if (words[0] == "hit")
		{
			game.achievedTarget++;
		}
		else if (words[0] == "die")
		{
			game.isDead = true;
		}
		else if (words[0] == "wait")
		{
			// Seconds become frames of 0.1 s each: "wait 1.9" runs 19 of them, then the zero frame
			// below.
			for (int i = (int)Math.Round(float.Parse(words[1]) * 10); i > 0; i--)
			{
				MonoBehaviour.RunFrame(0.1f);
			}
		}
		else
		{
			// Any other word calls the public GameManager method of that name with no arguments;
			// an unknown name finds no method, so Invoke is called on null.
			typeof(GameManager).GetMethod(words[0]).Invoke(game, null);
		}
		MonoBehaviour.RunFrame(0);
		if (SceneManager.requested != null)
		{
			object asked = SceneManager.requested;
			SceneManager.requested = null;
			// An int request is a build index, and a name such as "Level2" maps to 2 by its place
			// in scenes. The request is cleared first, so one made during the new scene's first
			// frame is not wiped.
			LoadScene(asked as int? ?? Array.IndexOf(scenes, asked));
		}
		if (menu != null)
		{
			return string.Join(", ", menu.levels.Select(b => b.gameObject.name + (b.interactable ? " open" : " locked")
				+ (b.gameObject.GetComponent<Image>().color == Color.green ? " green" : "")));
		}
		// A level screen shows the target text, each active dialog in pause, complete, fail order,
		// then the time scale, e.g. "Target Left: 2/3, timeScale 1".
		return game.targetText.text + string.Concat(new[] { game.pauseDialog, game.completeDialog, game.failDialog }
			.Where(d => d.activeSelf).Select(d => ", " + d.name)) + ", timeScale " + Time.timeScale;
	}
}
