// Starts the game on the engine stand-in and does Unity's part: it opens the first scene, runs
// frames, and turns each line of standard input into a tap, a key, a wait or a physics message.
// The scripts' log (Debug.Log and print) goes to standard error, as Unity's player log.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

const float Step = 1f / 60;
Scenes.Register();
Host.Open("MainMenu");
Host.Frame(Step);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.FirstOrDefault();
	string arg = words.Skip(1).FirstOrDefault();
	if (command == null)
	{
		continue;
	}
	if (command == "tap" && arg != null)
	{
		Tap(arg, words.Skip(2).ToArray());
	}
	else if (command == "key" && arg == "escape")
	{
		Host.Press(KeyCode.Escape);
		Host.Frame(Step);
	}
	else if (command == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
	{
		Host.Run(seconds);
	}
	else if ((command == "enter" || command == "hit" || command == "leave") && arg != null)
	{
		Touch(command, arg);
	}
	else if (command == "load" && arg != null)
	{
		if (Host.Open(arg))
		{
			Host.Frame(Step);
		}
		else
		{
			Console.WriteLine("no scene " + arg);
		}
	}
	else if (command == "show")
	{
		Show();
	}
	else
	{
		Console.WriteLine("unknown command: " + line);
	}
}

// A button's tap: the public method of a behaviour of the open scene, then one frame.
void Tap(string method, string[] numbers)
{
	int[] values = numbers.Select(n => int.TryParse(n, out int value) ? value : int.MinValue).ToArray();
	MonoBehaviour target = Host.Live().SelectMany(o => o.GetComponents<MonoBehaviour>())
		.FirstOrDefault(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetParameters().Length == values.Length);
	if (target == null || values.Contains(int.MinValue))
	{
		Console.WriteLine("no button calls " + string.Join(" ", numbers.Prepend(method)));
		return;
	}
	Host.Call(target, method, values.Cast<object>().ToArray());
	Host.Frame(Step);
}

// The player's car drives into a trigger, or its collision with an object starts or ends.
void Touch(string how, string name)
{
	GameObject target = GameObject.Find(name);
	GameObject player = GameObject.Find("Player");
	if (target == null || player == null)
	{
		Console.WriteLine("no object " + name + (player == null ? " or no player" : string.Empty));
		return;
	}
	if (how == "enter")
	{
		target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	}
	else
	{
		target.SendMessage(how == "hit" ? "OnCollisionEnter" : "OnCollisionExit", new Collision(player));
	}
	Host.Frame(Step);
}

// The screen: the scene, then each active object with its text, fill and sound.
void Show()
{
	Console.WriteLine("scene " + Host.sceneName + " timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
	foreach (GameObject o in Host.Live())
	{
		Text text = o.GetComponent<Text>();
		Image image = o.GetComponent<Image>();
		AudioSource audio = o.GetComponent<AudioSource>();
		Console.WriteLine("  " + o.name
			+ (text != null && text.enabled ? " \"" + text.text + "\"" : string.Empty)
			+ (image != null ? " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : string.Empty)
			+ (audio != null && audio.isPlaying ? " playing" : string.Empty));
	}
}
