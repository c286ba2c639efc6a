/*
 * Names six game phases: start, setup, move, select, dice and win.
 */
using UnityEngine;

[System.Serializable]
public enum Mode
{
	start,
	setup,
	move,
	select,
	dice,
	win
}
