using System;
using System.IO;
using System.Linq;
using Vintagestory.GameContent;
using Xunit;

// One class, so the tests never share the console in parallel.
public class JobTests
{
    static string Run(string part, params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // The mod folder is four directories above the test's output folder, then the part's Debug
        // build for net10.0. Main's output lands in the StringWriter installed just before.
        Program.Main([Path.Combine(AppContext.BaseDirectory, "../../../..", part, "bin/Debug/net10.0"), .. args]);
        return output.ToString();
    }

    [Fact]
    public void Part002LoadsWithBothHellosOnBothSides()
    {
        var output = Run("002_falxvars", "sharpfalx", "0");
        Assert.Contains("[Notification] Hello from template mod: Server\n[Notification] Hello from template mod server side: Hello, world!\n", output);
        Assert.Contains("[Notification] Hello from template mod: Client\n[Notification] Hello from template mod client side: Hello, world!\n", output);
    }

    [Fact]
    public void Part002BleedFalxSoundsEverySwingAndBleedsOnHitTwoThenEveryThird()
    {
        // Splitting on "swing " and dropping the first piece leaves one string per swing, and
        // discards the startup logging printed before swing 1.
        var swings = Run("002_falxvars", "bleedfalx", "5").Split("swing ")[1..];
        Assert.All(swings, swing => Assert.Contains("sound game:sounds/player/strike at EntityPlayer, range 12", swing));
        Assert.All(swings, swing => Assert.EndsWith("normal attack on EntityAgent\n", swing));
        // Indexes 1 and 4 are swings 2 and 5, which means a hit on the second swing and then on
        // every third.
        Assert.Equal([1, 4], Enumerable.Range(0, 5).Where(i => swings[i].Contains("EntityAgent takes 4 BluntAttack")));
        // Two 4-point hits take health from 20 to 16 to 12. The bleed event and then the base
        // attack follow the second hit within the fifth swing.
        Assert.Contains("health 12/20\n[Event] Bleed applied! 3 20\nnormal attack on EntityAgent", swings[4]);
    }

    [Fact]
    public void Part002SharpFalxHurtsItsWielderEverySwingEvenWithNoTarget()
    {
        var output = Run("002_falxvars", "sharpfalx", "2", "none");
        // With no target the wielder still loses 0.25 per swing, so health goes from 20 to 19.75
        // and then 19.5.
        Assert.Contains("EntityPlayer takes 0.25 PiercingAttack from EntityPlayer, knockback 0, health 19.75/20\nnormal attack on nothing", output);
        Assert.Contains("health 19.5/20\nnormal attack on nothing", output);
    }

    [Theory]
    [InlineData("maxhealth=0")]
    [InlineData("none")]
    public void Part002BleedFalxSkipsDeadOrMissingTargets(string target)
    {
        var output = Run("002_falxvars", "bleedfalx", "5", target);
        Assert.DoesNotContain("takes", output);
        // Five swings print five base-attack lines, so splitting on that text yields six pieces.
        Assert.Equal(6, output.Split("normal attack on").Length);
    }

    [Fact]
    public void Part001BleedFalxAddsSlashingHitWithKnockbackAfterNormalAttack()
    {
        var output = Run("001_falxvars", "bleedfalx", "2");
        // Two swings each give the base attack followed by a zero-damage slashing hit with 0.5
        // knockback. Two matches split the output into three pieces.
        Assert.Equal(3, output.Split("normal attack on EntityAgent\nEntityAgent takes 0 SlashingAttack from EntityPlayer, knockback 0.5, health 20/20\n").Length);
    }

    [Fact]
    public void Part001SharpFalxAddsSlashingHitWithoutKnockbackAfterNormalAttack()
    {
        // With no swing count given, Main runs a single swing.
        Assert.Contains("normal attack on EntityAgent\nEntityAgent takes 0 SlashingAttack from EntityPlayer, knockback 0, health 20/20\n", Run("001_falxvars", "sharpfalx"));
    }

    [Theory]
    [InlineData("bleedfalx", "creative")]
    [InlineData("bleedfalx", "client")]
    [InlineData("sharpfalx", "client")]
    [InlineData("bleedfalx", "entity")]
    public void Part001AddsNoHitInCreativeOnClientOrOnNonAgent(string item, string flag)
    {
        // Flags: "creative" sets the player's game mode, "client" builds the item on the client
        // API, and "entity" spawns a plain Entity instead of an EntityAgent.
        var output = Run("001_falxvars", item, "1", flag);
        Assert.Contains("normal attack on", output);
        Assert.DoesNotContain("takes", output);
    }
}
