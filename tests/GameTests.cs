using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds scene 0 with the start's builder and plays it with the start's mouse commands.</summary>
public class GameTests
{
    private static GameControllerScript Begin(int seed)
    {
        Random.InitState(seed);
        Engine.LoadScene(0, Scene0.Build);
        Engine.RunFrame(Player.frameTime);
        return Object.FindObjectsOfType<GameControllerScript>()[0];
    }

    private static void Play(string command)
    {
        Assert.True(Player.Command(command), command);
    }

    [Fact]
    public void RoundTimerCountsDownThenDropsTheCurtain()
    {
        GameControllerScript gm = Begin(1);
        Play("wait 23");
        Assert.Equal("6", gm.timer.text);
        Assert.Empty(gm.Timer_Text_Anim.triggers);
        Play("wait 1");
        Assert.Equal("5", gm.timer.text);
        Assert.Contains("countdown", gm.Timer_Text_Anim.triggers);
        Assert.True(gm.pc.activeSelf && gm.estante.activeSelf);
        Assert.Empty(gm.cortina_anim.triggers);
        Play("wait 6");
        Assert.Equal("0", gm.timer.text);
        Assert.False(gm.pc.activeSelf || gm.estante.activeSelf);
        Assert.Contains("activate", gm.cortina_anim.triggers);
    }
}
