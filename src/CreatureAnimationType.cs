/*
 * A creature's animation states; a creature in Die has fainted and can be eaten.
 */
using UnityEngine;

public enum CreatureAnimationType {
	Die,
	Eat,
	Hit,
	Idle,
	Walk
}
