/*
 * Asset holding an array of spell records with range, timing, cost and flags; Get reads the array
 * by position.
 */
using UnityEngine;

public class SpaceD_Spells : ScriptableObject
{
    public SpellInfo[] spells;

    public SpellInfo Get(int index)
    {
        // The index is a position in the array, not SpellInfo.ID, and one outside the array
        // throws.
        return spells[index];
    }
}

[System.Serializable]
public class SpellInfo
{
    public int ID;
    public string Name;
    public Texture Icon;
    public string Description;
    public float Range;
    public float Cooldown;
    public float CastTime;
    public float PowerCost;
    [BitMask(typeof(SpellInfo_Flags))]
    public SpellInfo_Flags Flags;
}
