/*
 * Lists three piece states; the @ lets the keyword base serve as a name.
 */
using UnityEngine;

[System.Serializable]
public enum PieceMode
{
	@base,
	ingame,
	pack
}
