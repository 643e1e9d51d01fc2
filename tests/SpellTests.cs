/*
 * Checks that spell flags combine, test and drop bits, then that a spell book returns its entry by
 * position with flags kept.
 */
using Xunit;

public class SpellTests
{
    [Fact]
    public void SpellFlagsCombineAndSpellsAreFoundByPosition()
    {
        SpellInfo_Flags flags = SpellInfo_Flags.Castable.Add(SpellInfo_Flags.Autocast);
        Assert.True(flags.Has(SpellInfo_Flags.Castable));
        Assert.False(flags.Has(SpellInfo_Flags.Passive));
        // Is fails here because Autocast is also set, while Has needs only Castable present.
        Assert.False(flags.Is(SpellInfo_Flags.Castable));
        Assert.True(flags.Remove(SpellInfo_Flags.Autocast).Is(SpellInfo_Flags.Castable));
        SpaceD_Spells book = new SpaceD_Spells();
        book.spells = new[] { new SpellInfo { ID = 7, Flags = flags } };
        Assert.Equal(SpellInfo_Flags.Autocast | SpellInfo_Flags.Castable, book.Get(0).Flags);
    }
}
