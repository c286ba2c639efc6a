/*
 * Shows and hides tutorial hand pointers and a dialog, and exposes the instance whose Start ran
 * last through a static field for other scripts. At start it shows the dice pointer unless the
 * DicePtr preference holds firstDone.
 */
using UnityEngine;

[System.Serializable]
public class TutorialLudo : MonoBehaviour {

    public GameObject ChatrDlg;
    public GameObject hand_Ptr_Dice;
    public GameObject hand_Ptr_Cam;

    public static TutorialLudo instance;

   public virtual void Start () {
        instance = this;

        if (PlayerPrefs.GetString("DicePtr") != "firstDone") showDicePtr();
	}

   public virtual void Update()
   {
       // Escape closes the dialog only while it is shown.
       if (Input.GetKeyUp(KeyCode.Escape) && ChatrDlg.activeSelf) hideChartrPtr();
   }

   public virtual void showCamPtr()
   {
       hand_Ptr_Cam.SetActive(true);
   }

   public virtual void hideCamPtr()
   {
       hand_Ptr_Cam.SetActive(false);
   }

   public virtual void showDicePtr()
   {
       hand_Ptr_Dice.SetActive(true);
   }

   public virtual void hideDicePtr()
   {
       hand_Ptr_Dice.SetActive(false);
   }

   public virtual void showChartrPtr()
   {
       ChatrDlg.SetActive(true);
   }

   public virtual void hideChartrPtr()
   {
       // Resumes normal time before hiding the dialog and storing DlgPtr as firstDone.
       Time.timeScale = 1;
       ChatrDlg.SetActive(false);
       PlayerPrefs.SetString("DlgPtr", "firstDone");
   }
}
