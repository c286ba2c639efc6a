/*
 * Each frame moves this marker to the board corner of the player on turn, at height 0.1. A turn
 * outside 1 to 4 leaves it in place.
 */
using System;
using UnityEngine;

[Serializable]
public class selection : MonoBehaviour
{
    public selection()
    {
    }

    public virtual void Update()
    {
        switch (Game_Control.turn)
        {
            case 1:

                this.transform.position = new Vector3(27, 0.1f, 27);

                break;

            case 2:

                this.transform.position = new Vector3(27, 0.1f, -27);

                break;

            case 3:

                this.transform.position = new Vector3(-27, 0.1f, -27);

                break;

            case 4:

                this.transform.position = new Vector3(-27, 0.1f, 27);

                break;
        }
    }

    public virtual void Main()
    {
    }
}
