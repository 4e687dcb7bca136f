// The Unity player's part, nothing more: the scene's one object with GameManager, the frames, and the typed
// commands (see the README). After each, one second of frames, then every visible text.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Application.logMessageReceived += (Condition, StackTrace, Type) => Console.WriteLine("[log] " + Condition);
new GameObject("GameManager").AddComponent<GameManager>();
Play();
string Line;
while (!Player.Quitted && (Line = Console.ReadLine()) != null)
{
    string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (Words.Length == 0)
        continue;
    if (Words[0] == "tap" && Words.Length == 3)
        Player.Click(new Vector3(float.Parse(Words[1]), float.Parse(Words[2]), 0));
    else if (Words[0] == "back")
        Player.Press(KeyCode.Escape);
    else if (Words[0] == "pause" || Words[0] == "resume")
        Player.Pause(Words[0] == "pause");
    else
    {
        // Only open windows take commands.
        GameObject Window = Enum.IsDefined(typeof(WindowName), Words[0]) && Words.Length > 1 ? GameObject.Find(Words[0]) : null;
        if (Window == null)
        {
            Console.WriteLine("No open window takes: " + Line);
            continue;
        }
        Window.SendMessage(Words[1], Words.Length > 2 ? int.Parse(Words[2]) : null);
    }
    Play();
}

static void Play()
{
    for (int i = 0; i < 60 && !Player.Quitted; i++)
        Player.Frame();
    Console.WriteLine(Player.Quitted ? "== quit ==" : "== screen ==");
    foreach (Text Label in Object.FindObjectsOfType<Text>())
        if (Label.enabled && Label.text != "")
            Console.WriteLine(Label.transform.parent?.gameObject.name + "/" + Label.gameObject.name + ": " + Label.text);
}
