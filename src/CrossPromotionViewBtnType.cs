/*
 * The three actions of the cross-promotion view's page buttons.
 */
using UnityEngine;

public enum CrossPromotionViewBtnType {
	Close,
	Next,
	Previous
}
