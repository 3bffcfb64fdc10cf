// A console host that does the Unity engine's part for the game, on the stand-in in stubs/UnityEngine:
// it lays out the three scenes in code, prints the open scene and presses the buttons that a user types.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var quit = false;
Application.quitting += () => quit = true;
Host.Register();
SceneManager.LoadScene("MainMenu");
Console.WriteLine(Host.Show());
while (!quit && Console.ReadLine() is string line)
{
    Host.Press(line);
    if (!quit) Console.WriteLine(Host.Show());
}

public static class Host
{
    public static string Scene;
    static InputField nameField;
    static readonly List<(string Name, Action Press, Func<bool> Shown)> buttons = new();
    static readonly List<(Text Text, Func<bool> Shown)> texts = new();

    public static void Register()
    {
        Layout("MainMenu", () =>
        {
            Add<GameInformation>();
            var menu = Add<SceneManagement>();
            Button(menu.NewGame);
            Button(menu.LoadGame);
            Button(menu.QuitGame);
            (menu.PopUp, menu.PopUpMessage) = PopUp(menu.PUHide);
        });
        Layout("NewGameScreen", () =>
        {
            var start = Add<Start>();
            nameField = start.PName = Add<InputField>();
            Button(start.StartGame);
        });
        Layout("Town", () =>
        {
            var town = Add<TownScript>();
            texts.Add((town.UNameText = Add<Text>(), () => true));
            texts.Add((town.FMoneyText = Add<Text>(), () => true));
            Button(town.WinAFight);
            Button(town.BuySomething);
            Button(town.SaveAndQuit);
            (town.PopUp, town.PopUpMessage) = PopUp(town.PUHide);
        });
    }

    public static string Show()
    {
        var lines = new List<string> { $"== {Scene} ==" };
        lines.AddRange(texts.Where(t => t.Shown()).Select(t => t.Text.text));
        if (nameField != null) lines.Add("Name: " + nameField.text);
        lines.Add("Buttons: " + string.Join(", ", buttons.Where(b => b.Shown()).Select(b => b.Name)));
        return string.Join(Environment.NewLine, lines);
    }

    // A line that names a shown button presses it; on the new-game screen any other line is typed into the name field.
    public static void Press(string line)
    {
        var button = buttons.FirstOrDefault(b => b.Name == line.Trim() && b.Shown());
        if (button.Press != null) button.Press();
        else if (nameField != null) nameField.text = line;
        else Console.WriteLine($"No button {line} here.");
    }

    // Registers a scene under its name; loading it first clears what the host knew of the scene before.
    static void Layout(string scene, Action layout) => SceneManager.Layouts[scene] = () =>
    {
        Scene = scene;
        nameField = null;
        buttons.Clear();
        texts.Clear();
        layout();
    };

    static T Add<T>() where T : MonoBehaviour, new() => new GameObject().AddComponent<T>();

    // A button is named by the handler that it calls, as a Unity button's OnClick names its method.
    static void Button(Action handler, Func<bool> shown = null) => buttons.Add((handler.Method.Name, handler, shown ?? (() => true)));

    // The popup is shown only while a message is up; its OK button hides it.
    static (GameObject, Text) PopUp(Action hide)
    {
        var popUp = new GameObject();
        popUp.SetActive(false);
        var message = Add<Text>();
        texts.Add((message, () => popUp.activeSelf));
        Button(hide, () => popUp.activeSelf);
        return (popUp, message);
    }
}
