/*
 * Numbers turns P1 to P4 as 1 to 4, with no member for zero.
 */
using UnityEngine;

[System.Serializable]
public enum PlayerTurn
{
	P1 = 1,
	P2 = 2,
	P3 = 3,
	P4 = 4
}
