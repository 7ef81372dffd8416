using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchGivesCoinsTheFirstBikeAndTheFirstLevel()
    {
        StartMenu();
        Wait(4f);

        Assert.Equal(100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("wonedbikes0"));
        Assert.Equal(0, PlayerPrefs.GetInt("selectedbike"));
        Assert.Equal(1, PlayerPrefs.GetInt("totLvlsPlayed"));
        Assert.Equal("100", MenuManager._inst.txt_totalcoins.text);
        Assert.Equal("PLAY", MenuManager._inst.sets.txt_playtxt[0].text);
        Assert.Empty(Engine.Exceptions);
    }
}
