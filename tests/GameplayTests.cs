/*
 * Each test drives the scene through the host's text commands via Play. It checks the returned
 * screen text, what the scene printed and fields of GameManager and Ai_manager. Timing thresholds
 * are tested by waiting just short of the time and then just past it, since "wait N" runs N / 0.02
 * frames.
 */
using System.IO;
using System.Linq;
using Xunit;

// One test for each thing the game does, through the scene and the commands of example/.
public class GameplayTests
{
    [Fact]
    public void IntroGivesWayToTheMenuOnAClickOrAfter58Seconds()
    {
        Play.Load();
        // 57 seconds keeps the intro, and 1.1 seconds more shows the menu; the second load checks
        // that a click skips the wait.
        Assert.Equal("shown: intro", Play.Do("wait 57"));
        Assert.Equal("shown: menu", Play.Do("wait 1.1"));
        Play.Load();
        Assert.Equal("shown: menu", Play.Do("click"));
    }

    [Fact]
    public void MenuPlayShowsTheGameAndQuitEndsTheProgram()
    {
        Play.Game();
        // The menu is hidden during the game, so its "quit" button is not clicked and Quit stays
        // false.
        Assert.StartsWith("shown: game, AI1\n", Play.Do("quit"));
        Assert.False(GameScene.Quit);
        Play.Load();
        // The click leaves the intro first; "quit" is only clicked once the menu is active.
        Play.Do("click", "quit");
        Assert.True(GameScene.Quit);
    }

    [Fact]
    public void MusicPlaysRandomClipsOneAfterAnother()
    {
        Play.Load();
        Play.Do("wait 300");
        Assert.True(Play.Output.ToString().Split('\n').Count(line => line.StartsWith("sound music ")) >= 3);
    }

    [Fact]
    public void AGameStartsWithAI1TheShuffledGlyphsAndTheIdeas()
    {
        Play.Game();
        Assert.StartsWith("shown: game, AI1\n", Play.Do("wait 0.1"));
        Assert.Equal(Enumerable.Range(1, 27), GameScene.Game.ListIdea.Select(idea => idea.ID));
        Assert.All(GameScene.Game.ListIdea, idea => Assert.False(idea.isknow));
        Assert.Equal(Enumerable.Range(1, 27).Select(n => "glyph " + n).OrderBy(n => n), GameScene.Game.eImageID.Select(glyph => glyph.name).OrderBy(n => n));
    }

    [Fact]
    public void SelectorsShowFiveIdeasFromTheirSlider()
    {
        Play.Game();
        // Slider value 7 shows ideas 8 to 12. 40 is clamped to 22, which shows 23 to 27.
        Assert.Contains("send selector: unknown 8, unknown 9, unknown 10, unknown 11, unknown 12", Play.Do("send", "slide send 7"));
        Assert.Contains("send selector: unknown 23, unknown 24, unknown 25, unknown 26, unknown 27", Play.Do("slide send 40"));
        Assert.Contains("research selector: unknown 3, unknown 4,", Play.Do("science", "slide research 2"));
    }

    [Fact]
    public void AMessageTakesUpToThreeIdeasAndClears()
    {
        Play.Game();
        Assert.Contains("send message: blank, blank, blank", Play.Do("send"));
        // At slider 0, slots 0 to 3 hold ideas 1 to 4; the fourth click adds nothing, because a
        // message holds three ideas.
        Assert.Contains("send message: unknown 1, unknown 2, unknown 3", Play.Do("idea 0", "idea 1", "idea 2", "idea 3"));
        Assert.Equal(new[] { 1, 2, 3 }, GameScene.Game.List_LastHumanMessage);
        Assert.Contains("send message: blank, blank, blank", Play.Do("clear"));
        Assert.Empty(GameScene.Game.List_LastHumanMessage);
    }

    [Fact]
    public void TransmittingShowsTheGlyphsAndSendsUnknownIdeasAs0()
    {
        Play.Game();
        Play.Research(1);
        // An empty message leaves the panel open and plays no Validate sound.
        Assert.Contains("send panel", Play.Do("send", "transmit"));
        Assert.DoesNotContain("sound Validate", Play.Output.ToString());
        Assert.DoesNotContain("send panel", Play.Do("idea 0", "idea 1", "transmit"));
        Assert.Contains("human message: known 1, blank, blank", Play.Do("wait 0.5"));
        Assert.Contains("human message: known 1, unknown 2, blank", Play.Do("wait 1"));
        // Idea 2 is still unknown, so it goes out as 0; its image is shown all the same.
        Assert.Contains("Send 1,0,0\nAlien Receive 1,0,0\n", Play.Output.ToString());
        Assert.Equal(1, GameScene.AI.nbMessageReceive);
    }

