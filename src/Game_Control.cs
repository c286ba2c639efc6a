/*
 * Holds the match state in static fields and runs the turn cycle. That state covers the current
 * turn, the game mode, the last dice value, the remaining throws and the field array f, whose
 * entries are compared with player numbers. Awake reads the seat setup and resets the statics,
 * Start builds the pieces and opens the first throw, and Update watches f for a winner and
 * refreshes the turn markers. When Moving_Dice finds no throw left, ChangePlayer passes play on
 * and clears Cpu_Control's flags so the next throw can start. Pieces are created and wins are
 * checked only for seats 1 and 3.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Game_Control : MonoBehaviour
{
    /// <summary>
    /// Indexed by seat number 1 to 4, so it needs at least five entries. The value 1 lets the dice
    /// answer clicks, 2 hands the seat to Cpu_Control, and any other value makes ChangePlayer skip
    /// the seat.
    /// </summary>
    public int[] players;
    public GameObject p1o;
    public GameObject p3o;
    public GameObject p2o;
    public GameObject p4o;
    public Transform board;
    public GameObject pause;
    public GameObject particles;
    [System.NonSerialized]
    public static int turn;
    /// <summary>
    /// Last turn shown by the turn markers; the constructor sets it to -1 so the first Update
    /// always refreshes them.
    /// </summary>
    private int oldturn;
    [System.NonSerialized]
    public static int[] p1start = new int[5];
    [System.NonSerialized]
    public static int[] p3start = new int[5];
    /// <summary>
    /// Board fields, created with 57 entries in Awake. CheckForWinner reads indices 53 to 56 for
    /// player 1 and 25 to 28 for player 3.
    /// </summary>
    [System.NonSerialized]
    public static int[] f;
    [System.NonSerialized]
    public static int gameMode;
    public string[] p1base;
    public string[] p3base;
    public Vector3[] p3offset;
    [System.NonSerialized]
    public static int diceNo;
    [System.NonSerialized]
    public static int throwNo;
    [System.NonSerialized]
    public static UnityScript.Lang.Array moveList;
    [System.NonSerialized]
    public static GameObject selection;
    [System.NonSerialized]
    public static Vector3 startPos;
    [System.NonSerialized]
    public static int cmove;
    [HideInInspector]
    public float counter;
    public GameObject[] p1pieces;
    public GameObject[] p3pieces;
    public Moving_Dice diceScript;
    public Cpu_Control cpuScript;
    public GUISkin ludoSkin;
    [System.NonSerialized]
    public static int winner;
    public AudioClip pieceSound;
    public AudioClip diceSound;
    public AudioClip winSound;
    public Texture2D Win_Dialog;
    public Texture2D lose_Dialog;
    public Texture2D Restart;
    public Texture2D Menu;
    /// <summary>
    /// Lets the win or lose PlayerPrefs flag be written only once per scene.
    /// </summary>
    private bool Showadd;
    public bool Correct;
    public GameObject[] OtherObject;
    public GameObject allParticle;
    public GameObject maincamera;
    public GameObject Win_Dialog1;
    public GameObject lose_Dialog1;
    public GameObject[] blinkimage;
    public GameObject[] turnImage;
    public GameObject dice;
    public GameObject[] cameras;

    public Game_Control()
    {
        oldturn = -1;
        Showadd = true;
    }
    public virtual void Awake()
    {
        allParticle.SetActive(false);
        maincamera.SetActive(false);
        Win_Dialog1.SetActive(false);
        lose_Dialog1.SetActive(false);
        int i = default(int);
        for (i = 0; i < OtherObject.Length; i++)
            OtherObject[i].SetActive(true);
        // Both branches read the seats from setup's static fields and reset the statics; they
        // differ only in whether seat 3 comes from p2set or p3set. The reset matters because
        // static fields keep their values when a level is reloaded.
        setup info = null;
        if (!Main_Menu.iscomputer)
        {
            info = GameObject.Find("setup").GetComponent<setup>();
            players[1] = setup.p1set;
            players[3] = setup.p2set;
            turn = info.gTurn;
            winner = 0;
            f = new int[57];
        }
        else
        {
            info = GameObject.Find("setup").GetComponent<setup>();
            players[1] = setup.p1set;
            players[3] = setup.p3set;
            turn = info.gTurn;
            winner = 0;
            f = new int[57];
        }
    }

    public virtual void Start()
    {
        PlayerPrefs.SetString("cameraPos", "player");
        Showadd = true;
        diceScript = GameObject.Find("dice").GetComponent<Moving_Dice>();
        cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
        // isHW flips on every load, so successive games alternate between two layouts. One uses
        // the p2o and p4o prefabs, a board euler y angle of 90 and the dice at z -114; the other
        // uses y 0 and z -112.
        if (PlayerPrefs.GetString("isHW") == "true")
        {
            p1o = p2o;
            p3o = p4o;
            board.eulerAngles = new Vector3(270, 90, 0);
            dice.transform.position = new Vector3(0.3f, 9.5f, -114);
            PlayerPrefs.SetString("isHW", "false");

        }
        else
        {
            board.eulerAngles = new Vector3(270, 0, 0);
            PlayerPrefs.SetString("isHW", "true");
            dice.transform.position = new Vector3(0.3f, 9.5f, -112);
        }

        CreatePlayers();
        // CheckThrowNo looks pieces up by tag, so it has to come after CreatePlayers has
        // instantiated them.
        CheckThrowNo(turn);
        gameMode = 4;
        cpuScript.isThrow = false;
        cpuScript.isSelect = false;
        // The value "false" mutes the sound; "true" or any other value plays at full volume, and
        // anything but those two is stored back as "true".
        if (PlayerPrefs.GetString("mymusic") == "true")
            AudioListener.volume = 1;
        else
            if (PlayerPrefs.GetString("mymusic") == "false")
            AudioListener.volume = 0;
        else
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetString("mymusic", "true");
        }
        PlayerPrefs.SetString("banner", "show");
    }

    public virtual void Update()
    {
        // Once winner is non-zero the check stops, so the win sound and particles are produced
        // once.
        if (winner == 0)
            CheckForWinner();
        if (turn != oldturn)
        {
            // Only turns 1 and 3 move the markers; any other turn leaves oldturn unchanged, so the
            // comparison repeats every frame.
            if (turn == 1)
            {
                blinkimage[0].SetActive(true);
                blinkimage[1].SetActive(false);
                turnImage[0].SetActive(true);
                turnImage[1].SetActive(false);
                oldturn = turn;


            }
            else
            {
                if (turn == 3)
                {
                    blinkimage[0].SetActive(false);
                    blinkimage[1].SetActive(true);
                    turnImage[0].SetActive(false);
                    turnImage[1].SetActive(true);
                    oldturn = turn;
                }
            }
        }
    }

    public virtual void CreatePlayers()
    {
        int i = default(int);
        if ((players[1] == 1) || (players[1] == 2))
        {
            p1pieces = new GameObject[4];
            // Base names are read from p1base[1] to p1base[4], so index 0 is unused; the pieces
            // fill slots 0 to 3 and each gets its 1-based base number.
            for (i = 1; i <= 4; i++)
            {
                Vector3 pos = GameObject.Find(p1base[i]).transform.position;
                GameObject go = (GameObject)Instantiate(p1o, pos, Quaternion.Euler(270, 0, 0));
                p1start[i] = 1;
                p1pieces[i - 1] = go;
                go.GetComponent<Token_Move>().baseField = i;
            }
        }
        if ((players[3] == 1) || (players[3] == 2))
        {
            p3pieces = new GameObject[4];
            for (i = 1; i <= 4; i++)
            {
                Vector3 pos = GameObject.Find(p3base[i]).transform.position;
                GameObject go = (GameObject)Instantiate(p3o, pos, Quaternion.Euler(270, 0, 0));
                p3start[i] = 1;
                p3pieces[i - 1] = go;
                go.GetComponent<Token_Move>().baseField = i;
            }
        }
    
    }

    public virtual void ChangeMode()
    {
        // A six keeps the same player with exactly one more throw, and any other value passes play
        // on. Either way the CPU flags are cleared so a CPU seat can throw.
        if (diceNo == 6)
        {
            gameMode = 4;
            cpuScript.isThrow = false;
            cpuScript.isSelect = false;
            throwNo = 1;
        }
        else
        {
            ChangePlayer();
            gameMode = 4;
            cpuScript.isThrow = false;
            cpuScript.isSelect = false;
        }
    }

    public virtual void ChangePlayer()
    {
        int next = default(int);
        // Tries the next four seats in order, wrapping past 4. From turn 3 with seat 4 empty, 4 is
        // skipped and 5 - 4 = 1 is chosen. When no other seat is filled, i = 4 lands back on the
        // current seat, and when no seat is filled at all, turn stays unchanged.
        for (int i = 1; i < 5; i++)
        {
            next = turn;
            next += i;
            if (next > 4)
                next -= 4;
            if ((players[next] == 1) || (players[next] == 2))
            {
                turn = next;
                CheckThrowNo(next);
                break;
            }
        }

        gameMode = 4;

        cpuScript.isThrow = false;
        cpuScript.isSelect = false;

    }

    public virtual void CheckThrowNo(int player)
    {
        int pm1 = default(int);
        string p = null;
        if (player == 1)
            p = "P1";
        else
            if (player == 3)
            p = "P3";
        GameObject[] pieces = GameObject.FindGameObjectsWithTag(p);
        foreach (GameObject instance in pieces)
        {
            int mode = instance.GetComponent<Token_Move>().pMode;
            if (mode == 1)
                pm1 += 1;
        }

        // A player with no piece in pMode 1 gets three throws, otherwise one.
        if (pm1 == 0)
            throwNo = 3;
        else
            throwNo = 1;
    }

    public virtual void MainMenu()
    {
        PlayerPrefs.SetString("admobIntrl", "show");
        // Loads scene index 1, then removes this object and the setup object.
        Application.LoadLevel(1);
        Object.Destroy(gameObject);
        // The setup object stays through the game, so that RestartButton finds the seats again.
        Object.Destroy(GameObject.Find("setup"));
    }

    public virtual void RestartButton()
    {
        // Reloading runs Awake and Start again, which reset the static state and rebuild the
        // pieces.
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void OnGUI()
    {
        GUI.skin = ludoSkin;
        // Runs on every GUI event once there is a winner: 1 shows the win dialog and 3 the lose
        // dialog. It switches to maincamera and hides five entries of cameras, so that array needs
        // at least five.
        if (winner == 1)
        {
            allParticle.SetActive(true);
            maincamera.SetActive(true);
            Win_Dialog1.SetActive(true);
            lose_Dialog1.SetActive(false);
            cameras[0].SetActive(false);
            cameras[1].SetActive(false);
            cameras[2].SetActive(false);
            cameras[3].SetActive(false);
            cameras[4].SetActive(false);
          
            for (int i = 0; i < OtherObject.Length; i++)
                OtherObject[i].SetActive(false);
            pause.SetActive(false);
        }
        else
            if (winner == 3)
        {
            allParticle.SetActive(true);
            maincamera.SetActive(true);
            Win_Dialog1.SetActive(false);
            lose_Dialog1.SetActive(true);
            cameras[0].SetActive(false);
            cameras[1].SetActive(false);
            cameras[2].SetActive(false);
            cameras[3].SetActive(false);
            cameras[4].SetActive(false);
      
            for (int i = 0; i < OtherObject.Length; i++)
                OtherObject[i].SetActive(false);
        }
    }

    public virtual void CheckForWinner()
    {
        int w1 = default(int);
        int w3 = default(int);
        int start = default(int);
        int place = default(int);
        // All four of player 1's end fields must hold 1; player 3 is checked only when player 1
        // has not won.
        start = 53;
        for (int i = 0; i < 4; i++)
        {
            place = start + i;
            if (f[place] == 1)
                w1 += 1;
        }

        if (w1 == 4)
        {
            if (Showadd == true)
            {
                PlayerPrefs.SetString("compAds", "show");

                Showadd = false;
            }
            winner = 1;
            audio.PlayOneShot(winSound);
            Instantiate(particles, new Vector3(1.56f, 8.50f, -112.49f), Quaternion.identity);
        }
        else
        {
            start = 25;
            for (int i = 0; i < 4; i++)
            {
                place = start + i;
                if (f[place] == 3)
                    w3 += 1;
            }
            if (w3 == 4)
            {
                if (Showadd == true)
                {
                    PlayerPrefs.SetString("failAds", "show");
                    Showadd = false;
                }
                winner = 3;
                audio.PlayOneShot(winSound);
                Instantiate(particles, new Vector3(1.56f, 8.50f, -112.49f), Quaternion.identity);
            }
        }
    }

    public virtual void MoveSound()
    {
        audio.PlayOneShot(pieceSound);

    }

    public virtual void DiceSound()
    {
        audio.PlayOneShot(diceSound);

    }

    // Script generated by UnityScript
    public virtual void Main()
    {
    }
}
