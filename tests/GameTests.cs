/*
 * xUnit tests that drive Host with typed lines, capture the console and check the sound, log and
 * status lines printed. A Run given a scene restarts the world through Host.Start, while Run with
 * null carries on from the world the previous Run left. The waits are chosen to fall on either
 * side of a timer, which brackets its length.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a scene as the host does and types lines into it: status[0] is the scene's
/// first status line, status[i] the one after line i.
/// </summary>
public class GameTests
{
    private static (string[] output, string[] status) Run(string scene, params string[] lines)
    {
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        if (scene != null)
            Host.Start(scene);
        foreach (string line in lines)
            Host.Do(line);
        string[] output = console.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // Status lines start with "[" as Status writes them; sound, log and not-known lines never
        // do.
        return (output, output.Where(l => l.StartsWith("[")).ToArray());
    }

    [Theory]
    [InlineData("Pao", "pao 1 dolar 0", "sound: mortadela")]
    [InlineData("Dolar", "pao 0 dolar 1", "sound: dolar")]
    public void CollectingCountsPlaysLogsAndDestroys(string item, string hud, string sound)
    {
        var (output, status) = Run("Brasilia", item);
        Assert.StartsWith(sound, output[^3]);
        Assert.Equal("log: " + item, output[^2]);
        Assert.Contains(hud, status[1]);
        Assert.Null(GameObject.Find(item));
    }

    [Fact]
    public void CltGivesAYellowInvincibilityOfAboutThreeSeconds()
    {
        // Invincibility is still on 2.8 s after the CLT and off at 3.1 s; the zombie met at 1 s
        // costs no life.
        var (output, status) = Run("Brasilia", "CLT", "wait 1", "Enemys", "wait 1.8", "wait 0.3");
        Assert.Contains("sound: clt", output);
        Assert.Null(GameObject.Find("CLT"));
        Assert.Contains("invincible True tint RGBA(1.000, 0.986, 0.823,", status[2]);
        Assert.Contains("lives 3 | invincible True", status[4]);
        Assert.Contains("lives 3 | invincible False tint RGBA(1.000, 1.000, 1.000,", status[5]);
        // Taken during the damage flash, it still lasts its three seconds.
        status = Run("Brasilia", "Enemys", "wait 0.5", "CLT", "wait 2.5").status;
        // This is 2.5 s after the CLT, past the damage invincibility, which the next test shows
        // ends before 1.6 s.
        Assert.Contains("lives 2 | invincible True", status[4]);
    }

    [Fact]
    public void ZombiesAndBarriersHurtOncePerInvincibilityUntilTheRunEnds()
    {
        // A zombie at 0 s hurts (lives 2), and the barrier at 0.1 s falls inside the damage
        // invincibility. The barrier at 1.6 s hurts (lives 1), and the zombie at 3.2 s takes the
        // last life.
        var (output, status) = Run("Brasilia", "Enemys", "wait 0.1", "Barreiras", "wait 1.5", "Barreiras", "wait 1.6", "Enemys");
        Assert.Equal(3, output.Count(l => l == "sound: hurtDetective"));
        Assert.Contains("lives 2 | invincible True tint RGBA(1.000, 0.880, 0.880,", status[2]);
        Assert.Contains("lives 1 | invincible True", status[5]);
        Assert.Contains("log: GameOver", output);
        // This status is already the final scene's, since loading that scene replaced the host's
        // status and commands.
        Assert.StartsWith("[FinalMenu]", status[7]);
    }

    [Fact]
    public void BalloonsHurtThroughTheSpinChild()
    {
        // Each balloon reaches both the spin child and the player's own collider, yet only the
        // first balloon hurts.
        var (output, status) = Run("Brasilia", "Balao", "Balao");
        Assert.Single(output, l => l == "sound: hurtDetective");
        Assert.Contains("lives 2 | invincible True", status[2]);
    }

    [Fact]
    public void JumpKicksAfterHalfASecondOnceAndLandingRestartsTheRun()
    {
        // The second jump, made in the air, plays no sound and adds no force. Landing restarts the
        // run sound.
        var (output, status) = Run("Brasilia", "jump", "jump", "wait 0.4", "wait 0.1", "land");
        Assert.Single(output, l => l == "sound: jumpDetectice");
        Assert.Contains("grounded False kick False slider False collider True anim Jump force 250 ", status[2]);
        Assert.Contains("kick True slider False collider True anim  ", status[4]);
        Assert.Contains("grounded True kick False", status[5]);
        Assert.Equal("sound: runDetective", output[^2]);
    }

    [Fact]
    public void AKickFromAJumpKillsAZombieWithoutHarm()
    {
        // Force 550 is the jump's 250 plus a further 300, summed by Rigidbody. The dying zombie is
        // still there 1.9 s after the kill and gone 0.2 s later.
        var (output, status) = Run("Brasilia", "jump", "wait 0.5", "Enemys", "wait 1.9", "wait 0.2");
        Assert.Contains("sound: zombieDying", output);
        Assert.DoesNotContain("sound: hurtDetective", output);
        Assert.Contains("lives 3 | invincible False", status[3]);
        Assert.Contains("anim JumpUp force 550 ", status[3]);
        Assert.Contains("zombies 1 dying 1", status[4]);
        Assert.Contains("zombies 0 dying 0", status[5]);
    }

    [Fact]
    public void SlidingLastsASecondAndPassesBarriers()
    {
        // Sliding turns the player's own collider off, so the barrier misses it. The slide ends
        // between 0.9 and 1.0 s.
        var (output, status) = Run("Brasilia", "slide", "Barreiras", "wait 0.9", "wait 0.1");
        Assert.Contains("sound: slideDetective", output);
        Assert.Contains("grounded False kick False slider True collider False anim Slide ", status[1]);
        Assert.Contains("lives 3 | invincible False", status[2]);
        Assert.Contains("grounded True kick False slider False collider True anim  ", status[4]);
        Assert.Equal("sound: runDetective", output[^2]);
    }

    [Fact]
    public void SlidingIntoAZombieKillsItWithNoBounce()
    {
        var (output, status) = Run("Brasilia", "slide", "Enemys");
        Assert.Contains("sound: zombieDying", output);
        Assert.Contains("lives 3 | invincible False", status[2]);
        Assert.Contains("anim Slide force 0 ", status[2]);
        Assert.Contains("zombies 1 dying 1", status[2]);
    }

    [Fact]
    public void WalkingPastAZombiePlaysItsWalk()
    {
        var (output, _) = Run("Brasilia", "ZombieMesh");
        Assert.Equal("sound: zombieWalk", output[^2]);
    }

    [Fact]
    public void LevelsFollowEachOtherAndTheThirdTriggerEndsTheRun()
    {
        // The start places 1 to 4 at 0 to 90, and the first MorePlatforms adds 5 to 8 at 120 to
        // 210. DeactivePlatform drops 1 to 4, the second MorePlatforms adds 9 to 12 at 240 to 330,
        // and the third ends the run.
        var (output, status) = Run("Brasilia", "MorePlatforms", "DeactivePlatform", "MorePlatforms", "MorePlatforms");
        Assert.Contains("platforms 1@0,2@30,3@60,4@90,5@120,6@150,7@180,8@210 ", status[1]);
        Assert.Contains("platforms 5@120,6@150,7@180,8@210,9@240,10@270,11@300,12@330 ", status[3]);
        Assert.Contains("log: EndGame", output);
        Assert.StartsWith("[FinalMenu]", status[4]);
    }

    [Fact]
    public void ChangeBGMovesTheTriggerAndTurnsEveryBackground()
    {
        // The trigger moves 150 at a time, reaching 600 after three moves, and the textures go 2,
        // 3, then back to 1. The offset stays 0.002 because these commands run no frames.
        var (_, status) = Run("Brasilia", "ChangeBG", "ChangeBG", "ChangeBG");
        Assert.Contains("triggerBG 300 | True 0.002 BGFront2 True 0.002 BGFrontCorrecao2 True 0.002 BGBack2 ", status[1]);
        Assert.Contains("triggerBG 600 | True 0.002 BGFront1 True 0.002 BGFrontCorrecao1 True 0.002 BGBack1 ", status[3]);
    }

    [Fact]
    public void PauseStopsTimeScrollingAndSoundUntilResume()
    {
        var (output, status) = Run("Brasilia", "jump", "pause", "wait 1", "resume", "wait 0.5");
        Assert.Matches("timeScale 0 .* anim Jump force 250 sound False .* False 0.002 BGFront1 ", status[3]);
        Assert.Equal("sound: runDetective", output[^3]);
        Assert.Contains("kick True", status[5]);
        // 0.052 = 0.002 + 25 frames × 0.1 × 0.02. The kick comes 0.5 s of running time after the
        // jump, with the paused second not counted.
        Assert.Contains("| True 0.052 BGFront1 ", status[5]);
    }

    [Fact]
    public void PauseMenuSlidersShowAndSetTheVolumes()
    {
        var (_, status) = Run("Brasilia", "music -10", "sfx -3.5");
        Assert.EndsWith("sliders 0 0", status[0]);
        Assert.Contains("music -10 sfx -3.5 |", status[2]);
        Assert.EndsWith("sliders -10 -3.5", status[2]);
    }

    [Fact]
    public void HelpShowsOneImageAtATimeWithButtonsOffAtTheEnds()
    {
        var (output, status) = Run("MainMenu", "previous", "next", "next", "next", "next", "next", "previous", "jump");
        // previous at the first image is ignored. Four nexts reach image 5, the fifth next takes
        // no click, and previous then goes back to 4.
        Assert.EndsWith("help 1 next True True previous False False", status[1]);
        Assert.EndsWith("help 5 next False False previous True True", status[6]);
        Assert.EndsWith("help 4 next True True previous True True", status[7]);
        Assert.Equal("not known here: jump", output[^1]);
    }

    [Fact]
    public void FinalScreenSetsVolumesAndTimeWithTheRunsGameManager()
    {
        Run("Brasilia", "music -20", "pause");
        GameManager kept = GameManager.instance;
        // The paused run's world carries on: three MorePlatforms end it, and the final scene's own
        // GameManager destroys itself while the first one is kept.
        var (_, status) = Run(null, "MorePlatforms", "MorePlatforms", "MorePlatforms", "AbleButton");
        Assert.Same(kept, GameManager.instance);
        // The final scene shows time scale 1 and music -5, although the run was paused with music
        // at -20.
        Assert.Matches(@"^\[FinalMenu\] time [\d.]+ timeScale 1 music -5 sfx 0 \| main menu button False$", status[2]);
        Assert.EndsWith("main menu button True", status[3]);
    }
}
