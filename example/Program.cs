// The start: does the host's part that Unity would. It loads the menu, turns typed commands into
// mouse and keyboard input, runs frames and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const string help = "commands: run N | axis H V | mouse X Y | press | release | start | quit";
Scenes.Register();
Engine.Load("Menu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "run":
                for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Step();
                Console.WriteLine(Status());
                break;
            case "axis":
                Input.axes["Horizontal"] = Number(words[1]);
                Input.axes["Vertical"] = Number(words[2]);
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
                break;
            case "press":
                Input.keys.Add(KeyCode.Mouse0);
                break;
            case "release":
                Input.keys.Remove(KeyCode.Mouse0);
                break;
            case "start":
                Scenes.buttons.GameStart();
                break;
            case "quit":
                Scenes.buttons.QuitGame();
                break;
            default:
                Console.WriteLine(help);
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(help);
    }
}
// The end of input closes the window.
if (!Engine.quit) Application.Quit();

static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

// One line for the screen: time, scene, texts, health icons, the ship, music, every collider and
// every explosion.
static string Status()
{
    var objects = Engine.objects;
    var ship = GameObject.FindGameObjectWithTag("Player");
    var texts = objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => "\"" + t.text + "\"");
    var music = objects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null).Select(a => a.playing?.name);
    var bodies = objects.Where(o => o.GetComponent<Collider2D>() != null || o.name.StartsWith("Explosion")).Select(o => o.name + " " + o.transform.position);
    return string.Format(CultureInfo.InvariantCulture, "t={0:0.00} {1} | text {2} | icons {3} | ship {4} | music {5} | {6}",
        Time.time, Engine.scene, string.Join(" ", texts), objects.Count(o => o.GetComponent<Image>() != null),
        ship == null ? "none" : ship.transform.position + " score " + ship.GetComponent<PlayerScore>().score,
        string.Join(", ", music), string.Join(", ", bodies));
}
