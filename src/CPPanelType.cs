/*
 * Declares CPPanelType, an enum with no named values.
 */
using UnityEngine;

public enum CPPanelType {
}
