/*
 * Lists three kinds of player slot: off, human and cpu.
 */
using UnityEngine;

[System.Serializable]
public enum Player
{
	off,
	human,
	cpu
}
