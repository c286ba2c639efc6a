using UnityEngine;

[System.Serializable]
public class Main_Menu : MonoBehaviour
{
    /// <summary>
    /// The menu's choice, read by setup, Game_Control and Cpu_Control in the scenes that follow.
    /// </summary>
    [System.NonSerialized]
    public static bool iscomputer;

    public virtual void PlayComputer()
    {
        Main_Menu.iscomputer = true;
        // Build index 2 is the seat setup.
        Application.LoadLevel(2);
    }

    public virtual void PlayFriend()
    {
        Main_Menu.iscomputer = false;
        Application.LoadLevel(2);
    }
}
