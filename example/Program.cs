// The one start: does the engine's part for the game in src/ on the stand-in in stubs/. Reads one
// command a line from standard input and after each prints what the screen would show; the
// engine's log and the scripts' print go to standard error.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Status());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (line.Trim() == "") continue;
            try { Do(line); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); }
            Console.WriteLine(Status());
        }
    }

    public static void Start()
    {
        Engine.Clear();
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame();
    }

    // wait S | key K | button B | OBJECT METHOD, where OBJECT is a name or TAG#N.
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "key") Input.keysUp.Add(Enum.Parse<KeyCode>(words[1]));
        else if (words[0] == "button") Input.buttonsDown.Add(words[1]);
        else
        {
            string[] tag = words[0].Split('#');
            GameObject target = tag.Length == 2 ? GameObject.FindGameObjectsWithTag(tag[0])[int.Parse(tag[1]) - 1] : GameObject.Find(words[0]);
            Engine.Send(target ?? throw new ArgumentException("no active object " + words[0]), words[1]);
        }
        Engine.Frame();
    }

    public static string Status()
    {
        string status = "level " + Application.loadedLevel;
        if (Application.loadedLevel == 2)
            status += $" | p1set {setup.p1set} p2set {setup.p2set} p3set {setup.p3set}";
        if (Application.loadedLevel != 3) return status;
        status += $" | turn {Game_Control.turn} gameMode {Game_Control.gameMode} diceNo {Game_Control.diceNo} throwNo {Game_Control.throwNo} winner {Game_Control.winner}";
        foreach (string tag in new[] { "P1", "P3" })
            status += $" | {tag} " + string.Join(",", GameObject.FindGameObjectsWithTag(tag).Select(t => t.GetComponent<Token_Move>().cField));
        var showing = new[] { "Win_Dialog1", "lose_Dialog1", "ChatrDlg", "hand_Ptr_Dice" }.Where(name => GameObject.Find(name) != null);
        return status + " | showing " + string.Join(" ", showing);
    }
}
