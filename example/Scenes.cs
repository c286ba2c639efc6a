// The four levels as the engine would load them (shared/JOBS.md, "The scenes"), built on the
// engine stand-in in stubs/. All art is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for the four levels; each runs inside Engine.Load, where AddComponent holds back Awake,
/// so every field is wired before any script wakes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build index 0 and 1 hold one script each, 2 is the seat setup and 3 the game.
    /// </summary>
    public static void Register()
    {
        Engine.Register(0, () => Make("Delay_Screen").AddComponent<Delay_Screen>());
        Engine.Register(1, () => Make("Main_Menu").AddComponent<Main_Menu>());
        Engine.Register(2, Setup);
        Engine.Register(3, Game);
    }

    /// <summary>
    /// The initializer runs after the constructor has put the object in the scene, so an inactive
    /// object is still listed there, but Find and the frame loop pass it by until it is activated.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool active = true)
    {
        return new GameObject(name) { tag = tag, activeSelf = active };
    }

    static GameObject Place(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// The two selection panels start inactive, and the three status sprites are ordered off,
    /// human, cpu.
    /// </summary>
    static void Setup()
    {
        GameObject go = Make("setup");
        go.AddComponent<AudioSource>();
        setup s = go.AddComponent<setup>();
        s.navSound = Clip("navSound");
        s.pstatusimage = new[] { new Sprite { name = "off" }, new Sprite { name = "human" }, new Sprite { name = "cpu" } };
        s.selectionpanel = new[] { Make("friend panel", active: false), Make("computer panel", active: false) };
        s.humanimageone = Make("seat one").AddComponent<Image>();
        s.humanimagetwo = Make("seat two").AddComponent<Image>();
        s.playbtn = Make("play").AddComponent<Button>();
        s.loading = Make("loading");
    }

    static void Game()
    {
        GameObject game = Make("game");
        game.AddComponent<AudioSource>();
        Game_Control g = game.AddComponent<Game_Control>();
        g.players = new int[5];
        // One P1 prefab serves as both p1o and p2o, and one P3 prefab as p3o and p4o; P3 starts at
        // field 29, 28 fields (half the 56-field ring) after P1's field 1, and its skip and home
        // fields are shifted by the same 28.
        g.p1o = g.p2o = Token("P1", 1, 25, new[] { 53, 54, 55, 56 }, 56);
        g.p3o = g.p4o = Token("P3", 29, 53, new[] { 25, 26, 27, 28 }, 28);
        g.board = Make("board").transform;
        g.pause = Make("pause");
        g.particles = Effect("particles");
        // Index 0 is left empty so that base i sits at index i, which the loop from 1 to 4 relies
        // on.
        g.p1base = new[] { "", "P1 base 1", "P1 base 2", "P1 base 3", "P1 base 4" };
        g.p3base = new[] { "", "P3 base 1", "P3 base 2", "P3 base 3", "P3 base 4" };
        for (int i = 1; i <= 4; i++)
        {
            // The bases form a 2 by 2 square: i = 1 gives (34, 30), 2 gives (30, 30), 3 gives (34,
            // 34) and 4 gives (30, 34); P3's are the same points negated.
            Place(Make(g.p1base[i]), 30 + 4 * (i % 2), 0, 30 + 4 * (i / 3));
            Place(Make(g.p3base[i]), -30 - 4 * (i % 2), 0, -30 - 4 * (i / 3));
        }
        // Fields 1 to 56 lie on a circle of radius 40, each tagged with its own number as text;
        // field 14 is a quarter turn round, at (40, 0, 0), and field 56 is at (0, 0, 40).
        for (int i = 1; i <= 56; i++)
        {
            double angle = i * 2 * Math.PI / 56;
            Place(Make("field " + i, i.ToString()), (float)(40 * Math.Sin(angle)), 0, (float)(40 * Math.Cos(angle)));
        }
        g.OtherObject = new[] { Make("HUD") };
        g.allParticle = Make("allParticle");
        g.maincamera = Place(Make("maincamera"), 0, 60, -80);
        Cam_Rotate rotate = g.maincamera.AddComponent<Cam_Rotate>();
        rotate.dist = 20;
        // Slot 0 stays null; corners 1 to 4 go round at (27, 27), (27, -27), (-27, -27) and (-27,
        // 27).
        rotate.transArray = new Transform[5];
        for (int i = 1; i <= 4; i++)
            rotate.transArray[i] = Place(Make("corner " + i), i <= 2 ? 27 : -27, 0, i == 1 || i == 4 ? 27 : -27).transform;
        g.Win_Dialog1 = Make("Win_Dialog1");
        g.lose_Dialog1 = Make("lose_Dialog1");
        g.blinkimage = new[] { Make("P1 blink"), Make("P3 blink") };
        g.turnImage = new[] { Make("P1 turn"), Make("P3 turn") };
        g.dice = Make("dice");
        g.dice.AddComponent<Moving_Dice>();
        Cpu_Control cpu = Make("CPU").AddComponent<Cpu_Control>();
        cpu.throwDelay = 1;
        cpu.selectDelay = 1;
        cpu.newPiece = 50;
        cpu.canEat = 80;
        cpu.inHouse = 60;
        cpu.roadValue = 1;
        // Only this camera carries the MeraCamera tag, and it comes first in the cameras array.
        GameObject meraCamera = Place(Make("camera", "MeraCamera"), 0, 50, 0);
        meraCamera.AddComponent<Camera_center>().angles = new[] { 0, 45, 135, 225, 315 };
        g.cameras = new[] { meraCamera, Make("camera 2"), Make("camera 3"), Make("camera 4"), Make("camera 5") };
        TutorialLudo tutorial = Make("tutorial").AddComponent<TutorialLudo>();
        // The three tutorial objects start inactive, so a Find by name misses them until they are
        // activated.
        tutorial.ChatrDlg = Make("ChatrDlg", active: false);
        tutorial.hand_Ptr_Dice = Make("hand_Ptr_Dice", active: false);
        tutorial.hand_Ptr_Cam = Make("hand_Ptr_Cam", active: false);
        Make("marker").AddComponent<selection>();
        Make("crosshair").AddComponent<Mouse>().crosshairTexture = new Texture2D(64, 64);
        GameObject water = Make("water");
        water.AddComponent<Renderer>();
        water.AddComponent<ScrollUV>();
        g.pieceSound = Clip("pieceSound");
        g.diceSound = Clip("diceSound");
        g.winSound = Clip("winSound");
    }

    /// <summary>
    /// The character becomes a child before Prefab, so Remove takes both out of the scene, and
    /// Instantiate later copies both and points the copy's CartoonBoy and AnimContr at its own
    /// child and Animator.
    /// </summary>
    static GameObject Token(string tag, int sField, int skipField, int[] homeFields, int fieldLimit)
    {
        GameObject token = Make(tag + " token", tag);
        GameObject boy = Make(tag + " character");
        boy.transform.parent = token.transform;
        Token_Move t = token.AddComponent<Token_Move>();
        t.sField = sField;
        t.skipFields = new[] { skipField };
        t.homeFields = homeFields;
        t.roadLimit = 46;
        t.roadEnd = 51;
        t.fieldLimit = fieldLimit;
        t.CartoonBoy = boy;
        t.AnimContr = boy.AddComponent<Animator>();
        t.particle = Effect("particle");
        t.particle_second = Effect("particle_second");
        t.moveCurve = new AnimationCurve();
        return Engine.Prefab(token);
    }

    /// <summary>
    /// Effects are prefabs too, so they stay out of the scene and are live only as copies.
    /// </summary>
    static GameObject Effect(string name)
    {
        GameObject effect = Make(name);
        effect.AddComponent<Particles>();
        return Engine.Prefab(effect);
    }
}
