/*
 * Runs the player-selection screen. Awake picks the panel and seat defaults for computer or
 * two-player play. The arrow buttons cycle a seat's setting through SelectPlayer, and the play
 * buttons show the loading panel and load scene 3. Seat choices sit in static p1set to p4set, and
 * the object survives the scene load until Back destroys it. Start applies the stored music
 * preference to the volume.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class setup : MonoBehaviour
{
    public GUISkin ludoSkin;

    public Texture2D title;

    public Texture2D Select;

    public Texture2D Loading_image;

    /// <summary>
    /// Seat settings cycle through 0 to 1 in two-player mode and 0 to 2 against the computer.
    /// </summary>
    [NonSerialized]
    public static int p1set;

    [NonSerialized]
    public static int p2set;

    [NonSerialized]
    public static int p3set;

    [NonSerialized]
    public static int p4set;

    /// <summary>
    /// First seat with a non-zero setting; scene 3 loads only when it is above 0.
    /// </summary>
    public int gTurn;

    public AudioClip navSound;

    public Texture2D[] pstatus;

    public Sprite[] pstatusimage;

    public GameObject[] selectionpanel;

    public Image humanimageone;

    public Image humanimagetwo;

    public Button playbtn;

    public Texture2D back;

    public GameObject loading;

    private bool isloading;

    public int c;

    public setup()
    {
    }

    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);

        // Against the computer, seat 1 gets 1 and seat 3 gets 2 on panel 1; otherwise seats 1 and
        // 2 get 1 on panel 0.
        if (Main_Menu.iscomputer)
        {
            this.gTurn = 0;

            setup.p1set = 1;

            setup.p3set = 2;

            this.selectionpanel[1].SetActive(true);
        }
        else
        {
            this.gTurn = 0;

            setup.p1set = 1;

            setup.p2set = 1;

            this.selectionpanel[0].SetActive(true);
        }
    }

    public virtual void Start()
    {
        Resources.UnloadUnusedAssets();

        this.loading.SetActive(false);

        // Only "false" mutes; a missing or other value plays at full volume and stores "true".
        if (PlayerPrefs.GetString("mymusic") == "true")
        {
            AudioListener.volume = 1;
        }
        else
        {
            if (PlayerPrefs.GetString("mymusic") == "false")
            {
                AudioListener.volume = 0;
            }
            else
            {
                AudioListener.volume = 1;

                PlayerPrefs.SetString("mymusic", "true");
            }
        }

        PlayerPrefs.SetString("banner", "show");
    }

    /// <summary>
    /// Yields 101 zero-second waits, about one frame each, so the loading panel shows before scene
    /// 3 loads.
    /// </summary>
    public virtual IEnumerator loadlevel()
    {
        int ia = 0;

        while (ia <= 100)
        {
            yield return new WaitForSeconds(0);

            ia++;
        }

        Application.LoadLevel(3);
    }

    public virtual void Update()
    {
    }

    public virtual void CpuPlayPlayer()
    {
        this.isloading = true;

        // Seat 1 is checked before seat 3; if both are 0, the loading panel shows but no scene
        // loads.
        if (setup.p1set > 0)
        {
            this.gTurn = 1;
        }
        else
        {
            if (setup.p3set > 0)
            {
                this.gTurn = 3;
            }
        }

        this.audio.PlayOneShot(this.navSound);

        if (this.isloading)
        {
            print("CPU vs Payer ads");

            this.loading.SetActive(true);

            if (this.gTurn > 0)
            {
                this.StartCoroutine("loadlevel");
            }
        }
    }

    public virtual void PlayPlayer()
    {
        if (setup.p1set > 0)
        {
            this.gTurn = 1;
        }
        else
        {
            if (setup.p2set > 0)
            {
                // Choosing seat 2 gives gTurn 3, not 2.
                this.gTurn = 3;
            }
        }

        this.audio.PlayOneShot(this.navSound);

        if (this.gTurn > 0)
        {
            this.isloading = true;
        }

        if (this.isloading)
        {
            print("player vs player ads");

            this.loading.SetActive(true);

            if (this.gTurn > 0)
            {
                this.StartCoroutine("loadlevel");
            }
        }
    }

    public virtual void Back()
    {
        print("back butotn ads");

        this.audio.PlayOneShot(this.navSound);

        // Destroying this persistent object after loading scene 1 lets the next visit create a
        // fresh one.
        PlayerPrefs.SetInt("Back", 1);

        Application.LoadLevel(1);

        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void OnLeftOne()
    {
        // Reads the seat into c, steps it, and shows the matching sprite, so pstatusimage needs
        // one entry per value.
        this.c = setup.p1set;

        this.audio.PlayOneShot(this.navSound);

        setup.p1set = this.SelectPlayer(this.c, -1);

        this.humanimageone.sprite = this.pstatusimage[setup.p1set];
    }

    public virtual void OnRightOne()
    {
        this.c = setup.p1set;

        this.audio.PlayOneShot(this.navSound);

        setup.p1set = this.SelectPlayer(this.c, 1);

        this.humanimageone.sprite = this.pstatusimage[setup.p1set];
    }

    public virtual void OnLeftTwo()
    {
        this.c = setup.p2set;

        this.audio.PlayOneShot(this.navSound);

        setup.p2set = this.SelectPlayer(this.c, -1);

        this.humanimagetwo.sprite = this.pstatusimage[setup.p2set];
    }

    public virtual void OnRightTwo()
    {
        this.c = setup.p2set;

        this.audio.PlayOneShot(this.navSound);

        setup.p2set = this.SelectPlayer(this.c, 1);

        this.humanimagetwo.sprite = this.pstatusimage[setup.p2set];
    }

    public virtual void OnGUI()
    {
    }

    /// <summary>
    /// Adds b and wraps the result within 0 to 1 in two-player mode or 0 to 2 against the computer.
    /// For example, a 2 with b 1 gives 3 and wraps to 0, and a 0 with b -1 wraps to 2.
    /// </summary>
    public virtual int SelectPlayer(int a, int b)
    {
        if (!Main_Menu.iscomputer)
        {
            a = a + b;

            if (a > 1)
            {
                a = 0;
            }

            if (a < 0)
            {
                a = 1;
            }

            return a;
        }

        a = a + b;

        if (a > 2)
        {
            a = 0;
        }

        if (a < 0)
        {
            a = 2;
        }

        return a;
    }

    public virtual void Main()
    {
    }
}
