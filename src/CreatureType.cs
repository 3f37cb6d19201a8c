/*
 * Tells the player's creature apart from the spawned creatures.
 */
using UnityEngine;

public enum CreatureType {
	Player,
	Creature
}
