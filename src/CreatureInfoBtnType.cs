/*
 * The three actions the creature info view's buttons can take.
 */
using UnityEngine;

public enum CreatureInfoBtnType {
	Close,
	Next,
	Previous
}
