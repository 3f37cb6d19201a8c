/*
 * Serializable pair of UIAtlas references, one in the field named from and one in the field named
 * to.
 */
using UnityEngine;

[System.Serializable]
public class ChangeAtlasInfo
{	
	public UIAtlas from;
	public UIAtlas to;
}
