/*
 * Defines spell flags that combine as bits, with extension methods to test, compare, set and clear
 * them; each method returns a new value and leaves its argument unchanged.
 */
using System;

[Flags]
public enum SpellInfo_Flags
{
    Castable = 1,
    Passive = 2,
    Autocast = 4
}

public static class SpellInfo_FlagsExtensions
{
    public static bool Has(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Every bit of value must be set: for Castable|Passive (3), Has(Castable) is true, but
            // Castable.Has(3) is false; Has with 0 is true for any type.
            return (type & value) == value;
        }
        catch
        {
            return false;
        }
    }

    public static bool Is(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Exact equality, so Castable|Autocast (5) is not Castable (1), though it Has it.
            return type == value;
        }
        catch
        {
            return false;
        }
    }

    public static SpellInfo_Flags Add(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Setting a bit that is already set changes nothing: 1 add 1 stays 1.
            return (type | value);
        }
        catch (Exception ex)
        {
            throw new ArgumentException(
                string.Format(
                    "Could not append value from enumerated type '{0}'.",
                    typeof(SpellInfo_Flags).Name
                    ), ex);
        }
    }

    public static SpellInfo_Flags Remove(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Clears only value's bits: 7 remove Passive (2) gives 5, and removing an unset bit
            // leaves type as it was.
            return (type & ~value);
        }
        catch (Exception ex)
        {
            throw new ArgumentException(
                string.Format(
                    "Could not remove value from enumerated type '{0}'.",
                    typeof(SpellInfo_Flags).Name
                    ), ex);
        }
    }
}
