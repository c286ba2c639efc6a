/*
 * Rolls the dice for both kinds of seat. Clicks or rollDiceFtn roll for seats whose players entry
 * is 1, and CPUDice rolls when Cpu_Control asks. A roll picks drop at once, spins the model for
 * about a second in Update, and then SetDice turns the face up. SetDice also publishes the value
 * to Game_Control.diceNo, spends one throw and decides whether the player picks a piece, throws
 * again or hands over the turn.
 */
using UnityEngine;

[System.Serializable]
public class Moving_Dice : MonoBehaviour
{
    [System.NonSerialized]
    public static int drop;
    public float counter;
    public bool count;
    public Game_Control gameScript;
    public Cpu_Control cpuScript;
    public int diceNo;
    public AudioClip diceSound;
    public bool isCpuPlaying;

    public Moving_Dice()
    {
    }
    public virtual void Start()
    {
        gameScript = GameObject.Find("game").GetComponent<Game_Control>();
        cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
    }

    public virtual void Update()
    {
        // Mirrors the roll state into PlayerPrefs every frame, whether or not a roll is running.
        PlayerPrefs.SetString("DiceCount", string.Empty + count);
        PlayerPrefs.SetInt("diceNo", drop);
        if (count)
        {
            // counter grows by 10 per second and the roll ends at 10, so the spin lasts about one
            // second of game time.
            counter += 10 * Time.deltaTime;
            transform.Rotate(1000 * Time.deltaTime, 1200 * Time.deltaTime, 1100 * Time.deltaTime);
            if (!(counter < 10))
            {
                counter = 0;
                count = false;
                gameScript.DiceSound();
                SetDice();
            }
        }
    }

    public void OnMouseUp()
    {
        if ((Game_Control.gameMode == 4) && (Game_Control.winner == 0))
        {
            if (gameScript.players[Game_Control.turn] == 1)
            {
                if (!count)
                {
                    isCpuPlaying = false;
                    // Random.Range with int arguments excludes the upper bound, giving 1 to 6.
                    drop = Random.Range(1, 7);
                    count = true;
                }
            }
        }
        PlayerPrefs.SetString("DicePtr", "firstDone");
        TutorialLudo.instance.hideDicePtr();
    }
   public void rollDiceFtn()
    {
        if ((Game_Control.gameMode == 4) && (Game_Control.winner == 0))
        {
            if (gameScript.players[Game_Control.turn] == 1)
            {
                if (!count)
                {
                    isCpuPlaying = false;
                    drop = Random.Range(1, 7);
                    count = true;
                }
            }
        }
        PlayerPrefs.SetString("DicePtr", "firstDone");
        TutorialLudo.instance.hideDicePtr();
    }


	
	public virtual void CPUDice()
	{
		// isCpuPlaying is set even if a roll is already spinning, so SetDice shows no help prompt
		// for that roll.
		isCpuPlaying = true;
		if (!count)
		{
			drop = Random.Range(1, 7);
			count = true;
		}
	}

    public virtual void SetDice()
    {
        int tx = drop;
        if (tx == 1)
            transform.eulerAngles = new Vector3(0, 135, 180);
        else
            if (tx == 2)
            transform.eulerAngles = new Vector3(90, 45, 0);
        else
            if (tx == 3)
            transform.eulerAngles = new Vector3(0, 45, -90);
        else
            if (tx == 4)
            transform.eulerAngles = new Vector3(0, 45, 90);
        else
            if (tx == 5)
            transform.eulerAngles = new Vector3(-90, 45, 0);
        else
            if (tx == 6)
        {
            transform.eulerAngles = new Vector3(0, 135, 0);
			// Only a six from a click or rollDiceFtn schedules showHelp one second later.
			if (!isCpuPlaying) 
				Invoke("showHelp", 1);
        }
        Game_Control.diceNo = drop;
        // throwNo is spent before ChangeMode, because ChangeMode relies on it to choose between
        // another throw and a change of player.
        Game_Control.throwNo--;
        ChangeMode();
    }

    public virtual void showHelp()
    {
        if (PlayerPrefs.GetString("DlgPtr") != "firstDone")
        {
            Time.timeScale = 0;
            TutorialLudo.instance.showChartrPtr();
        }
    }

    public virtual void ChangeMode()
    {
        if (CheckForMove())
        {
            // A legal move exists, so the game waits for a piece choice; clearing isSelect lets a
            // CPU seat pick after its delay.
            Game_Control.gameMode = 3;
            cpuScript.isSelect = false;
        }
        else
        {
            // Example: throwNo starts at 3, and a roll of 2 with no legal move leaves 2, so the
            // same player throws again. A third miss leaves 0, and ChangePlayer runs. A six
            // restores one throw.
            if (Game_Control.diceNo == 6)
                Game_Control.throwNo = 1;
            if (Game_Control.throwNo > 0)
            {
                cpuScript.isThrow = false;
                cpuScript.isSelect = false;
            }
            else
                gameScript.ChangePlayer();
        }

    }

    public virtual bool CheckForMove()
    {
        int pm = default(int);
        GameObject[] pieces = null;
        int p = Game_Control.turn;
        if (p == 1)
        {
            pieces = GameObject.FindGameObjectsWithTag("P1");
            pm = 1;
        }
        else
			if (p == 2)
        {
            pieces = GameObject.FindGameObjectsWithTag("P2");
            pm = 2;
        }
        else
            if (p == 3)
        {
            pieces = GameObject.FindGameObjectsWithTag("P3");
            pm = 3;
        }
        else
            if (p == 4)
        {
            pieces = GameObject.FindGameObjectsWithTag("P4");
            pm = 4;
        }
        bool move = default(bool);
        // Returns true at the first piece whose CanIMove accepts the roll for this player number,
        // and false when none does.
        foreach (GameObject piece in pieces)
        {
            move = piece.GetComponent<Token_Move>().CanIMove(drop, pm);
            if (move)
            {
                return true;
            }
        }
        return false;
    }

    // Script generated by UnityScript
    public virtual void Main()
    {
    }
}
