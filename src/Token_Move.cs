/*
 * Moves one board token through a turn of a race board game. A click, or the CPU through the
 * CanCPU and IsCPUHouse helpers, checks the dice value. CreateMoveList then records the fields the
 * token passes, and MakeMoveList turns them into world waypoints and sets moving. While moving is
 * set, Update starts MovePiece every frame until ChangeMode hands the turn on. Board occupancy is
 * the shared static Game_Control.f, indexed by field number and holding a player number or 0, and
 * turn, dice value, throw count and gameMode are static there too.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Token_Move : MonoBehaviour
{
    /// <summary>
    /// Steps travelled on the shared track; Click adds diceNo to it on each outer move and EatPiece
    /// resets it to 0, and once it reaches roadLimit, Update sets nearHome.
    /// </summary>
    public int road;

    public int roadLimit;

    public int roadEnd;

    /// <summary>
    /// Highest field number reachable in the home lane; any home-lane target above it is refused.
    /// </summary>
    public int fieldLimit;

    /// <summary>
    /// When true, targets are found by plain addition to cField instead of the wrapping walk in
    /// GetTargetField.
    /// </summary>
    public bool nearHome;

    /// <summary>
    /// Fields on which a standing token sits down, also checked by IsCPUHouse, which reads exactly
    /// the first four entries.
    /// </summary>
    public int[] homeFields;

    /// <summary>
    /// Fields matched by CheckField; landing on one shifts that step and every later step of the
    /// same move by 4.
    /// </summary>
    public int[] skipFields;

    /// <summary>
    /// Field where the token enters the board on a 6.
    /// </summary>
    public int sField;

    /// <summary>
    /// Current field and index into Game_Control.f; 0 after a capture.
    /// </summary>
    public int cField;

    /// <summary>
    /// Index into the player's base name list, used by EatPiece to put the token back.
    /// </summary>
    public int baseField;

    /// <summary>
    /// 0 in base, 1 on the board, 2 once Update finds no free field left ahead in the home lane.
    /// </summary>
    public int pMode;

    public AnimationCurve moveCurve;

    public bool moving;

    /// <summary>
    /// Lerp progress toward the current waypoint, from 0 to 1, raised by 1.5 per second, so each
    /// waypoint takes about two thirds of a second.
    /// </summary>
    public float counter;

    public Vector3 startPos;

    /// <summary>
    /// World positions of the waypoints, stored boxed and cast back to Vector3 in MovePiece.
    /// </summary>
    public Array moveList;

    public int cmove;

    public Game_Control gameScript;

    public Cpu_Control cpuScript;

    /// <summary>
    /// Player number and field of a token to capture; both are 0 when there is none.
    /// </summary>
    public int toEatP;

    public int toEatF;

    /// <summary>
    /// Field numbers passed by the current move, one per dice pip.
    /// </summary>
    public Array FL;

    public int too;

    public GameObject particle;

    public GameObject particle_second;

    public GameObject CartoonBoy;

    public Animator AnimContr;

    public GameObject RotateBoy;

    public bool Changdir;

    public float timeGap;

    /// <summary>
    /// Reference position for choosing the facing in MovePiece; Update resamples it at most once
    /// per half second, and only after MovePiece cleared Changdir.
    /// </summary>
    public Vector3 FirstPos;

    public Vector3 C_T_Rot;

    public bool RotBool;

    /// <summary>
    /// True until the token leaves base on a 6; while set, Update does not switch to the standing
    /// animations.
    /// </summary>
    public bool inHome;

    /// <summary>
    /// Lets Update set the animator only once per change between walking and standing.
    /// </summary>
    private bool onceCheck;

    /// <summary>
    /// True while the attack animation plays; MovePiece then exits at once and Update skips the
    /// idle switch.
    /// </summary>
    private bool isAttackPlaying;

    public Token_Move()
    {
        this.cmove = 0;
    }

    /// <summary>
    /// Caches the controller scripts by object name, so the scene needs objects named "game" and
    /// "CPU" carrying those components.
    /// </summary>
    public virtual void Start()
    {
        this.inHome = true;

        this.isAttackPlaying = false;

        this.onceCheck = false;

        this.CartoonBoy.SetActive(true);

        this.FirstPos = this.transform.position;

        this.gameScript = GameObject.Find("game").GetComponent<Game_Control>();

        this.cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();

        this.Changdir = false;

        this.timeGap = UnityEngine.Time.time;
    }

    public virtual void Update()
    {
        // In the home lane, count the empty fields between cField and fieldLimit; with none left,
        // pMode 2 takes the token out of play. For example, cField equal to fieldLimit gives
        // remaining 0, so freeFields stays 0.
        if (this.nearHome && this.pMode == 1)
        {
            int remaining = this.fieldLimit - this.cField;

            int freeFields = 0;

            if (remaining > 0)
            {
                for (int i = 1;
                        i <= remaining; i++)
                {
                    if (Game_Control.f[this.cField + i] == 0)
                    {
                        freeFields++;
                    }
                }
            }

            if (freeFields == 0)
            {
                this.pMode = 2;
            }
        }

        if (this.road >= this.roadLimit)
        {
            this.nearHome = true;
        }

        if (this.moving)
        {
            if (!this.RotBool)
            {
                this.CartoonBoy.SetActive(true);

                this.RotBool = true;
            }

            // A new MovePiece is started every frame; each run advances counter by one frame's
            // share, so the coroutine acts as a per-frame step.
            this.StartCoroutine_Auto(this.MovePiece(this.toEatP, this.toEatF));

            // onceCheck true means the standing animation was last set, so switch to walking once.
            if (this.onceCheck)
            {
                this.AnimContr.SetBool("idleAnim", false);

                this.AnimContr.SetBool("sitAnim", false);

                this.AnimContr.SetBool("walkAnim", true);

                this.onceCheck = false;
            }

            // Resample FirstPos every 0.5 s, so facing compares against a recent position instead
            // of where the walk began.
            if (!this.Changdir && !(UnityEngine.Time.time <= this.timeGap + 0.5f))
            {
                this.Changdir = true;

                this.timeGap = UnityEngine.Time.time;

                this.FirstPos = this.transform.position;
            }
        }
        else if (!this.onceCheck && !this.isAttackPlaying && !this.inHome)
        {
            // Runs once after stopping, not during an attack and not while in base; a token
            // standing on a home field sits instead of idling.
            this.AnimContr.SetBool("sitAnim", false);

            this.AnimContr.SetBool("idleAnim", true);

            this.AnimContr.SetBool("walkAnim", false);

            for (int j = 0; j < this.homeFields.Length; j++)
            {
                if (this.cField == this.homeFields[j])
                {
                    this.AnimContr.SetBool("idleAnim", false);

                    this.AnimContr.SetBool("walkAnim", false);

                    this.AnimContr.SetBool("sitAnim", true);
                }
            }

            this.onceCheck = true;
        }
    }

    /// <summary>
    /// Human input counts only in gameMode 3 with no winner, and only for a token whose tag matches
    /// the player on turn when that player's players entry is 1.
    /// </summary>
    public virtual void OnMouseUp()
    {
        if (Game_Control.gameMode == 3)
        {
            if (Game_Control.winner == 0)
            {
                string tag = this.gameObject.tag;

                if (tag == "P1")
                {
                    if (Game_Control.turn == 1 && this.gameScript.players[1] == 1)
                    {
                        this.Click(Game_Control.turn);
                    }
                }
                else if (tag == "P2")
                {
                    if (Game_Control.turn == 2 && this.gameScript.players[2] == 1)
                    {
                        this.Click(Game_Control.turn);
                    }
                }
                else if (tag == "P3")
                {
                    if (Game_Control.turn == 3 && this.gameScript.players[3] == 1)
                    {
                        this.Click(Game_Control.turn);
                    }
                }
                else
                {
                    if (tag == "P4" && Game_Control.turn == 4 && this.gameScript.players[4] == 1)
                    {
                        this.Click(Game_Control.turn);
                    }
                }
            }
        }
    }

    public virtual void Click(int p)
    {
        int target;

        // On the board outside the home lane, use the wrapping walk; move only if the target is
        // not already held by the same player.
        if (this.pMode == 1)
        {
            if (!this.nearHome)
            {
                target = this.GetTargetField(this.cField, Game_Control.diceNo);

                if (Game_Control.f[target] != p)
                {
                    this.CreateMoveList();

                    this.MakeMoveList();

                    // road grows by the dice value, not by the fields walked, so skipped fields
                    // don't count toward roadLimit.
                    this.road = this.road + Game_Control.diceNo;
                }
            }
            else
            {
                // Home-lane fields are numbered straight on with no wrap.
                target = this.cField + Game_Control.diceNo;

                // On an overshoot, if any of this player's tokens can still move, return and wait
                // for another choice. Otherwise a 6 grants a new throw and any other value passes
                // the turn.
                if (target > this.fieldLimit)
                {
                    if (Game_Control.diceNo == 6)
                    {
                        if (this.CheckForMove())
                        {
                            return;
                        }

                        this.moving = false;

                        GameObject.FindGameObjectWithTag("MeraCamera").GetComponent<Camera_center>().target = null;

                        Game_Control.gameMode = 4;

                        this.cpuScript.isThrow = false;

                        this.cpuScript.isSelect = false;

                        Game_Control.throwNo = 1;
                    }
                    else
                    {
                        if (this.CheckForMove())
                        {
                            return;
                        }

                        this.ChangePlayer();
                    }
                }
                else
                {
                    if (Game_Control.f[target] != p)
                    {
                        this.CreateMoveList();

                        this.MakeMoveList();
                    }
                }
            }
        }

        Vector3 position = default(Vector3);

        // Leaving base needs a 6 and a start field not held by the same player. This check runs
        // after the board move, so a token placed now is not moved again in the same click.
        if (Game_Control.diceNo == 6 && this.pMode == 0)
        {
            this.inHome = false;

            if (Game_Control.f[this.sField] != Game_Control.turn)
            {
                // Each player's start tile is found by its field tag, and the tags are 14 apart on
                // the 56-field loop.
                switch (Game_Control.turn)
                {
                    case 1:

                        position = GameObject.FindWithTag("1").transform.position;

                        UnityEngine.Object.Instantiate(this.particle_second, position, this.particle.transform.rotation);

                        this.AnimContr.SetBool("idleAnim", true);

                        break;

                    case 2:

                        position = GameObject.FindWithTag("15").transform.position;

                        UnityEngine.Object.Instantiate(this.particle_second, position, this.particle.transform.rotation);

                        break;

                    case 3:

                        position = GameObject.FindWithTag("29").transform.position;

                        UnityEngine.Object.Instantiate(this.particle_second, position, this.particle.transform.rotation);

                        this.AnimContr.SetBool("idleAnim", true);

                        break;

                    case 4:

                        position = GameObject.FindWithTag("43").transform.position;

                        UnityEngine.Object.Instantiate(this.particle_second, position, this.particle.transform.rotation);

                        break;
                }

                this.transform.position = position;

                this.pMode = 1;

                this.cField = this.sField;

                // An opponent on the start field is captured at once.
                if (Game_Control.f[this.sField] != 0 && Game_Control.f[this.sField] != Game_Control.turn)
                {
                    this.toEatP = Game_Control.f[this.sField];

                    this.toEatF = this.sField;

                    this.StartCoroutine_Auto(this.EatPiece(this.toEatP, this.toEatF));
                }

                // The start field is claimed, and ChangePlayMode gives the same player another
                // throw, since entry always needs a 6.
                Game_Control.f[this.sField] = Game_Control.turn;

                this.ChangePlayMode();
            }
        }
    }

    /// <summary>
    /// Walks from start by steps. When a step lands on a skip field, that step and every later
    /// one jump 4 fields further, so the side entry is never stepped on. The result wraps above 56.
    /// Example: start = 54, steps = 4 with no skips gives 58, which wraps to 2.
    /// </summary>
    public virtual int GetTargetField(int start, int steps)
    {
        int field = 0;

        bool passedSkip = false;

        for (int i = 1; i <= steps; i++)
        {
            field = start + i;

            if (this.CheckField(field))
            {
                field = field + 4;

                passedSkip = true;
            }
            else
            {
                if (passedSkip)
                {
                    field = field + 4;
                }
            }

            if (field > 56)
            {
                field = field - 56;
            }
        }

        return field;
    }

    /// <summary>
    /// Clears the CPU's throw and select flags and returns to gameMode 4 with one throw, so the
    /// player on turn throws again.
    /// </summary>
    public virtual void ChangePlayMode()
    {
        this.cpuScript.isThrow = false;

        this.cpuScript.isSelect = false;

        Game_Control.gameMode = 4;

        Game_Control.throwNo = 1;
    }

    /// <summary>
    /// Needs CreateMoveList first, since it reads FL and needs at least one entry. Fields held by
    /// anyone are left out so the token passes over them. If the last field holds an opponent, it
    /// is added back as the final waypoint and marked for capture. For example, with FL = [5,6,7]
    /// and field 6 occupied, waypoints go to 5 and 7.
    /// </summary>
    public virtual void MakeMoveList()
    {
        this.moveList = new Array();

        int i;

        for (i = 0; i < this.FL.length; i++)
        {
            if (Game_Control.f[RuntimeServices.UnboxInt32(this.FL[i])] == 0)
            {
                Vector3 position = GameObject.FindWithTag(this.FL[i].ToString()).transform.position;

                this.moveList.Add(position);
            }
        }

        int lastField = RuntimeServices.UnboxInt32(this.FL[this.FL.length - 1]);

        if (Game_Control.f[lastField] != 0 && Game_Control.f[lastField] != Game_Control.turn)
        {
            this.toEatP = Game_Control.f[lastField];

            this.toEatF = lastField;

            Vector3 position = GameObject.FindWithTag(lastField.ToString()).transform.position;

            this.moveList.Add(position);
        }

        this.startPos = this.transform.position;

        // Occupancy changes before the animation, so other checks already see the new position;
        // gameMode 2 holds input while the token walks.
        Game_Control.f[this.cField] = 0;

        Game_Control.f[lastField] = Game_Control.turn;

        this.cField = lastField;

        Game_Control.gameMode = 2;

        this.moving = true;
    }

    /// <summary>
    /// Uses the same walk as GetTargetField but records every step, so the last entry matches
    /// GetTargetField(cField, diceNo).
    /// </summary>
    public virtual void CreateMoveList()
    {
        bool passedSkip = false;

        this.FL = new Array();

        for (int i = 1; i <= Game_Control.diceNo; i++)
        {
            int field = this.cField + i;

            if (this.CheckField(field))
            {
                field = field + 4;

                passedSkip = true;
            }
            else
            {
                if (passedSkip)
                {
                    field = field + 4;
                }
            }

            if (field > 56)
            {
                field = field - 56;
            }

            this.FL.Add(field);
        }
    }

    /// <summary>
    /// Linear scan: true when a is one of skipFields.
    /// </summary>
    public virtual bool CheckField(int a)
    {
        int i;

        for (i = 0; i < this.skipFields.Length; i++)
        {
            if (a == this.skipFields[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Tells CheckForMove whether this token could use the roll. In base, only a 6 with the
    /// player's start free counts. Outside the home lane, the target comes from GetTargetField with
    /// Game_Control.diceNo. In the home lane it is cField + dc, refused past fieldLimit. pMode 2
    /// always gives false.
    /// </summary>
    public virtual bool CanIMove(int dc, int p)
    {
        int target;

        if (this.pMode == 0)
        {
            if (dc == 6)
            {
                if (Game_Control.f[this.sField] != p)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        if (this.pMode == 1)
        {
            target = this.cField + dc;

            if (!this.nearHome)
            {
                int field = this.GetTargetField(this.cField, Game_Control.diceNo);

                return Game_Control.f[field] != p;
            }

            if (target <= this.fieldLimit)
            {
                return Game_Control.f[target] != p;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// One frame of motion. While counter is below 1, it lerps from startPos to the current
    /// waypoint at fixed height 7.3 and turns the token toward the axis on which it has moved more
    /// than 1 unit from FirstPos. P3 tokens use a yaw 180 degrees off the others. At 1 it plays the
    /// move sound and steps to the next waypoint, or ends the move.
    /// </summary>
    public virtual IEnumerator MovePiece(int ep, int ef)
    {
        if (this.isAttackPlaying)
        {
            yield break;
        }

        float tempy;

        Vector3 tempVec;

        if (this.counter < 1f)
        {
            this.counter = this.counter + 1.5f * UnityEngine.Time.deltaTime;

            tempy = this.moveCurve.Evaluate(this.counter);

            tempVec = Vector3.Lerp(this.startPos, (Vector3)this.moveList[this.cmove], this.counter);

            tempVec.y = 7.3f;

            this.transform.position = tempVec;

            if (this.transform.position.x > this.FirstPos.x + 1)
            {
                if (this.gameObject.tag == "P3")
                {
                    this.transform.rotation = Quaternion.Euler(270, 90, 0);
                }
                else
                {
                    this.transform.rotation = Quaternion.Euler(270, 270, 0);
                }

                this.Changdir = false;
            }
            else
            {
                if (this.transform.position.x < this.FirstPos.x - 1f)
                {
                    if (this.gameObject.tag == "P3")
                    {
                        this.transform.rotation = Quaternion.Euler(270, -90, 0);
                    }
                    else
                    {
                        this.transform.rotation = Quaternion.Euler(270, 90, 0);
                    }

                    this.Changdir = false;
                }
                else
                {
                    if (this.transform.position.z < this.FirstPos.z - 1f)
                    {
                        if (this.gameObject.tag == "P3")
                        {
                            this.transform.rotation = Quaternion.Euler(270, 180, 0);
                        }
                        else
                        {
                            this.transform.rotation = Quaternion.Euler(270, 0, 0);
                        }

                        this.Changdir = false;
                    }
                    else
                    {
                        if (this.transform.position.z > this.FirstPos.z + 1f)
                        {
                            if (this.gameObject.tag == "P3")
                            {
                                this.transform.rotation = Quaternion.Euler(270, 0, 0);
                            }
                            else
                            {
                                this.transform.rotation = Quaternion.Euler(270, 180, 0);
                            }

                            this.Changdir = false;
                        }
                    }
                }
            }

            print("Moving 1");

            // With a single waypoint, the attack starts on the first frame. After the 0.3 s wait,
            // EatPiece runs while isAttackPlaying makes the per-frame runs exit early.
            if (this.toEatP > 0 || this.toEatF > 0)
            {
                if (this.cmove == 0 && this.moveList.length == 1 && !this.isAttackPlaying)
                {
                    this.startPos = this.transform.position;

                    this.AnimContr.SetBool("hitOtherAnim", true);

                    this.AnimContr.SetBool("walkAnim", false);

                    this.isAttackPlaying = true;

                    yield return new WaitForSeconds(0.3f);

                    this.StartCoroutine_Auto(this.EatPiece(ep, ef));
                }
            }
        }
        else
        {
            this.counter = 0;

            this.gameScript.MoveSound();

            if (this.toEatP > 0 || this.toEatF > 0)
            {
                // With several waypoints, the attack starts on reaching the second-to-last one.
                // For example, with 3 waypoints it fires when cmove 1 completes, before the final
                // step onto the victim.
                if (this.cmove == this.moveList.length - 2 && !this.isAttackPlaying)
                {
                    this.startPos = this.transform.position;

                    this.AnimContr.SetBool("hitOtherAnim", true);

                    this.AnimContr.SetBool("walkAnim", false);

                    this.isAttackPlaying = true;

                    yield return new WaitForSeconds(0.3f);

                    this.StartCoroutine_Auto(this.EatPiece(ep, ef));
                }
            }

            // For example, with 3 waypoints cmove goes 0, 1, 2, and finishing waypoint 2 calls
            // ChangeMode.
            if (this.cmove < this.moveList.length - 1)
            {
                this.cmove++;

                this.startPos = this.transform.position;

                print("Moving 2");
            }
            else
            {
                print("Moving 3");

                // The next walk starts again at waypoint 0.
                this.cmove = 0;

                this.ChangeMode();
            }
        }
    }

    /// <summary>
    /// Finds the token of player standing on field, plays its hit and death animations, and
    /// then puts it back in its base with its progress cleared. Base positions are taken only from
    /// p1base and p3base.
    /// </summary>
    public virtual IEnumerator EatPiece(int player, int field)
    {
        string tag = null;
        switch (player)
        {
            case 1:

                tag = "P1";

                break;

            case 2:

                tag = "P2";

                break;

            case 3:

                tag = "P3";

                break;

            case 4:

                tag = "P4";

                break;
        }

        GameObject[] tokens = GameObject.FindGameObjectsWithTag(tag);

        // Only the first token of that player found on the field is captured; yield break ends the
        // search.
        for (int i = 0; i < tokens.Length; i++)
        {
            if (tokens[i].GetComponent<Token_Move>().cField == field)
            {
                tokens[i].transform.GetChild(0).GetComponent<Animator>().SetBool("getHitAnim", true);

                tokens[i].transform.GetChild(0).GetComponent<Animator>().SetBool("idleAnim", false);

                // The waits let the hit and death animations play before the token is moved.
                yield return new WaitForSeconds(0.767f);

                tokens[i].transform.GetChild(0).GetComponent<Animator>().SetBool("getHitAnim", false);

                tokens[i].transform.GetChild(0).GetComponent<Animator>().SetBool("deathAnim", true);

                yield return new WaitForSeconds(0.8f);

                tokens[i].transform.GetChild(0).GetComponent<Animator>().SetBool("sitAnim", true);

                // Only the token's own state is reset; Game_Control.f for the field already names
                // the attacker.
                tokens[i].GetComponent<Token_Move>().cField = 0;

                tokens[i].GetComponent<Token_Move>().road = 0;

                tokens[i].GetComponent<Token_Move>().nearHome = false;

                tokens[i].GetComponent<Token_Move>().pMode = 0;

                int baseIndex = tokens[i].GetComponent<Token_Move>().baseField;

                string baseName = null;

                if (player == 1)
                {
                    baseName = this.gameScript.p1base[baseIndex];
                }
                else
                {
                    if (player == 3)
                    {
                        baseName = this.gameScript.p3base[baseIndex];
                    }
                }

                // Releases the attacker so MovePiece resumes walking.
                this.isAttackPlaying = false;

                this.AnimContr.SetBool("hitOtherAnim", false);

                this.AnimContr.SetBool("walkAnim", true);

                tokens[i].transform.position = GameObject.Find(baseName).transform.position;

                // Clearing the markers stops later frames of MovePiece from starting another
                // capture.
                this.toEatP = 0;

                this.toEatF = 0;

                yield break;
            }
        }
    }

    /// <summary>
    /// Ends a move: a 6 gives the same player another throw, and any other value passes the turn.
    /// </summary>
    public virtual void ChangeMode()
    {
        this.moving = false;

        if (Game_Control.diceNo == 6)
        {
            Game_Control.throwNo = 1;

            Game_Control.gameMode = 4;

            this.cpuScript.isThrow = false;

            this.cpuScript.isSelect = false;
        }
        else
        {
            this.ChangePlayer();
        }
    }

    /// <summary>
    /// Checks up to four seats after turn, wrapping 4 to 1, and takes the first whose players value
    /// is 1 or 2. For example, turn 3 with players[4] = 0 and players[1] = 1 gives turn 1. The
    /// fourth check is the current player itself.
    /// </summary>
    public virtual void ChangePlayer()
    {
        int next;

        for (int i = 1; i < 5; i++)
        {
            next = Game_Control.turn;

            next = next + i;

            if (next > 4)
            {
                next = next - 4;
            }

            if (this.gameScript.players[next] == 1 || this.gameScript.players[next] == 2)
            {
                Game_Control.turn = next;

                this.CheckThrowNo(next);

                break;
            }
        }

        Game_Control.gameMode = 4;

        this.cpuScript.isThrow = false;

        this.cpuScript.isSelect = false;
    }

    /// <summary>
    /// A player with no token in pMode 1 gets three throws to roll a 6; otherwise one. Tokens in
    /// pMode 2 don't count.
    /// </summary>
    public virtual void CheckThrowNo(int player)
    {
        int activeCount = 0;

        string name = null;

        switch (player)
        {
            case 1:

                name = "P1";

                break;

            case 2:

                name = "P2";

                break;

            case 3:

                name = "P3";

                break;

            case 4:

                name = "P4";

                break;
        }

        GameObject[] tokens = GameObject.FindGameObjectsWithTag(name);

        for (int i = 0; i < tokens.Length; i++)
        {
            int mode = tokens[i].GetComponent<Token_Move>().pMode;

            if (mode == 1)
            {
                activeCount++;
            }
        }

        if (activeCount == 0)
        {
            Game_Control.throwNo = 3;
        }
        else
        {
            Game_Control.throwNo = 1;
        }
    }

    /// <summary>
    /// True when any token of the player on turn can use the current dice value.
    /// </summary>
    public virtual bool CheckForMove()
    {
        int pno = 0;

        GameObject[] tokens = null;

        switch (Game_Control.turn)
        {
            case 1:

                tokens = GameObject.FindGameObjectsWithTag("P1");

                pno = 1;

                break;

            case 2:

                tokens = GameObject.FindGameObjectsWithTag("P2");

                pno = 2;

                break;

            case 3:

                tokens = GameObject.FindGameObjectsWithTag("P3");

                pno = 3;

                break;

            case 4:

                tokens = GameObject.FindGameObjectsWithTag("P4");

                pno = 4;

                break;
        }

        for (int i = 0; i < tokens.Length; i++)
        {
            bool canMove = tokens[i].GetComponent<Token_Move>().CanIMove(Game_Control.diceNo, pno);

            if (canMove)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Steps left to roadEnd; for example, roadEnd 50 and road 44 give 6.
    /// </summary>
    public virtual int GetCPUHouseDist()
    {
        return this.roadEnd - this.road;
    }

    /// <summary>
    /// Uses the same target rule as Click; true when the target holds another player's token.
    /// </summary>
    public virtual bool CanCPUEat()
    {
        int target;

        if (!this.nearHome)
        {
            target = this.GetTargetField(this.cField, Game_Control.diceNo);

            if (Game_Control.f[target] != 0 && Game_Control.f[target] != Game_Control.turn)
            {
                return true;
            }
        }
        else
        {
            target = this.cField + Game_Control.diceNo;

            if (target > this.fieldLimit)
            {
                return false;
            }

            if (Game_Control.f[target] != 0 && Game_Control.f[target] != Game_Control.turn)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the target is empty or held by an opponent.
    /// </summary>
    public virtual bool CanCPUMove()
    {
        int target;

        if (!this.nearHome)
        {
            target = this.GetTargetField(this.cField, Game_Control.diceNo);

            if (Game_Control.f[target] != Game_Control.turn)
            {
                return true;
            }
        }
        else
        {
            target = this.cField + Game_Control.diceNo;

            if (target > this.fieldLimit)
            {
                return false;
            }

            if (Game_Control.f[target] != Game_Control.turn)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Uses the wrapping walk even in the home lane and compares it with the first four homeFields.
    /// </summary>
    public virtual bool IsCPUHouse()
    {
        int target = this.GetTargetField(this.cField, Game_Control.diceNo);

        for (int i = 0; i < 4; i++)
        {
            if (target == this.homeFields[i])
            {
                return true;
            }
        }

        return false;
    }

    public virtual void Main()
    {
    }
}
