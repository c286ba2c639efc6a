/*
 * Checks the rules beneath the jobs by calling components' methods directly on a game that
 * Play.Game has set up. Most tests build a position first, with Play.Place and direct writes to
 * Game_Control statics such as f, diceNo, turn and gameMode, then call one method and read its
 * result. Those writes must come before the call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, each through the tokens and scripts of a game started as the example
// starts it.
public class RuleTests
{
    [Fact]
    public void SeatsWrapAtBothEndsInEachMode()
    {
        Program.Start();
        // Seat values run from 0 to 2 and wrap both ways. In friend mode p2set goes 1 → 0 on the
        // right and back to 1 on the left. In computer mode p1set goes 1 → 0 → 2 on two left
        // steps, and 2 → 0 on the right.
        Play.Do("wait 7", "Main_Menu PlayFriend", "setup OnRightTwo");
        Assert.Equal(0, setup.p2set);
        Play.Do("setup OnLeftTwo");
        Assert.Equal(1, setup.p2set);
        Play.Do("setup Back", "Main_Menu PlayComputer", "setup OnLeftOne", "setup OnLeftOne");
        Assert.Equal(2, setup.p1set);
        Play.Do("setup OnRightOne");
        Assert.Equal(0, setup.p1set);
    }

    [Fact]
    public void TrackSkipsTheSideEntryWrapsAfter56AndTheMoveListEndsOnTheTarget()
    {
        Play.Game("PlayFriend");
        Token_Move p1 = Play.Tokens("P1")[0], p3 = Play.Tokens("P3")[0];
        // For P1, field 22 plus 5 yields 31 rather than 27. For P3, 50 plus 4 wraps past 52 to 2.
        // CreateMoveList reads cField and diceNo and lists each step, 51, 52, 1, 2, ending on that
        // target.
        Assert.Equal(31, p1.GetTargetField(22, 5));
        Assert.Equal(2, p3.GetTargetField(50, 4));
        p3.cField = 50;
        Game_Control.diceNo = 4;
        p3.CreateMoveList();
        Assert.Equal(new[] { 51, 52, 1, 2 }, Enumerable.Range(0, p3.FL.length).Select(i => (int)p3.FL[i]));
    }

    [Fact]
    public void CanIMoveNeedsASixAndAFreeStartAtBaseRefusesOwnTargetsAndOvershoots()
    {
        Play.Game("PlayFriend");
        Token_Move[] t = Play.Tokens("P1");
        // A base token needs a six and a field 1 free of its own tokens.
        Assert.False(t[0].CanIMove(5, 1));
        Assert.True(t[0].CanIMove(6, 1));
        Play.Place(t[1], 1);
        Assert.False(t[0].CanIMove(6, 1));
        Play.Place(t[2], 4);
        Game_Control.diceNo = 3;
        // A walking token cannot land on its own mark (f[4] set by Place) but can land on a
        // rival's 3. From 53 on road 46, a 3 reaches 56 and a 4 overshoots.
        Assert.False(t[1].CanIMove(3, 1));
        Game_Control.f[4] = 3;
        Assert.True(t[1].CanIMove(3, 1));
        Play.Place(t[3], 53, 46);
        Play.Do("wait 0.1");
        Assert.True(t[3].CanIMove(3, 1));
        Assert.False(t[3].CanIMove(4, 1));
    }

    [Fact]
    public void ComputerClicksTheTokenWithTheBestScore()
    {
        Game_Control g = Play.Game("PlayComputer");
        Token_Move[] cpu = Play.Tokens("P3");
        Play.Place(cpu[0], 30, 1);
        Play.Place(cpu[1], 40, 11);
        Play.Place(Play.Tokens("P1")[0], 33);
        Game_Control.turn = 3;
        Game_Control.diceNo = 3;
        Cpu_Control computer = GameObject.Find("CPU").GetComponent<Cpu_Control>();
        // With turn 3 and a 3, the tokens on 30 and 40 score 181 and 111, and base tokens score 0.
        // SelectPiece moves the top scorer onto 33, taking f[33] from P1.
        Assert.Equal(new[] { 181, 111, 0, 0 }, cpu.Select(t => computer.GetPieceScore(t.gameObject)));
        computer.SelectPiece();
        Assert.Equal((33, 3), (cpu[0].cField, Game_Control.f[33]));
    }

    [Fact]
    public void PlayerThreeWinsWithAllFourOnTheHomeFields()
    {
        Play.Game("PlayComputer");
        // Three of seat 3's home fields leave winner at 0. The fourth, 28, sets winner 3 and shows
        // the lose dialog instead of the win dialog.
        for (int i = 25; i <= 27; i++) Game_Control.f[i] = 3;
        Play.Do("wait 0.1");
        Assert.Equal(0, Game_Control.winner);
        Game_Control.f[28] = 3;
        Play.Do("wait 0.1");
        Assert.Equal((3, "show"), (Game_Control.winner, PlayerPrefs.GetString("failAds")));
        Assert.True(Play.Showing("lose_Dialog1"));
        Assert.False(Play.Showing("Win_Dialog1"));
    }

    [Fact]
    public void AnOvershootWithNoOtherMovePassesTheTurnButASixGivesAnotherThrow()
    {
        Play.Game("PlayFriend");
        Token_Move[] t = Play.Tokens("P1");
        Play.Place(t[0], 53, 46);
        Play.Do("wait 0.1");
        Game_Control.diceNo = 4;
        Game_Control.gameMode = 3;
        // From 53 a 4 overshoots and no other token is out, so Click passes the turn to seat 3
        // with fresh throws. In the second game a six instead keeps seat 1 with one throw and
        // leaves the token on 51.
        t[0].Click(1);
        Assert.Equal((3, 3, 4), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));

        Play.Game("PlayFriend");
        t = Play.Tokens("P1");
        Play.Place(t[0], 51, 46);
        for (int i = 1; i < 4; i++) Play.Place(t[i], 53 + i, 46);
        Play.Roll(6);
        Assert.Equal((1, 1, 4), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode));
        Game_Control.gameMode = 3;
        t[0].Click(1);
        Assert.Equal((1, 1, 4, 51), (Game_Control.turn, Game_Control.throwNo, Game_Control.gameMode, t[0].cField));
    }

    [Fact]
    public void WithSeatOneOffTheOtherSeatStartsAndPlays()
    {
        // With seat one switched away from human, seat 3 starts, and its first token leaves base
        // onto field 29.
        Play.Game("PlayFriend", "setup OnRightOne");
        Assert.Equal(3, Game_Control.turn);
        Play.Roll(6);
        Play.Do("P3#1 OnMouseUp");
        Assert.Equal(29, Play.Tokens("P3")[0].cField);
    }
}
