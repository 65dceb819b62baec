using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void J01_TitleShowsCoverMakesOverlayAndCallsHooks()
    {
        Game.Start();
        Assert.True(Game.Object("CoverPanel").activeSelf);
        Assert.NotNull(GameObject.Find("MyTT"));
        Assert.Contains("MyUtils.ob()", Game.Log);
        Assert.Contains("adkaiguankongzhi(2)", Game.Log);
        Assert.Contains("adkaiguankongzhi(8)", Game.Log);
    }
}
