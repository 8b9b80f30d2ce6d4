// The start: Unity's part that loads level 0 and feeds it input, done plainly from typed lines.
// "N [touch X]... [mouse] [key K]" plays N frames with those fingers, the right mouse button and
// key K going down on the first of them; after each line, what the screen shows is printed.
using System;
using System.Linq;
using UnityEngine;

Engine.Load(Level0.Build);
int frame = 0;
string line;
while (!Engine.quitting && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames;
	KeyCode? key = null;
	Input.touches.Clear();
	Input.mouse[1] = false;
	try
	{
		frames = int.Parse(words[0]);
		for (int i = 1; i < words.Length; i++)
		{
			if (words[i] == "touch")
				Input.touches.Add(new Touch { position = new Vector2(float.Parse(words[++i]), 0) });
			else if (words[i] == "mouse")
				Input.mouse[1] = true;
			else if (words[i] == "key")
				key = Enum.Parse<KeyCode>(words[++i]);
			else
				throw new FormatException();
		}
	}
	catch (Exception)
	{
		Console.Error.WriteLine("not understood, skipped: " + line);
		continue;
	}
	Input.keyDown = key;
	for (int f = 0; f < frames && !Engine.quitting; f++, frame++)
		Engine.Step();
	Sprite sprite = GameObject.Find("hero").GetComponent<SpriteRenderer>().sprite;
	Console.WriteLine("frame " + frame + " | " + GameObject.Find("Score").GetComponent<TextMesh>().text
		+ " | " + GameObject.Find("Record").GetComponent<TextMesh>().text + " | hero " + sprite?.name
		+ " | sounds: " + string.Join(" ", AudioSource.played) + " | "
		+ string.Join(", ", Engine.live.GroupBy(g => g.name).Select(g => g.Key + " " + g.Count())));
	AudioSource.played.Clear();
}
