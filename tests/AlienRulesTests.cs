/*
 * Tests the alien's answers by handing messages straight to Ai_manager, without the send panel.
 * Every test first plays a fresh game and requires one fixed exchange, then sends a sequence of
 * messages and compares whole answers and AI fields with exact values. Some steps wait 5 seconds
 * so that the answers the alien makes over time appear.
 */
using System.Linq;
using Xunit;

// The alien's rules that its answers, its silence and the endings rest on: a message reaches it as the game
// hands it on, and its answer is what it sends back in the next frame.
public class AlienRulesTests
{
    /// <summary>
    /// 0.1 seconds is 5 frames. ToArray copies the list, so later answers do not change the
    /// returned value.
    /// </summary>
    static int[] Answer(params int[] message)
    {
        GameScene.AI.HumanMessageReceipe(message.ToList());
        Play.Do("wait 0.1");
        return GameScene.Game.List_LastAlienMessage.ToArray();
    }

    /// <summary>
    /// A fixed starting exchange that every test here builds on; if it fails, the rest of the test
    /// does not run.
    /// </summary>
    static void Understood()
    {
        Play.Game();
        Assert.Equal(new[] { 4, 16, 1, 16, 2, 0 }, Answer(5, 13, 0));
    }

    [Theory]
    [InlineData(new[] { 4, 1, 0 }, new[] { 5, 12, 22, 4, 1, 0 })]
    [InlineData(new[] { 4, 8, 1 }, new[] { 5, 8, 15, 15, 8, 10 })]
    [InlineData(new[] { 4, 10, 1 }, new[] { 10, 11, 26, 10, 8, 5 })]
    [InlineData(new[] { 4, 11, 1 }, new[] { 5, 11, 26, 11, 26, 26 })]
    [InlineData(new[] { 4, 5, 1 }, new[] { 1, 0, 0, 1, 1, 1 })]
    public void TheAlienAnswersQuestions(int[] question, int[] answer)
    {
        Understood();
        Assert.Equal(answer, Answer(question));
    }

    [Fact]
    public void WhoYouAreIsAskedUntilAnsweredThenBelieved()
    {
        Understood();
        Answer(4, 1, 0);
        // After the first question, asking again gives the answer that the theory above expects.
        Assert.Equal(new[] { 5, 12, 22, 4, 1, 0 }, Answer(4, 5, 0));
        Assert.Equal(new[] { 4, 13, 0, 16, 2, 0 }, Answer(5, 13, 0));
        Assert.True(GameScene.AI.knowHuman);
        Assert.Equal(13, GameScene.AI.believeHumanIs);
    }

    [Theory]
    [InlineData(new[] { 19, 2, 0 }, 2, new[] { 4, 25, 2, 5, 25, 2 })]
    [InlineData(new[] { 5, 18, 0 }, -1, new[] { 4, 25, 3, 5, 3, 3 })]
    [InlineData(new[] { 5, 13, 0 }, 1, new[] { 4, 25, 2, 4, 19, 1 })]
    public void PeaceIsAskedOnceItIsNamed(int[] reply, int pacific, int[] answer)
    {
        Understood();
        Answer(5, 19, 0);
        Play.Do("wait 5");
        Assert.Equal(new[] { 4, 25, 2, 4, 19, 1 }, GameScene.Game.List_LastAlienMessage);
        // Only output printed after this point is checked, and it must hold exactly one "Human
        // Receive " line.
        int before = Play.Output.ToString().Length;
        Assert.Equal(answer, Answer(reply));
        Assert.Single(Play.Output.ToString().Substring(before).Split('\n'), line => line.StartsWith("Human Receive "));
        Assert.Equal(pacific, GameScene.AI.HumanWouldBePacific);
        // Threatened is expected to be true only in the case where the pacific value is -1.
        Assert.Equal(pacific == -1, GameScene.AI.Threatened);
    }

    [Fact]
    public void ARefusedTradeIsForgivenByRespect()
    {
        Understood();
        Answer(5, 19, 0);
        Play.Do("wait 5");
        Answer(19, 2, 0);
        Answer(5, 17, 0);
        Play.Do("wait 5");
        Assert.Equal(new[] { 6, 17, 1, 16, 1, 0 }, GameScene.Game.List_LastAlienMessage);
        Assert.Equal(new[] { 4, 3, 0, 4, 20, 3 }, Answer(5, 17, 3));
        // Trade is -1 after that reply and goes back to 0 after the next message.
        Assert.Equal(-1, GameScene.AI.Trade);
        Assert.Equal(new[] { 4, 7, 0, 6, 7, 0 }, Answer(5, 7, 0));
        Assert.Equal(0, GameScene.AI.Trade);
        Assert.Equal(0, GameScene.AI.HumanWouldBePacific);
    }

    [Theory]
    [InlineData(new[] { 4, 3, 0 }, new[] { 4, 3, 0, 4, 3, 0 }, 10, new[] { 16, 3, 0, 16, 3, 0 })]
    [InlineData(new[] { 4, 2, 0 }, new[] { 6, 25, 2, 0, 0, 0 }, -5, new[] { 16, 2, 0, 16, 2, 0 })]
    [InlineData(new[] { 5, 7, 0 }, new[] { 4, 7, 0, 6, 7, 0 }, -30, new[] { 16, 2, 0, 16, 2, 0 })]
    [InlineData(new[] { 5, 23, 0 }, new[] { 23, 1, 1, 23, 1, 1 }, 0, new[] { 16, 2, 0, 16, 2, 0 })]
    public void InsultComplimentRespectAndConceptAreAnsweredOnce(int[] message, int[] answer, float anger, int[] next)
    {
        Understood();
        Assert.Equal(answer, Answer(message));
        // An exact float comparison: each message must add or remove exactly this much anger.
        Assert.Equal(anger, GameScene.AI.AngryPercent);
        Assert.Equal(next, Answer(5, 13, 0));
    }

    [Fact]
    public void AngerPast30WarnsAndPast50Destroys()
    {
        Understood();
        // Four identical messages followed by a 5-second wait give one fixed message. Two more
        // give a screen holding nothing but the destruction ending.
        for (int i = 0; i < 4; i++)
        {
            Answer(4, 3, 0);
        }
        Play.Do("wait 5");
        Assert.Equal(new[] { 5, 14, 3, 4, 3, 0 }, GameScene.Game.List_LastAlienMessage);
        Answer(4, 3, 0);
        Answer(4, 3, 0);
        Assert.Equal("shown: destruction ending", Play.Do("wait 5"));
    }
}
