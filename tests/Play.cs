using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example does: its scenes, its commands, the stand-in's frames.
static class Play
{
    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Do(line);
    }

    // What the engine writes to its log (standard error) while the commands run.
    public static string Log(params string[] lines)
    {
        TextWriter error = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try { Do(lines); }
        finally { Console.SetError(error); }
        return log.ToString();
    }

    // From the splash through the menu and the seat setup into the game; the help dialog counts as
    // seen, so a 6 does not pause the game.
    public static Game_Control Game(string menu, params string[] seats)
    {
        PlayerPrefs.SetString("DlgPtr", "firstDone");
        Program.Start();
        Do("wait 7", "Main_Menu " + menu);
        Do(seats);
        Do(menu == "PlayComputer" ? "setup CpuPlayPlayer" : "setup PlayPlayer", "wait 3");
        return GameObject.Find("game").GetComponent<Game_Control>();
    }

    // A human throw that shows the given face.
    public static void Roll(int face)
    {
        Do("dice OnMouseUp");
        Moving_Dice.drop = face;
        Do("wait 1.2");
    }

    public static Token_Move[] Tokens(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Select(t => t.GetComponent<Token_Move>()).ToArray();
    }

    // Puts a token on a field as its walks would have left it.
    public static void Place(Token_Move token, int field, int road = 0)
    {
        token.pMode = 1;
        token.cField = field;
        token.road = road;
        Game_Control.f[field] = token.gameObject.tag == "P1" ? 1 : 3;
        token.transform.position = GameObject.FindWithTag(field.ToString()).transform.position;
    }

    public static bool Showing(string name)
    {
        return GameObject.Find(name) != null;
    }
}
