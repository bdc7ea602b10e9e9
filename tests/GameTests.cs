/*
 * Plays the example's scene as a player would and checks what is shown and what is saved. Each
 * test seeds the saved credits and bet, and picks a variant through Play.StartGame. It then sends
 * commands such as "click Draw" or "wait 1" through Scene.Run and reads each named object's
 * committed text through Play.Text. Two tests start the example as a second program, which gets
 * this process's preferences path through its environment, and search what it prints.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// A player's jobs on the example's scene, from the main menu to the payout.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Turns a hand value into the text the screen shows: a nonzero value gives its name with
    /// underscores as spaces, so Three_of_a_Kind becomes "Three of a Kind", and zero, the hand that
    /// pays nothing, gives null.
    /// </summary>
    static string Named(Enum hand)
    {
        return (int)(object)hand > 0 ? hand.ToString().Replace("_", " ") : null;
    }

    [Fact]
    public void TheMainMenuShowsTheSixVariants()
    {
        Scene.Start();
        Assert.Equal(new[] { "AA", "AF", "DBP", "DW", "JoB", "JWP" }, Scene.OnScreen().Select(g => g.name));
    }

    [Fact]
    public void AVariantShowsItsLogoTableAndTheSavedCreditsAndBet()
    {
        // Saved credits 42 and bet 3 show unchanged, DW shows only its own pay table, and no hor
        // marker appears before a draw.
        Play.StartGame("DW", 42, 3);
        Assert.Equal("DeucesWild", Play.Shown("logo").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.NotNull(Play.Shown("PayTableDW"));
        Assert.Null(Play.Shown("PayTableJoB"));
        Assert.Null(Play.Shown("hor"));
        Assert.Equal("42", Play.Text("CreditsAmountText"));
        Assert.Equal("3", Play.Text("BetAmountText"));

        Scene.Run("click Menu");
        // A saved balance of zero is expected to show as 100 once a variant is picked.
        PlayerPrefs.SetInt("credits", 0);
        Scene.Run("click JoB");
        Assert.Equal("100", Play.Text("CreditsAmountText"));
        Assert.NotNull(Play.Shown("PayTableJoB"));
        Assert.Null(Play.Shown("PayTableDW"));
    }

    [Fact]
    public void BetOneStepsAndWrapsBetMaxSetsFiveAndTheMarkerFollows()
    {
        Play.StartGame("JoB", 100, 4);
        Func<float> marker = () => Play.Shown("vert").transform.position.x;
        float atFour = marker();
        Scene.Run("click BetOne");
        Assert.Equal("5", Play.Text("BetAmountText"));
        // Each bet step moves the marker 0.3223 along x, compared to three decimals. Wrapping from
        // 5 to 1 leaves it three steps left of where it stood at bet 4.
        Assert.Equal(0.3223f, marker() - atFour, 3);
        Scene.Run("click BetOne");
        Assert.Equal("1", Play.Text("BetAmountText"));
        Assert.Equal(-3 * 0.3223f, marker() - atFour, 3);
        Scene.Run("click BetMax");
        Assert.Equal("5", Play.Text("BetAmountText"));
        Assert.Equal(5, PlayerPrefs.GetInt("bet", 0));
    }

    [Fact]
    public void DrawTakesTheBetAndTurnsFiveCardsFaceUpShowingTheHandSoFar()
    {
        Play.StartGame("JoB", 100, 5);
        Scene.Run("click Draw");
        Assert.Equal("95", Play.Text("CreditsAmountText"));
        CardObj[] cards = Play.Cards();
        Assert.Equal(5, cards.Length);
        Assert.All(cards, c => Assert.Equal("card_" + c.ThisCard.Suit.ToString().ToLower(), c.GetComponent<tk2dSprite>().CurrentSpriteName));
        Assert.Equal(5, cards.Select(c => c.ThisCard).Distinct().Count());
        // The expected hand comes from the variant's own rules. A paying hand shows its name and
        // the hor marker; otherwise the tap prompt shows.
        string hand = Named(Play.Rules().EvaluateHand(cards.Select(c => c.ThisCard)));
        Assert.Equal(hand ?? "TAP TO HOLD THE CARD", Play.Text("HandText"));
        Assert.Equal(hand != null, Play.Shown("hor") != null);
        // Each second swaps the text between the prompt and the hand name. With no paying hand,
        // all three reads are the prompt.
        Scene.Run("wait 1");
        Assert.Equal("TAP TO HOLD THE CARD", Play.Text("HandText"));
        Scene.Run("wait 1");
        Assert.Equal(hand ?? "TAP TO HOLD THE CARD", Play.Text("HandText"));
    }

    [Fact]
    public void TheBetIsLoweredToTheCredits()
    {
        // With only 3 credits, a bet of 5 is cut to 3, then shown and saved, and the draw leaves
        // 0.
        Play.StartGame("JoB", 3, 5);
        Scene.Run("click Draw");
        Assert.Equal("3", Play.Text("BetAmountText"));
        Assert.Equal("0", Play.Text("CreditsAmountText"));
        Assert.Equal(3, PlayerPrefs.GetInt("bet", 0));
    }

    [Fact]
    public void ATapTogglesTheHoldBetweenDrawAndDealOnly()
    {
        Play.StartGame("JoB");
        // "1" clicks the first card, and Play.Cards takes the objects with one-character names as
        // cards. A tap before the first draw sets no hold.
        Func<bool> held = () => Play.Cards()[0].hold.renderer.enabled;
        Scene.Run("click 1");
        Assert.False(held());
        Scene.Run("click Draw");
        Scene.Run("click 1");
        Assert.True(held());
        Scene.Run("click 1");
        Assert.False(held());
    }

    [Fact]
    public void DealReplacesTheUnheldCardsNamesTheHandAndPaysItOnce()
    {
        Play.StartGame("JoB", 1000, 5);
        bool won = false;
        // Rounds repeat until one pays, at most 100, and the test fails if none does.
        for (int round = 0; round < 100 && !won; round++)
        {
            Scene.Run("click Draw");
            PlayingCard[] dealt = Play.Cards().Select(c => c.ThisCard).ToArray();
            int credits = int.Parse(Play.Text("CreditsAmountText"));
            Scene.Run("click 1");
            Scene.Run("click Deal");
            PlayingCard[] final = Play.Cards().Select(c => c.ThisCard).ToArray();
            // The held first card must be the same object after Deal, and none of the four new
            // cards may come from the first deal.
            Assert.Same(dealt[0], final[0]);
            Assert.Empty(final.Skip(1).Intersect(dealt));
            Enum hand = Play.Rules().EvaluateHand(final);
            // The expected win comes from the JoB pay table at bet 5, or is 0 with Game Over
            // shown. Credits after Deal must equal credits after Draw plus the win, both on screen
            // and saved.
            int win = Named(hand) == null ? 0 : PayTable.Get(hand, 5, GameType.JackOrBetter);
            Assert.Equal(Named(hand) ?? "Game Over", Play.Text("HandText"));
            Assert.Equal(credits + win, int.Parse(Play.Text("CreditsAmountText")));
            Assert.Equal(credits + win, PlayerPrefs.GetInt("credits", 0));
            won = win > 0;
        }
        Assert.True(won);
    }

    [Fact]
    public void CreditsAndBetAreThereWhenTheProgramStartsAgain()
    {
        Play.StartGame("JoB", 100, 5);
        // BetOne wraps the bet from 5 to 1, so the second program must print these credits and a
        // bet of 1.
        Scene.Run("click BetOne");
        Scene.Run("click Draw");
        Scene.Run("click Deal");
        string output = Play.RunProgram("click JoB\n");
        Assert.Contains("CreditsAmountText: " + Play.Text("CreditsAmountText") + Environment.NewLine, output);
        Assert.Contains("BetAmountText: 1" + Environment.NewLine, output);
    }

    [Fact]
    public void AtZeroCreditsAnAdIsShownAndRefillsThem()
    {
        // Counts the handlers on AdMobAndroidManager's private static event through reflection,
        // giving 0 while none is attached.
        Func<int> adHandlers = () => (typeof(AdMobAndroidManager).GetField("interstitialReceivedAdEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) as Delegate)?.GetInvocationList().Length ?? 0;
        int before = adHandlers();
        Play.StartGame("JoB", 5, 5);
        // At 5 credits and bet 5, rounds run until Please wait, at most 100. After that, one more
        // ad handler must be attached and credits refilled to 100 and saved.
        for (int round = 0; round < 100 && Play.Text("HandText") != "Please wait"; round++)
        {
            Scene.Run("click Draw");
            Scene.Run("click Deal");
        }
        Assert.Equal("Please wait", Play.Text("HandText"));
        Assert.Equal(before + 1, adHandlers());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<AdMobAndroidManager>());
        Assert.Equal("100", Play.Text("CreditsAmountText"));
        Assert.Equal(100, PlayerPrefs.GetInt("credits", 0));
        Scene.Run("click Draw");
        Assert.Equal("95", Play.Text("CreditsAmountText"));
    }

    [Fact]
    public void MenuGoesBackAndEscapeQuits()
    {
        Play.StartGame("JoB");
        Scene.Run("click Menu");
        Assert.Equal(new[] { "AA", "AF", "DBP", "DW", "JoB", "JWP" }, Scene.OnScreen().Select(g => g.name));
        // The program echoes each command after "> ". After Escape the later click JoB is never
        // echoed.
        string output = Play.RunProgram("click JoB\nkey Escape\nclick JoB\n");
        Assert.Contains("> key Escape", output);
        Assert.DoesNotContain("> click JoB", output.Substring(output.IndexOf("> key Escape")));
    }
}
