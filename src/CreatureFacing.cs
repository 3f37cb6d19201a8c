/*
 * Which way a project's creature art faces, as set for each project.
 */
using UnityEngine;

public enum CreatureFacing {
	Left,
	Right
}
