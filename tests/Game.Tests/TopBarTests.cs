/*
 * Tests the top bar labels and the PlayerDataManager values behind them on a fresh world. Covers a
 * new player's readings, the coin count-up, energy refill over time, spending the second currency,
 * the level threshold and the energy cap.
 */
using UnityEngine;
using Xunit;

public class TopBarTests
{
    private static string Label(string name)
    {
        // Throws if the object is missing or has no UILabel, which fails the test.
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    [Fact]
    public void StartShowsTheNewPlayersValues()
    {
        World.StartLevel(0);

        Assert.Equal("1000", Label("Coins"));
        Assert.Equal("10", Label("Diamonds"));
        Assert.Equal("1", Label("Level"));
        Assert.Equal("10/10", Label("Energy"));
        Assert.Equal(1f, GameObject.Find("Energy").GetComponent<UISlider>().value);
    }

    [Fact]
    public void RaisedBalanceCountsUpByFiftyAndStopsAtIt()
    {
        World.StartLevel(0);
        PlayerDataManager.AddCoinsOne(1000);

        // The label counts up 50 per 1/30 s frame: 1050 after one frame and 1950 after 18 more.
        // Three further frames would pass 2000, but the label stops at 2000.
        Frames.Step(0f);
        Assert.Equal("1050", Label("Coins"));
        Frames.Step(18f / 30f);
        Assert.Equal("1950", Label("Coins"));
        Frames.Step(3f / 30f);
        Assert.Equal("2000", Label("Coins"));
    }

    [Fact]
    public void SpentEnergyComesBackOneUnitASpan()
    {
        World.StartLevel(0);
        PlayerDataManager.UsePlayerEnergy(3, false);
        Frames.Step(0f);
        Assert.Equal("7/10", Label("Energy"));

        // Each EnergySpan restores one unit: 7 becomes 8 and the slider reads 0.8. Three more
        // spans reach 10.
        Frames.Step(PlayerDataManager.EnergySpan);
        Assert.Equal("8/10", Label("Energy"));
        Assert.Equal(0.8f, GameObject.Find("Energy").GetComponent<UISlider>().value, 3);
        Frames.Step(PlayerDataManager.EnergySpan * 3f);
        Assert.Equal("10/10", Label("Energy"));
    }

    [Fact]
    public void SecondCurrencyShortfallSpendsNothing()
    {
        World.Fresh();

        // Asking for 14 with 10 held returns the shortfall -4 and spends nothing. Asking for
        // exactly 10 returns 0 and empties the balance.
        Assert.Equal(-4, PlayerDataManager.UseCoinsTwo(14));
        Assert.Equal(10, PlayerDataManager.GetCurrentCoinsTwo());
        Assert.Equal(0, PlayerDataManager.UseCoinsTwo(10));
        Assert.Equal(0, PlayerDataManager.GetCurrentCoinsTwo());
    }

    [Fact]
    public void PlayerLevelRisesAtItsThreshold()
    {
        World.Fresh();

        // 99 keeps level 1 at 0.99 progress. One more reaches 100, returns true, and gives level 2
        // at 0 progress.
        Assert.False(PlayerDataManager.AddPlayerValue(99));
        Assert.Equal(0.99f, PlayerDataManager.GetPlayerLevelProgress(), 3);
        Assert.True(PlayerDataManager.AddPlayerValue(1));
        Assert.Equal(2, PlayerDataManager.GetPlayerLevel());
        Assert.Equal(0f, PlayerDataManager.GetPlayerLevelProgress());
    }

    [Fact]
    public void EnergyNeverPassesItsMaximum()
    {
        World.Fresh();

        Assert.True(PlayerDataManager.UsePlayerEnergy(10, true));
        Assert.False(PlayerDataManager.UsePlayerEnergy(11, false));
        Assert.True(PlayerDataManager.UsePlayerEnergy(1, false));
        PlayerDataManager.UpdatePlayerEnergy();
        // Three spans of refill, each followed by an update, end at 10 and never above it.
        Frames.Step(PlayerDataManager.EnergySpan * 3f);
        PlayerDataManager.UpdatePlayerEnergy();
        Assert.Equal(10, PlayerDataManager.GetPlayerEnergy());
    }
}
