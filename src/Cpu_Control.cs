/*
 * Plays every seat whose entry in Game_Control.players is 2. While the game waits for a throw
 * (gameMode 4) it rolls after throwDelay seconds, and while it waits for a choice (gameMode 3) it
 * scores the side's pieces after selectDelay seconds and clicks the best one. The isThrow and
 * isSelect flags block a repeat action until Game_Control or Moving_Dice clear them for the next
 * throw. It also rewrites the camera PlayerPrefs keys when play passes between such seats and the
 * others.
 */
using UnityEngine;

[System.Serializable]
public class Cpu_Control : MonoBehaviour
{
    public Game_Control gameScript;
    public Moving_Dice diceScript;
    /// <summary>
    /// Seconds accumulated toward the next delayed action; one field times both the throw wait and
    /// the selection wait, and it returns to 0 whenever either fires.
    /// </summary>
    public float counter;
    public float throwDelay;
    public float selectDelay;
    public bool isThrow;
    public bool isSelect;
    /// <summary>
    /// Weights used by GetPieceScore: newPiece for bringing a piece out on a six, canEat and
    /// inHouse as bonuses, and roadValue multiplied by the piece's road value.
    /// </summary>
    public int newPiece;
    public int canEat;
    public int inHouse;
    public int roadValue;
    /// <summary>
    /// True means the next CPU throw moves the camera to the opponent view; Update clears it after
    /// switching and sets it again once a throw turn belongs to a seat not played here.
    /// </summary>
    public bool isCpu;

    public Cpu_Control()
    {
    }
    public virtual void Start()
    {
        if (!Main_Menu.iscomputer)
            isCpu = true;
        gameScript = GameObject.Find("game").GetComponent<Game_Control>();
        diceScript = GameObject.Find("dice").GetComponent<Moving_Dice>();
    }

    public virtual void Update()
    {
        if ((Game_Control.gameMode == 4) && (Game_Control.winner == 0))
        {
            if (gameScript.players[Game_Control.turn] == 2)
            {
                // isThrow stays true until another script resets it, so this branch, which runs
                // every frame, rolls only once per throw.
                if (!isThrow)
                {
                    if (counter < throwDelay)
                    {
                        counter += Time.deltaTime;
                    }
                    else
                    {
                        counter = 0;
                        diceScript.CPUDice();
                        isThrow = true;
                        if (isCpu)
                        {
                            PlayerPrefs.SetString("cameraPos", "Opponent");
                            PlayerPrefs.SetString("changeCam", "true");
                            isCpu = false;
                        }
                    }
                }
            }
            else if (!isCpu)
            {
                PlayerPrefs.SetString("cameraPos", "player");
                PlayerPrefs.SetString("changeCam", "true");
                isCpu = true;
            }
        }

        if ((Game_Control.gameMode == 3) && (gameScript.players[Game_Control.turn] == 2))
        {
            if (!isSelect)
            {
                if (counter < selectDelay)
                {
                    counter += Time.deltaTime;
                }
                else
                {
                    counter = 0;
                    SelectPiece();
                    isSelect = true;
                }
            }
        }
    }

    public virtual void SelectPiece()
    {
        int[] scores = new int[4];
        int score = default(int);
        // bestScore starts at 0 and the comparison is strict, so ties keep the lower index, and
        // when every score is 0 piece 0 is clicked.
        int bestScore = default(int);
        int bestPiece = default(int);
        // Only turns 1 and 3 are handled; any other turn scores and clicks nothing.
        int player = Game_Control.turn;
        if (player == 1)
        {
            if (gameScript.players[1] == 2)
            {

                for (var i = 0; i < 4; i++)
                    scores[i] = GetPieceScore(gameScript.p1pieces[i]);
                for (int i = 0; i < 4; i++)
                {

                    score = scores[i];
                    if (score > bestScore)
                    {
                        bestScore = score;
                        bestPiece = i;
                    }

                }
                isSelect = true;
                gameScript.p1pieces[bestPiece].GetComponent<Token_Move>().Click(1);
            }
        }
        else
            if (player == 3)
        {
            if (gameScript.players[3] == 2)
            {
                for (var i = 0; i < 4; i++)
                    scores[i] = GetPieceScore(gameScript.p3pieces[i]);
                for (int i = 0; i < 4; i++)
                {
                    score = scores[i];
                    if (score > bestScore)
                    {
                        bestScore = score;
                        bestPiece = i;
                    }

                }
                isSelect = true;
                gameScript.p3pieces[bestPiece].GetComponent<Token_Move>().Click(3);
            }
        }
        }

    public virtual int GetPieceScore(GameObject piece)
    {
        int score = default(int);
        int mode = default(int);
        bool move = default(bool);
        bool eat = default(bool);
        int road = default(int);
        bool home = default(bool);
        int field = default(int);
        Token_Move token = piece.GetComponent<Token_Move>();
        mode = token.pMode;
        // Pieces in pMode 2 score 0; mode 0 scores only on a six, and then only when the f entry
        // at the piece's sField differs from the current turn number.
        if (mode != 2)
        {
            if ((mode == 0) && (Game_Control.diceNo == 6))
            {
                field = token.sField;
                if (Game_Control.f[field] != Game_Control.turn)
                {
                    score += newPiece;
                }
                else
                {
                    return 0;
                }
            }

            else
                if ((mode == 0) && (Game_Control.diceNo != 6))
            {
                return 0;
            }
            if (mode == 1)
            {
                move = token.CanCPUMove();
                if (move)
                {
                    // Example: a movable piece with canEat 50 that can eat, is not in the house,
                    // has road 10 and roadValue 2 scores 100 + 50 + 20 = 170.
                    score += 100;
                    eat = token.CanCPUEat();
                    if (eat)
                        score += canEat;



                    home = token.IsCPUHouse();
                    if (home)
                        score += inHouse;

                    road = token.road;
                    score += road * roadValue;
                }
                else
                {
                    return 0;
                }
            }
            // Reached with newPiece for mode 0 on a six, with the full sum for a movable mode-1
            // piece, and with 0 for any other mode value.
            return score;
        }
        return 0;
    }

    // Script generated by UnityScript
    public virtual void Main()
    {
    }
}
