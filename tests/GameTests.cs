/*
 * Drives the game as a player would, through Setup and the typed lines of Play, and checks the
 * one-line summary that each Play returns. Every test calls Setup first, which rebuilds the Intro
 * scene; Begin also clicks through to the game. Time.time is never reset, so assertions match only
 * the text after the leading seconds.
 */
using Xunit;
using static Program;

public class GameTests
{
    static string Begin(bool touch)
    {
        Setup(touch);
        return Play("Continue Start");
    }

    [Fact]
    public void IntroShowsSecondPageThenStartsTheGame()
    {
        Setup(false);
        // Start is still inactive here, so the word becomes a held button and the first page
        // stays.
        Assert.EndsWith("s, Continue, Picture1", Play("Start"));
        Assert.EndsWith("s, Picture2, Start", Play("Continue"));
        Assert.EndsWith("s, Spawner x3, Zone, Ship, Player y=0.00, Score: 0, Lives: 3", Play("Start"));
    }

    [Fact]
    public void PlayerMovesWithTheAxisAndTheTouchButtons()
    {
        Begin(true);
        Assert.Contains("y=1.00,", Play("Vertical=1 1"));
        Assert.Contains("y=1.08,", Play("Up"));
        Assert.Contains("y=3.08,", Play("0.5"));
        Assert.Contains("y=3.08,", Play("Down 1"));
    }

    [Fact]
    public void FiringKeepsTheCooldownAndMissesLeaveTheScreen()
    {
        Begin(true);
        Play("Vertical=1 1.5");
        Assert.Contains(", Bullet x4", Play("Fire1 1"));
        Assert.Contains(", Bullet x4", Play("Fire"));
        Assert.DoesNotContain("Bullet", Play("2"));
    }

    [Fact]
    public void ShotEnemyScoresAndItsSpawnerBringsAnother()
    {
        Assert.DoesNotContain("Enemy", Begin(false));
        // The word 11 is a run time: 11 seconds, or 550 frames.
        Assert.Contains("Enemy x3", Play("11"));
        Play("Fire1");
        Assert.Matches("Score: 1, Lives: ., Enemy x2", Play("2"));
        Assert.Contains("Enemy x3", Play("11"));
    }

    [Fact]
    public void EachEnemyHitTakesOneLifeUntilGameOverAndRestart()
    {
        Begin(false);
        var line = Play("10");
        // Waits in half-second steps, at most 40 of them, for the first lost life.
        for (int i = 0; i < 40 && line.Contains("Lives: 3"); i++)
            line = Play("0.5");
        Assert.Contains("Lives: 2", line);
        Assert.Contains("Lives: 1", Play("5.5"));
        Assert.Contains("Zone, Score: 0, Lives: 0, FinalText, Restart,", Play("5.5"));
        Assert.EndsWith("Score: 0, Lives: 3", Play("Restart"));
    }
}
