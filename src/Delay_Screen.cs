/*
 * Waits about 6.5 seconds after load, then loads build-index scene 1.
 */
using UnityEngine;

[System.Serializable]
public class Delay_Screen : MonoBehaviour {

    public static float _timeDelay = 0;
	
   public virtual void Awake () {
        // The counter is static and outlives the scene, so it is reset here.
        _timeDelay = 0;
		Time.timeScale=1;
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
        _timeDelay += Time.deltaTime;
        if (_timeDelay > 6.5) Application.LoadLevel(1);
    }
}
