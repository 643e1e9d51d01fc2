/*
 * Tests the daily gift window in the menu scene. On the first start of a day it saves the date,
 * pays for the one card picked and closes itself. A restart on the same day skips it. When the
 * time page can't be reached, no gift is shown and the menu still opens.
 */
using System;
using UnityEngine;
using Xunit;

public class GiftTests
{
    const string Gift = MenuTests.UI + "UIGiftWindow(Clone)";

    [Fact]
    public void FirstStartOfDayShowsGiftPaysPickedCardAndCloses()
    {
        TestHost.Start("Sence_Menu");
        Engine.Run(1f);
        DateTime now = DateTime.Now;
        // The saved date joins year, month and day as plain numbers, with no separators or zero
        // padding, read from the local clock.
        Assert.Equal(now.Year.ToString() + now.Month + now.Day, PlayerPrefs.GetString("GiftDate"));
        TestHost.Click(Gift, "GetItemGift", Gift + "/Cards/2");
        Engine.Run(0.3f);
        int money = UIShopData.Money;
        // The payout is a whole number of hundreds from 100 to 2000, and the picked card's label
        // shows that same amount.
        Assert.InRange(money, 100, 2000);
        Assert.Equal(0, money % 100);
        Assert.Equal(money.ToString(), TestHost.Text(Gift + "/Cards/2/Label"));
        Assert.Null(GameObject.Find(Gift + "/Cards/2/b1"));
        // A second card tapped before the others open pays nothing.
        TestHost.Click(Gift, "GetItemGift", Gift + "/Cards/1");
        Engine.Run(0.3f);
        Assert.Equal(money, UIShopData.Money);
        Engine.Run(1.5f);
        // The other cards show their labels 1.5 s later, yet the balance stays the same: they are
        // revealed, not paid.
        Assert.NotEqual("", TestHost.Text(Gift + "/Cards/1/Label"));
        Assert.NotEqual("", TestHost.Text(Gift + "/Cards/3/Label"));
        Assert.Equal(money, UIShopData.Money);
        // The window removes itself with no click, within a few seconds of the reveal.
        Engine.Run(5.5f);
        Assert.Null(GameObject.Find(Gift));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GiftNotShownTwiceADay()
    {
        TestHost.Start("Sence_Menu");
        Engine.Run(1f);
        Assert.NotNull(GameObject.Find(Gift));
        // Restart keeps PlayerPrefs, so the saved date stops the window on the same day.
        TestHost.Restart("Sence_Menu");
        Engine.Run(2f);
        Assert.Null(GameObject.Find(Gift));
        Assert.NotNull(GameObject.Find(MenuTests.UI + "UIMenuWindow(Clone)"));
    }

    [Fact]
    public void TimePageDownShowsNoGiftAndGameRuns()
    {
        // The second start argument points the time lookup at a page that can't answer.
        TestHost.Start("Sence_Menu", "http://127.0.0.1:9/time.asp");
        Engine.Run(3f);
        Assert.Null(GameObject.Find(Gift));
        // No date is saved when the lookup fails, so that day's gift isn't used up.
        Assert.Equal("", PlayerPrefs.GetString("GiftDate"));
        Assert.NotNull(GameObject.Find(MenuTests.UI + "UIMenuWindow(Clone)"));
        Assert.Empty(Engine.Exceptions);
    }
}
