/*
 * Drives the whole game through Program.Start and Play's text commands, then reads engine statics,
 * PlayerPrefs and scene objects to check each stage from the splash to a win. The text commands
 * are waits, scripted calls on named objects and forced dice faces. Each test begins from
 * Program.Start, directly or through Play.Game, because all tests share static game state and run
 * one at a time. The order of commands inside a test matters: a wait advances time, and
 * Moving_Dice.drop is set after the dice click and before the wait in which that throw settles.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test a job of shared/JOBS.md, through the scenes and commands of the example.
public class JobTests
{
    [Fact]
    public void J01_SplashResumesTimeAndLoadsTheMenuAfterSixAndAHalfSeconds()
    {
        // Time.timeScale is zeroed first so that the check after Start shows the splash set it
        // back to 1, rather than finding it already 1.
        Time.timeScale = 0;
        Program.Start();
        Assert.Equal(1, Time.timeScale);
        // The two waits bracket the threshold: at 6.4 s level 0 is still loaded, and another 0.2
        // s, 6.6 s in all, brings level 1.
        Play.Do("wait 6.4");
        Assert.Equal(0, Application.loadedLevel);
        Play.Do("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void J02_MenuPlayFriendOpensTheSetupForTwoHumans()
    {
        Program.Start();
        // Seven seconds clears the splash's 6.5 s, so the menu's PlayFriend handler has a loaded
        // menu to act on.
        Play.Do("wait 7", "Main_Menu PlayFriend");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(Main_Menu.iscomputer);
        // In friend mode both seats start at value 1, which J03 and RuleTests treat as the human
        // seat.
        Assert.Equal((1, 1), (setup.p1set, setup.p2set));
        Assert.True(Play.Showing("friend panel"));
    }

    [Fact]
    public void J03_SetupSeatsTheComputerStepsSeatOneAndTurnsMusicOn()
    {
        // Clearing mymusic and muting the listener make the later check show that the setup scene
        // itself raised the volume to 1 and stored "true".
        PlayerPrefs.SetString("mymusic", "");
        AudioListener.volume = 0;
        Program.Start();
        Play.Do("wait 7", "Main_Menu PlayComputer", "wait 0.1");
        Assert.True(Main_Menu.iscomputer);
        // Against the computer, seat one starts at 1 and p3set at 2. One OnRightOne step moves
        // p1set from 1 to 2, and the "seat one" image then shows the cpu sprite.
        Assert.Equal((1, 2), (setup.p1set, setup.p3set));
        Assert.True(Play.Showing("computer panel"));
        Assert.Equal((1f, "true"), (AudioListener.volume, PlayerPrefs.GetString("mymusic")));
        Play.Do("setup OnRightOne");
        Assert.Equal(2, setup.p1set);
        Assert.Equal("cpu", GameObject.Find("seat one").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void J04_PlayShowsLoadingAndLoadsTheGameAfterAboutHundredFrames()
    {
        Program.Start();
        Play.Do("wait 7", "Main_Menu PlayComputer");
        // Log captures standard error during the play press and the 1.5 s wait, so the navSound
        // line written there can be checked. At that point level 2 is still loaded under the
        // loading panel, and only the next second brings level 3.
        string log = Play.Log("setup CpuPlayPlayer", "wait 1.5");
        Assert.Contains("sound navSound", log);
        Assert.Equal(1, GameObject.Find("setup").GetComponent<setup>().gTurn);
        Assert.True(Play.Showing("loading"));
        Assert.Equal(2, Application.loadedLevel);
        Play.Do("wait 1");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void J04_WithNoSeatInPlayNothingLoads()
    {
        Program.Start();
        // OnRightOne and OnRightTwo move both seats away from their starting value of 1. With no
        // seat playing, PlayPlayer followed by 3 s leaves level 2 loaded and shows no loading
        // panel.
        Play.Do("wait 7", "Main_Menu PlayFriend", "setup OnRightOne", "setup OnRightTwo", "setup PlayPlayer", "wait 3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(Play.Showing("loading"));
    }

    [Fact]
    public void J05_BackReturnsToTheMenuWithoutTheSetup()
    {
        Program.Start();
        // Back from the setup reloads level 1, stores 1 under the Back key and leaves no object
        // named setup in the scene.
        Play.Do("wait 7", "Main_Menu PlayComputer", "setup Back");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("Back"));
        Assert.False(Play.Showing("setup"));
    }

    [Fact]
    public void J06_GameStartsWithTheSeatsTokensAtBaseAndThreeThrows()
    {
        // isHW is set to "true" beforehand, so the "false" read at the end proves that starting
        // the game rewrote it.
        PlayerPrefs.SetString("isHW", "true");
        Game_Control g = Play.Game("PlayComputer");
        // players is indexed by seat: index 1 holds 1 (human), index 3 holds 2 (computer), and
        // indices 0, 2 and 4 stay 0.
        Assert.Equal(new[] { 0, 1, 0, 2, 0 }, g.players);
        // Seat 1 begins in gameMode 4 with three throws. f has 57 entries, for fields 0 to 56, and
        // all of them are 0.
        Assert.Equal((1, 4, 3), (Game_Control.turn, Game_Control.gameMode, Game_Control.throwNo));
        Assert.Equal(new int[57], Game_Control.f);
        foreach (string tag in new[] { "P1", "P3" })
        {
            Token_Move[] tokens = Play.Tokens(tag);
            Assert.Equal(4, tokens.Length);
            for (int i = 1; i <= 4; i++)
            {
                // Token i sits on base field i in pMode 0, at the position of the object named
                // with its tag, "base" and i, for example "P3 base 2".
                Assert.Equal((i, 0), (tokens[i - 1].baseField, tokens[i - 1].pMode));
                Assert.Equal(GameObject.Find(tag + " base " + i).transform.position, tokens[i - 1].transform.position);
            }
        }
        Assert.Equal((90f, "false"), (g.board.eulerAngles.y, PlayerPrefs.GetString("isHW")));
        Assert.True(Play.Showing("P1 blink") && Play.Showing("P1 turn"));
        Assert.False(Play.Showing("P3 blink") || Play.Showing("P3 turn"));
    }

    [Fact]
    public void J07_DiceGivesThreeThrowsAtBaseThenPassesAndASixGivesAMove()
    {
        Play.Game("PlayFriend");
        // drop is set between the two clicks, so the throw that settles during the 1.2 s wait
        // shows 3. A 3 at base moves nothing: throwNo goes from 3 to 2 and seat 1 keeps the turn
        // in gameMode 4.
        Play.Do("dice OnMouseUp");
        Moving_Dice.drop = 3;
        Play.Do("dice OnMouseUp", "wait 1.2");
        Assert.Equal((3, 2, 4, 1), (Game_Control.diceNo, Game_Control.throwNo, Game_Control.gameMode, Game_Control.turn));
        Assert.Equal("firstDone", PlayerPrefs.GetString("DicePtr"));
        // Two more non-six throws use up the rest, 2 → 1 → 0. The turn then passes to seat 3 with
        // throwNo reset to 3.
        Play.Roll(2);
        Play.Roll(1);
        Assert.Equal((3, 3, 4), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));
        // A six keeps seat 3 on turn, drops throwNo to 2 and switches to gameMode 3, the mode the
        // rule tests set before calling Click.
        Play.Roll(6);
        Assert.Equal((3, 2, 3), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));
    }

    [Fact]
    public void J08_TokenLeavesBaseOnASixThenWalksAndPassesTheTurn()
    {
        Play.Game("PlayFriend");
        Token_Move token = Play.Tokens("P1")[0];
        Play.Roll(6);
        // "P1#1" addresses the first P1 token. Leaving base on a six puts it on field 1 in pMode 1
        // and marks f[1] with seat 1. It also leaves seat 1 one more throw in gameMode 4.
        Play.Do("P1#1 OnMouseUp");
        Assert.Equal((1, 1, 1), (token.cField, token.pMode, Game_Control.f[1]));
        Assert.Equal((1, 4, 1), (Game_Control.turn, Game_Control.gameMode, Game_Control.throwNo));
        // After a roll of 1 the click starts a walk in gameMode 2. One second later the token is
        // on field 2 with road 1, f[1] is cleared, f[2] is set, and the turn passes to seat 3.
        Play.Roll(1);
        Play.Do("P1#1 OnMouseUp");
        Assert.Equal(2, Game_Control.gameMode);
        Play.Do("wait 1");
        Assert.Equal((2, 1, 0, 1), (token.cField, token.road, Game_Control.f[1], Game_Control.f[2]));
        // Only x is compared, to three decimal places, against the object tagged "2", the field
        // the token walked to.
        Assert.Equal(GameObject.FindWithTag("2").transform.position.x, token.transform.position.x, 3);
        Assert.Equal((3, 4), (Game_Control.turn, Game_Control.gameMode));
    }

    [Fact]
    public void J09_LeavingBaseOrEndingAWalkOnARivalSendsItToItsBase()
    {
        Play.Game("PlayFriend");
        Token_Move[] rivals = Play.Tokens("P3");
        // Rivals are placed on field 1, where seat one's tokens leave base, and on field 3, two
        // steps further on.
        Play.Place(rivals[0], 1, 20);
        Play.Place(rivals[1], 3, 22);
        Play.Roll(6);
        // The six lifts the first token onto field 1 and sends the rival there home. The 2 then
        // walks it from 1 to 3 onto the second rival.
        Play.Do("P1#1 OnMouseUp", "wait 2");
        Play.Roll(2);
        Play.Do("P1#1 OnMouseUp", "wait 4");
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal((0, 0, 0), (rivals[i].cField, rivals[i].road, rivals[i].pMode));
            Assert.Equal(GameObject.Find("P3 base " + (i + 1)).transform.position, rivals[i].transform.position);
        }
        // After both captures, f[1] is empty and f[3] holds seat 1's mark.
        Assert.Equal((3, 0, 1), (Play.Tokens("P1")[0].cField, Game_Control.f[1], Game_Control.f[3]));
    }

    [Fact]
    public void J10_OnTheHomeStretchAnOvershootWaitsForAnotherTokenAndTheLastFieldEndsTheToken()
    {
        Play.Game("PlayFriend");
        Token_Move[] tokens = Play.Tokens("P1");
        // From field 51 a 5 reaches the last field, 56, while a 6 would need 57. The six therefore
        // leaves token one in place, keeps gameMode 3 and lets token two leave base instead.
        Play.Place(tokens[0], 51, 46);
        Play.Roll(6);
        Play.Do("P1#1 OnMouseUp");
        Assert.Equal((51, 3), (tokens[0].cField, Game_Control.gameMode));
        Play.Do("P1#2 OnMouseUp");
        Assert.Equal(1, tokens[1].cField);
        Play.Roll(5);
        Play.Do("P1#1 OnMouseUp", "wait 4");
        // The finished token ends in pMode 2 on field 56, with road still 46, and the turn passes
        // to seat 3.
        Assert.Equal((56, 2, 46), (tokens[0].cField, tokens[0].pMode, tokens[0].road));
        Assert.Equal(3, Game_Control.turn);
    }

    [Fact]
    public void J11_TheComputerAnswersAHumanAndPlaysBothSeatsToAWinner()
    {
        Play.Game("PlayComputer");
        // Three non-six throws at base pass the turn to the computer seat. 1.1 s later the camera
        // prefs read Opponent and the dice reports isCpuPlaying.
        Play.Roll(1);
        Play.Roll(2);
        Play.Roll(3);
        Play.Do("wait 1.1");
        Assert.Equal(("Opponent", "true"), (PlayerPrefs.GetString("cameraPos"), PlayerPrefs.GetString("changeCam")));
        Assert.True(GameObject.Find("dice").GetComponent<Moving_Dice>().isCpuPlaying);
        // OnRightOne moves p1set from 1 to 2, as J03 shows, so the computer plays both seats. Up
        // to 400 waits of 10 s each run until a winner is set.
        Play.Game("PlayComputer", "setup OnRightOne");
        for (int i = 0; i < 400 && Game_Control.winner == 0; i++) Play.Do("wait 10");
        // Seat 1's home fields are 53 to 56 and seat 3's are 25 to 28, so every winning token must
        // lie between home and home+3.
        int home = Game_Control.winner == 1 ? 53 : 25;
        Assert.All(Play.Tokens("P" + Game_Control.winner), t => Assert.InRange(t.cField, home, home + 3));
    }

    [Fact]
    public void J12_PlayerOneWinsWithTheWinDialogAndTheCameraTurnsToTheMarker()
    {
        Game_Control g = Play.Game("PlayFriend");
        // Marking fields 53 to 56 with seat 1 is enough for the win check to fire within 0.1 s,
        // without moving any token.
        for (int i = 53; i <= 56; i++) Game_Control.f[i] = 1;
        string log = Play.Log("wait 0.1");
        Assert.Equal(1, Game_Control.winner);
        Assert.Contains("sound winSound", log);
        Assert.Equal("show", PlayerPrefs.GetString("compAds"));
        Assert.True(Play.Showing("Win_Dialog1") && Play.Showing("particles") && Play.Showing("maincamera"));
        Assert.False(Play.Showing("lose_Dialog1") || Play.Showing("HUD") || Play.Showing("camera"));
        // The marker is the Cam_Rotate entry at index 1. After 2 s the main camera is parented to
        // it, and its yaw lies between 35° and 45°.
        Transform marker = g.maincamera.GetComponent<Cam_Rotate>().transArray[1];
        Play.Do("wait 2");
        Assert.Same(marker, g.maincamera.transform.parent);
        Assert.InRange(marker.eulerAngles.y, 35, 45);
    }

    [Fact]
    public void J13_RestartStartsAFreshGameAndMainMenuLeavesItForANewSetup()
    {
        Play.Game("PlayFriend");
        for (int i = 53; i <= 56; i++) Game_Control.f[i] = 1;
        // RestartButton resets winner, turn, throws and mode, returns the P1 tokens to field 0 and
        // keeps four P3 tokens.
        Play.Do("wait 0.1", "game RestartButton", "wait 0.1");
        Assert.Equal((0, 1, 3, 4), (Game_Control.winner, Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));
        Assert.All(Play.Tokens("P1"), t => Assert.Equal(0, t.cField));
        Assert.Equal(4, Play.Tokens("P3").Length);
        Assert.False(Play.Showing("Win_Dialog1"));
        Play.Do("game MainMenu");
        Assert.Equal((1, "show"), (Application.loadedLevel, PlayerPrefs.GetString("admobIntrl")));
        Assert.False(Play.Showing("setup"));
        // A new computer setup after MainMenu must seat the computer again at players[3]. This
        // shows that the old game does not carry over.
        Play.Do("Main_Menu PlayComputer", "setup CpuPlayPlayer", "wait 3");
        Assert.Equal(2, GameObject.Find("game").GetComponent<Game_Control>().players[3]);
    }

    [Fact]
    public void J14_CameraTurnsToThePlayerOnTurnAndTheMarkerSitsAtItsCorner()
    {
        Play.Game("PlayFriend");
        Transform camera = GameObject.FindWithTag("MeraCamera").transform;
        // Forcing seat 3's turn makes the camera yaw settle within half a degree of 225° after 5
        // s, with the marker moved to (-27, 0.1, -27).
        Game_Control.turn = 3;
        Play.Do("wait 5");
        Assert.InRange(camera.eulerAngles.y, 224.5, 225.5);
        Assert.Equal(new Vector3(-27, 0.1f, -27), GameObject.Find("marker").transform.position);
        // Retargeting Camera_center at "corner 1" brings the yaw to 45° within 0.1 s.
        camera.GetComponent<Camera_center>().target = GameObject.Find("corner 1").transform;
        Play.Do("wait 0.1");
        Assert.Equal(45, camera.eulerAngles.y, 3);
    }

    [Fact]
    public void J15_TutorialPointsAtTheDiceAndAfterASixHelpPausesUntilEscape()
    {
        // DicePtr is cleared so the dice hand pointer shows. Play.Game set DlgPtr to "firstDone",
        // so it is cleared again here, letting the six open the help dialog.
        PlayerPrefs.SetString("DicePtr", "");
        Play.Game("PlayFriend");
        Assert.True(Play.Showing("hand_Ptr_Dice"));
        PlayerPrefs.SetString("DlgPtr", "");
        Play.Roll(6);
        Assert.False(Play.Showing("hand_Ptr_Dice"));
        Play.Do("wait 1");
        // The help dialog pauses the game with timeScale 0 until Escape, which resumes at 1 and
        // records DlgPtr as "firstDone".
        Assert.Equal((true, 0f), (Play.Showing("ChatrDlg"), Time.timeScale));
        Play.Do("key Escape");
        Assert.Equal((false, 1f, "firstDone"), (Play.Showing("ChatrDlg"), Time.timeScale, PlayerPrefs.GetString("DlgPtr")));
        Play.Do("tutorial showCamPtr");
        Assert.True(Play.Showing("hand_Ptr_Cam"));
        Play.Do("tutorial hideCamPtr");
        Assert.False(Play.Showing("hand_Ptr_Cam"));
    }

    [Fact]
    public void J16_CrosshairScrollingParticlesAndSounds()
    {
        Play.Game("PlayFriend");
        Mouse mouse = GameObject.Find("crosshair").GetComponent<Mouse>();
        // Fire1 draws the crosshair texture for a single GUI pass, and 0.02 s later nothing is
        // drawn.
        Play.Do("button Fire1");
        Assert.Same(mouse.crosshairTexture, GUI.drawn?.image);
        Play.Do("wait 0.02");
        Assert.Null(GUI.drawn);
        // The water texture scrolls at half the elapsed time, checked to three decimal places.
        Assert.Equal(Time.time * 0.5f, GameObject.Find("water").GetComponent<Renderer>().material.mainTextureOffset.x, 3);
        string log = Play.Log("dice OnMouseUp");
        Moving_Dice.drop = 6;
        // The 3.8 s wait ends while particle_second is showing, and 0.4 s later it is gone.
        log += Play.Log("wait 1.2", "P1#1 OnMouseUp", "wait 3.8");
        Assert.True(Play.Showing("particle_second"));
        Play.Do("wait 0.4");
        Assert.False(Play.Showing("particle_second"));
        Play.Roll(1);
        log += Play.Log("P1#1 OnMouseUp", "wait 1");
        Assert.Contains("sound diceSound", log);
        Assert.Contains("sound pieceSound", log);
    }
}
