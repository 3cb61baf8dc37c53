using UnityEngine;
using Xunit;

public class SmokeTests : GameTest
{
    [Fact]
    public void HostedRoomLandsInItsMap()
    {
        Match("DM");
        Assert.Equal("Warehouse", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("DM", RoomMultiplayerMenu.instance.gameMode);
    }
}
