/*
 * How a cross-promotion app is shown; list lines give this value as its name in text.
 */
using UnityEngine;

public enum CPType {
	Icon,
	Icon_Panel,
	Banner_Panel_FullScreen,
	Banner_Panel_Horizontal
}
