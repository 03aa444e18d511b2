// The start: it does the engine's part. It builds the scene and runs frames; each typed line is a
// button press (a UIManager method's name), the Escape key for one frame, or `wait S`, S seconds
// of frames; then it prints the screen.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

UIManager ui = Scene.Build();
Engine.Frame();
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    Console.WriteLine("> " + line);
    if (line.StartsWith("wait "))
        Engine.Wait(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
    else
    {
        if (line == "Escape")
            Engine.keyDown = KeyCode.Escape;
        typeof(UIManager).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.Invoke(ui, null);
        if (Engine.quit)
            break;
        Engine.Frame();
    }
    Print();
}

// The active objects as an indented tree, with each label's text and colour and muted audio marked.
void Print()
{
    foreach (GameObject root in Engine.scene)
        PrintTree(root.transform, "");
    Console.WriteLine("time scale " + Time.timeScale);
}

void PrintTree(Transform transform, string indent)
{
    if (!transform.gameObject.activeSelf)
        return;
    Text label = transform.GetComponent<Text>();
    AudioSource audio = transform.GetComponent<AudioSource>();
    Console.WriteLine(indent + transform.gameObject.name
        + (label == null ? "" : " \"" + label.text.Replace("\n", " ") + "\" " + label.color)
        + (audio != null && audio.mute ? " [muted]" : "")
        + (transform.eulerAngles.z == 0 ? "" : " rotated " + transform.eulerAngles.z % 360));
    for (int i = 0; i < transform.childCount; i++)
        PrintTree(transform.GetChild(i), indent + "  ");
}
