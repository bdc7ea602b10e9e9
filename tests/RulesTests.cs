/*
 * Checks each variant's hand names, pay tables and deal. The hand theory starts the variant from
 * the menu, parses the cards with Play.Hand and evaluates them with the rules the game screen
 * took. It compares the result's ToString, where "0" is what an enum prints for an unnamed zero
 * value, the non-paying hand.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The hands, pay tables and deal of each variant, through the rules that the game screen takes for it.
/// </summary>
public class RulesTests
{
    /// <summary>
    /// Each case expects the highest category that fits. In DW, "2h 2s 5c 7d 9h" uses its two
    /// deuces as 6 and 8 to make a Straight, and in JWP, "Xs Ah 2c 3d 5h" uses the joker as the 4
    /// of an ace-low straight. A pair of tens in JoB or AF gives "0".
    /// </summary>
    [Theory]
    [InlineData("JoB", "Jh Js Jc 5d 9h", "Three_of_a_Kind")]
    [InlineData("AA", "4h 4s 4c 4d 9h", "Four_of_a_Kind")]
    [InlineData("AF", "Kh Ks Kc Kd 9h", "Four_Js_Qs_Ks")]
    [InlineData("DBP", "3h 3s 3c 3d 9h", "Four_2s_3s_4s")]
    [InlineData("DW", "2h 2s Ah Kh Th", "Wild_Royal_Flush")]
    [InlineData("JWP", "Xs Ah Ad Ac 9h", "Four_of_a_Kind")]
    [InlineData("JoB", "Jh Js Jc 5d 5h", "Full_House")]
    [InlineData("JoB", "9h Kh Qh Jh Th", "Straight_Flush")]
    [InlineData("JoB", "Ah Kh Qh Jh Th", "Royal_Flush")]
    [InlineData("JoB", "Jh Js 5c 5d 9h", "Two_Pair")]
    [InlineData("AF", "5h 5s 5c 5d 9h", "Four_2s_Thru_10s")]
    [InlineData("AF", "Ah As Ac Ad 9h", "Four_Aces")]
    [InlineData("DBP", "7h 7s 7c 7d 9h", "Four_5s_Thru_Kings")]
    [InlineData("DW", "2h 2s 2c 2d 9h", "Four_Deuces")]
    [InlineData("DW", "Ah Kh Qh Jh Th", "Natural_Royal_Flush")]
    [InlineData("DW", "2h 9s 9c 9d 9h", "Five_of_a_Kind")]
    [InlineData("DW", "2h 5s 6c 8d 9h", "Straight")]
    [InlineData("DW", "2h Ks Kc 5d 5h", "Full_House")]
    [InlineData("DW", "2h 7h 9h Jh Kh", "Flush")]
    [InlineData("JWP", "Xs Xh Ac Ad Ah", "Five_of_a_Kind")]
    [InlineData("JWP", "Xs Ah Kh Qh Jh", "Wild_Royal_Flush")]
    [InlineData("JWP", "Ah Kh Qh Jh Th", "Natural_Royal_Flush")]
    [InlineData("JWP", "Xs 8h 9d Jc Qh", "Straight")]
    [InlineData("JoB", "Qh Qs 3c 5d 9h", "Jacks_or_Better")]
    [InlineData("JoB", "Th Ts 3c 5d 9h", "0")]
    [InlineData("DW", "2h 9s 9c 5d Kh", "Three_of_a_Kind")]
    [InlineData("DW", "3h 9s 9c 5d Kh", "0")]
    [InlineData("JWP", "Kh Ks 3c 5d 9h", "Kings_or_Better")]
    [InlineData("JWP", "Qh Qs 3c 5d 9h", "0")]
    [InlineData("AF", "Th Ts 3c 5d 9h", "0")]
    [InlineData("AF", "Ah 2h 3h 4h 5h", "Straight_Flush")]
    [InlineData("DBP", "Ah 2h 3h 4h 5h", "Straight_Flush")]
    [InlineData("JWP", "Ah 2h 3h 4h 5h", "Straight_Flush")]
    [InlineData("JWP", "Xs Ah 2c 3d 5h", "Straight")]
    [InlineData("DW", "2h Ah 3c 4d 5s", "Straight")]
    [InlineData("DW", "2h 2s 5c 7d 9h", "Straight")]
    [InlineData("JWP", "Xs Xh 5c 7d 9h", "Straight")]
    [InlineData("JWP", "Xs Kh 3c 5d 9h", "Kings_or_Better")]
    public void EachVariantNamesHandsByItsOwnRulesFromTheTopDown(string variant, string cards, string hand)
    {
        Play.StartGame(variant);
        Assert.Equal(hand, Play.Rules().EvaluateHand(Play.Hand(cards)).ToString());
    }

    [Theory]
    [InlineData(GameType.JackOrBetter, PokerHandJoB.Royal_Flush, 5, 4000)]
    [InlineData(GameType.JokerWildPoker, PokerHandJW.Natural_Royal_Flush, 5, 4700)]
    [InlineData(GameType.JackOrBetter, PokerHandJoB.Royal_Flush, 4, 1000)]
    [InlineData(GameType.DeucesWild, PokerHandDW.Four_Deuces, 5, 1000)]
    public void TopHandAtBetFivePaysTheBonusAndOtherHandsPayTimesTheBet(GameType game, object hand, int bet, int pay)
    {
        // The rows use different hand enums, so the hand arrives as object and is cast to Enum.
        // JoB's royal flush pays 1000 at bet 4, which is 250 times the bet, but 4000 at bet 5.
        Assert.Equal(pay, PayTable.Get((Enum)hand, bet, game));
    }

    [Fact]
    public void JokersAreDealtInJokerWildOnly()
    {
        // Deck.GetDeck is one shared deck, so it is released before each request and once more at
        // the end. Asking for 54 cards in Joker Wild must give exactly two jokers, and 52 in Jacks
        // or Better none.
        Deck deck = Deck.GetDeck;
        deck.ReleaseCards();
        Assert.Equal(2, CardGenerator.GetCards(deck, 54, GameType.JokerWildPoker).Count(c => c.Value == NominalValue.Joker));
        deck.ReleaseCards();
        Assert.DoesNotContain(CardGenerator.GetCards(deck, 52, GameType.JackOrBetter), c => c.Value == NominalValue.Joker);
        deck.ReleaseCards();
    }
}
