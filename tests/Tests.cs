using UnityEngine;
using Xunit;
using static CardScript;

// One class, so that no two tests share the stand-in's static scene at once.
public class Tests
{
    readonly GameManager gm;
    GameObject card;

    public Tests()
    {
        // GameObject.loaded is static and tag lookups search it, so objects left from an earlier
        // test would be found here too.
        GameObject.loaded.Clear();
        gm = Example.FirstScene();
        card = Example.Level();
    }

    // A card that matches the GameManager's own card (RED STAR 3) in the fields that are true.
    static GameObject Card(bool color = true, bool shape = true, bool number = true) =>
        Example.Card(color ? COLOR.RED : COLOR.YELLOW, shape ? SHAPE.STAR : SHAPE.CIRCLE, number ? 3 : 1).gameObject;
    static GameObject Different() => Card(false, false, false);
    void Round(GameObject touched) => Example.Round(card, touched, new Vector3(3, 4, 0));

    [Fact]
    public void RoundStartHidesTheScreensAndTakesTheCardTaggedCard()
    {
        // Cleared again so that the card tagged "card" exists before FirstScene. The manager then
        // takes that YELLOW CIRCLE 1 card as its own, so a Different card now matches and wins.
        GameObject.loaded.Clear();
        Different().tag = "card";
        var manager = Example.FirstScene();
        Assert.False(manager.win_screen.activeSelf || manager.lose_screen.activeSelf);
        card = Example.Level();
        Round(Different());
        Assert.True(manager.win_screen.activeSelf);
    }

    [Fact]
    public void DragResetsTheRoundFollowsTheMouseAndSwapsTheSprites()
    {
        Round(Card());
        card = Example.Level();
        // After a won round, a new level must leave time running and the win screen hidden before
        // the drag starts.
        Assert.Equal((1f, false), (Time.timeScale, gm.win_screen.activeSelf));
        var dragging = card.GetComponent<DraggingScript>();
        card.SendMessage("OnMouseDown");
        Assert.Equal((true, false), (dragging.picked_sprite.activeSelf, dragging.not_picked_sprite.activeSelf));
        Round(Card());
        Assert.Equal((new Vector3(3, 4, 0), false, true),
            (card.transform.position, dragging.picked_sprite.activeSelf, dragging.not_picked_sprite.activeSelf));
    }

    [Theory]
    [InlineData(GameManager.MODE.COLOR, true, false, false)]
    [InlineData(GameManager.MODE.SHAPE, false, true, false)]
    [InlineData(GameManager.MODE.NUMBER, false, false, true)]
    public void EachModeComparesItsOwnField(GameManager.MODE mode, bool color, bool shape, bool number)
    {
        gm.mode = mode;
        Round(Card(color, shape, number));
        Assert.True(gm.win_screen.activeSelf);
        card = Example.Restart();
        Round(Card(!color, !shape, !number));
        Assert.True(gm.lose_screen.activeSelf);
    }

    [Fact]
    public void StackingAMatchingCardWinsStopsTimeAndIsJudgedOnceUntilReload()
    {
        Round(Card());
        Assert.Equal((true, false, 1, 0f), (gm.win_screen.activeSelf, gm.lose_screen.activeSelf, gm.winning_streak, Time.timeScale));
        // After the exit, a Different card must not lose, because the round was already judged.
        card.SendMessage("OnCollisionExit", new Collision());
        Round(Different());
        Assert.Equal((false, 1), (gm.lose_screen.activeSelf, gm.winning_streak));
        // After the reload, the next Update judges again against the Different card it touches, so
        // the round loses and the streak drops to 0.
        gm.ReloadScene();
        card.SendMessage("Update");
        Assert.Equal((true, 0, 0f), (gm.lose_screen.activeSelf, gm.winning_streak, Time.timeScale));
    }

    [Fact]
    public void OnlyTheFirstCardTouchedCounts()
    {
        // The bare GameObject has no components, so Card() is the first card touched, and the
        // Different card that follows is ignored.
        foreach (var touched in new[] { new GameObject(), Card(), Different() })
            card.SendMessage("OnCollisionEnter", new Collision { gameObject = touched });
        card.SendMessage("Update");
        Assert.True(gm.win_screen.activeSelf);
    }

    [Fact]
    public void TheSixthWinInARowResetsTheStreak()
    {
        for (int round = 1; round <= 6; round++)
        {
            card = Example.Restart();
            Round(Card());
            // For rounds 1 to 5 the streak is 1 to 5; on round 6, 6 % 6 = 0.
            Assert.Equal(round % 6, gm.winning_streak);
        }
    }

    [Fact]
    public void RestartReloadsTheLevelAndKeepsTheManager()
    {
        Round(Card());
        var mode = gm.mode;
        Example.button.RestartButton();
        Assert.Equal((false, 1f, mode, 1), (gm.win_screen.activeSelf, Time.timeScale, gm.mode, gm.winning_streak));
        // Only the manager object survives LoadScene, since only kept objects remain.
        Assert.Equal(new[] { gm.gameObject }, GameObject.loaded);
    }
}