    [Fact]
    public void TheAlienAnswersGibberishGlyphByGlyphBeforeComprehension()
    {
        Play.Game();
        Play.Do("send", "idea 0", "transmit", "wait 1.3");
        // The answer is random, so it must equal one of these five.
        int[][] gibberish = { new[] { 1, 1, 1, 1, 1, 1 }, new[] { 1, 1, 0, 1, 1, 1 }, new[] { 16, 3, 0, 16, 3, 0 }, new[] { 4, 16, 1, 4, 16, 1 }, new[] { 0, 0, 0, 1, 0, 0 } };
        Assert.Contains(GameScene.Game.List_LastAlienMessage.ToArray(), gibberish);
        // The answer's glyphs appear one at a time: none after 1.4 seconds in all, one after 1.9
        // seconds, all six after 6.4 seconds.
        Assert.Contains(Play.AlienMessage(0), Play.Do("wait 0.1"));
        Assert.Contains(Play.AlienMessage(1), Play.Do("wait 0.5"));
        Assert.Contains(Play.AlienMessage(6), Play.Do("wait 4.5"));
    }

    [Fact]
    public void SilenceMakesTheAlienAskAndGrowAngry()
    {
        Play.Game();
        Play.Do("wait 61");
        Assert.Contains("Human Receive 4,1,0,0,0,0", Play.Output.ToString());
        // Anger is 2 after 61 seconds of silence and 7 after 91.
        Assert.Equal(2, GameScene.AI.AngryPercent);
        Play.Do("wait 30");
        Assert.Contains("Human Receive 16,16,16,16,16,16", Play.Output.ToString());
        Assert.Equal(7, GameScene.AI.AngryPercent);
    }

    [Fact]
    public void ResearchMakesAnIdeaKnownAfter10Seconds()
    {
        Play.Game();
        Play.Do("wait 66");
        // "research 3" is slot 3, idea 4, at slider 0. The idea is not known 9.5 seconds after
        // research starts, and is known by 9.9.
        Assert.DoesNotContain("research panel", Play.Do("science", "research 3", "science", "wait 9.5"));
        Assert.Contains("alien message: glyph ", Play.Do("wait 0.4"));
        Assert.Contains("alien message: known 4, glyph ", Play.Do("wait 0.2"));
        Assert.True(GameScene.Game.ListIdea[3].isknow);
        Assert.Contains("research selector: unknown 1, unknown 2, unknown 3, known 4, unknown 5", Play.Do("science"));
        // Researching a known idea leaves the panel open and starts no research.
        Assert.Contains("research panel", Play.Do("research 3"));
        Assert.False(GameScene.Game.isRechearching);
    }

    [Fact]
    public void EarthSendsItsTenReportsThirtySecondsAfterTheButton()
    {
        string[] reports = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Assets", "RapportEarth_Syn.txt"));
        Assert.Equal(10, reports.Length);
        Play.Game();
        // The second press at 15 seconds does not restart the wait: the text is still empty at
        // 29.9 seconds and the first report shows at 30.1.
        Assert.Contains("earth report: \"\", button on", Play.Do("earth", "wait 15", "earth", "wait 14.9"));
        Assert.Contains("earth report: \"" + reports[0] + "\", button on", Play.Do("wait 0.2", "wait 31"));
        for (int i = 1; i < 10; i++)
        {
            // Each round presses the button, sends a message and waits 30.1 seconds. After the
            // last press the tenth report stays and the button is off.
            Play.Do("earth", "send", "idea 0", "transmit", "wait 30.1");
        }
        Assert.Contains("earth report: \"" + reports[9] + "\", button off", Play.Do("earth", "wait 31"));
    }

    [Fact]
    public void AnEmbassyAgreedShowsTheTradeEnding()
    {
        Play.Game();
        Play.Research(5);
        Play.Research(7);
        Play.Say(5, 7);
        Play.Research(19);
        Play.Say(5, 19);
        Assert.Equal(new[] { 4, 25, 2, 4, 19, 1 }, GameScene.Game.List_LastAlienMessage);
        Play.Say(5, 19);
        Play.Research(17);
        Play.Research(2);
        Play.Say(17, 2);
        Assert.Equal(new[] { 6, 17, 1, 16, 1, 0 }, GameScene.Game.List_LastAlienMessage);
        Play.Say(17, 2);
        Play.Research(11);
        // Repeats the same message until the AI has counted 21 received messages.
        while (GameScene.AI.nbMessageReceive < 21)
        {
            Play.Say(5, 19);
        }
        Assert.Equal(new[] { 5, 11, 1, 11, 8, 4 }, GameScene.Game.List_LastAlienMessage);
        Play.Say(11, 2);
        Assert.Equal("shown: trade ending", Play.Do("wait 0.1"));
    }

    [Fact]
    public void AngerEndsInDestructionAndResetPlaysAgain()
    {
        Play.Game();
        // 241 seconds of silence end the game. Reset loads the scene anew, so Game is a new
        // GameManager whose ListIdea has not been filled.
        Assert.Equal("shown: destruction ending", Play.Do("wait 241"));
        Assert.Contains("Human Receive 5,14,0,0,0,0", Play.Output.ToString());
        Assert.Equal("shown: intro", Play.Do("reset"));
        Assert.Empty(GameScene.Game.ListIdea);
    }
}
