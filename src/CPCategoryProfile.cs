/*
 * Plain data holder for a category's name, order value, icon ID and panel type.
 */
using UnityEngine;

public class CPCategoryProfile
{
    public string name;
    public int order;
    public string iconID;

    public CPPanelType type;
}
