/*
 * Holds each poker variant's hand ranking and its payout multiplier per coin. Each enum orders one
 * variant's hands from weakest, at 1, to strongest, which leaves 0 for no hand. The static
 * constructor fills one dictionary per variant, keyed by that variant's enum. Get takes a hand
 * from one of these enums, the coins bet and the variant, and returns the multiplier times the
 * bet. The exception is the top hand at a five-coin bet, which pays a fixed amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public enum PokerHandJoB
{
    Jacks_or_Better = 1,
    Two_Pair,
    Three_of_a_Kind,
    Straight,
    Flush,
    Full_House,
    Four_of_a_Kind,
    Straight_Flush,
    Royal_Flush
}

public enum PokerHandDW
{
    Three_of_a_Kind = 1,
    Straight,
    Flush,
    Full_House,
    Four_of_a_Kind,
    Straight_Flush,
    Five_of_a_Kind,
    Wild_Royal_Flush,
    Four_Deuces,
    Natural_Royal_Flush
}

public enum PokerHandAF
{
    Jacks_or_Better = 1,
    Two_Pair,
    Three_of_a_Kind,
    Straight,
    Flush,
    Full_House,
    Four_2s_Thru_10s,
    Four_Js_Qs_Ks,
    Four_Aces,
    Straight_Flush,
    Royal_Flush
}

public enum PokerHandDB
{
    Jacks_or_Better = 1,
    Two_Pair,
    Three_of_a_Kind,
    Straight,
    Flush,
    Full_House,
    Four_5s_Thru_Kings,
    Four_2s_3s_4s,
    Four_Aces,
    Straight_Flush,
    Royal_Flush
}

public enum PokerHandJW
{
    Kings_or_Better = 1,
    Two_Pair,
    Three_of_a_Kind,
    Straight,
    Flush,
    Full_House,
    Four_of_a_Kind,
    Straight_Flush,
    Wild_Royal_Flush,
    Five_of_a_Kind,
    Natural_Royal_Flush
}

public static class PayTable
{
    /// <summary>
    /// Short rank labels: digits for Two through Ten and single letters for Jack through Ace,
    /// exposed read-only through NominalText.
    /// </summary>
    private static Dictionary<NominalValue, string> nominalText;
    public static Dictionary<PokerHandJoB, int> PtJoB { get; private set; }
    public static Dictionary<PokerHandDW, int> PtDW { get; private set; }
    /// <summary>
    /// All American reuses the Jacks or Better hand enum but has its own multipliers.
    /// </summary>
    public static Dictionary<PokerHandJoB, int> PtAA { get; private set; }
    public static Dictionary<PokerHandAF, int> PtAF { get; private set; }
    public static Dictionary<PokerHandDB, int> PtDB { get; private set; }
    public static Dictionary<PokerHandJW, int> PtJW { get; private set; }
    public static Dictionary<NominalValue, string> NominalText { get { return nominalText; } }

    static PayTable()
    {
        PtJoB = new Dictionary<PokerHandJoB, int>
        {
            {PokerHandJoB.Jacks_or_Better, 1},
            {PokerHandJoB.Two_Pair, 2},
            {PokerHandJoB.Three_of_a_Kind, 3},
            {PokerHandJoB.Straight, 4},
            {PokerHandJoB.Flush, 6},
            {PokerHandJoB.Full_House, 9},
            {PokerHandJoB.Four_of_a_Kind, 25},
            {PokerHandJoB.Straight_Flush, 50},
            {PokerHandJoB.Royal_Flush, 250}
        };

        PtDW = new Dictionary<PokerHandDW, int>
        {
            {PokerHandDW.Three_of_a_Kind, 1},
            {PokerHandDW.Straight, 2},
            {PokerHandDW.Flush, 2},
            {PokerHandDW.Full_House, 3},
            {PokerHandDW.Four_of_a_Kind, 5},
            {PokerHandDW.Straight_Flush, 9},
            {PokerHandDW.Five_of_a_Kind, 15},
            {PokerHandDW.Wild_Royal_Flush, 25},
            {PokerHandDW.Four_Deuces, 200},
            {PokerHandDW.Natural_Royal_Flush, 300}
        };

        // Straight, Flush and Full_House all pay 8 here, and Two_Pair pays the same 1 as
        // Jacks_or_Better.
        PtAA = new Dictionary<PokerHandJoB, int>
        {
            {PokerHandJoB.Jacks_or_Better, 1},
            {PokerHandJoB.Two_Pair, 1},
            {PokerHandJoB.Three_of_a_Kind, 3},
            {PokerHandJoB.Straight, 8},
            {PokerHandJoB.Flush, 8},
            {PokerHandJoB.Full_House, 8},
            {PokerHandJoB.Four_of_a_Kind, 34},
            {PokerHandJoB.Straight_Flush, 200},
            {PokerHandJoB.Royal_Flush, 250}
        };

        // Payout need not rise with enum value: Four_Aces pays 80, while the higher-ranked
        // Straight_Flush pays 50. Ranking comes from the enum and payout from this table.
        PtAF = new Dictionary<PokerHandAF, int>
        {
            {PokerHandAF.Jacks_or_Better, 1},
            {PokerHandAF.Two_Pair, 2},
            {PokerHandAF.Three_of_a_Kind, 3},
            {PokerHandAF.Straight, 4},
            {PokerHandAF.Flush, 5},
            {PokerHandAF.Full_House, 8},
            {PokerHandAF.Four_2s_Thru_10s, 25},
            {PokerHandAF.Four_Js_Qs_Ks, 40},
            {PokerHandAF.Four_Aces, 80},
            {PokerHandAF.Straight_Flush, 50},
            {PokerHandAF.Royal_Flush, 250}
        };

        PtDB = new Dictionary<PokerHandDB, int>
        {
            {PokerHandDB.Jacks_or_Better, 1},
            {PokerHandDB.Two_Pair, 1},
            {PokerHandDB.Three_of_a_Kind, 3},
            {PokerHandDB.Straight, 5},
            {PokerHandDB.Flush, 7},
            {PokerHandDB.Full_House, 10},
            {PokerHandDB.Four_5s_Thru_Kings, 50},
            {PokerHandDB.Four_2s_3s_4s, 80},
            {PokerHandDB.Four_Aces, 160},
            {PokerHandDB.Straight_Flush, 50},
            {PokerHandDB.Royal_Flush, 250}
        };

        PtJW = new Dictionary<PokerHandJW, int>
        {
            {PokerHandJW.Kings_or_Better, 1},
            {PokerHandJW.Two_Pair, 2},
            {PokerHandJW.Three_of_a_Kind, 2},
            {PokerHandJW.Straight, 3},
            {PokerHandJW.Flush, 5},
            {PokerHandJW.Full_House, 7},
            {PokerHandJW.Four_of_a_Kind, 20},
            {PokerHandJW.Straight_Flush, 50},
            {PokerHandJW.Wild_Royal_Flush, 100},
            {PokerHandJW.Five_of_a_Kind, 200},
            {PokerHandJW.Natural_Royal_Flush, 400}
        };

		nominalText = new Dictionary<NominalValue, string>
		{
			{NominalValue.Two,   "2"},
			{NominalValue.Three, "3"},
			{NominalValue.Four,  "4"},
			{NominalValue.Five,  "5"},
			{NominalValue.Six,   "6"},
			{NominalValue.Seven, "7"},
			{NominalValue.Eight, "8"},
			{NominalValue.Nine,  "9"},
			{NominalValue.Ten,  "10"},
			{NominalValue.Jack,  "J"},
			{NominalValue.Queen, "Q"},
			{NominalValue.King,  "K"},
			{NominalValue.Ace,   "A"}
		};
    }

    /// <summary>
    /// hand must be a boxed value of the enum that matches game, with PokerHandJoB serving both
    /// JackOrBetter and AllAmerican. A GameType with no case returns 0. Value 0, no hand, is not a
    /// key in any table, so the dictionary indexer throws KeyNotFoundException for it.
    /// </summary>
    public static int Get(System.Enum hand, int bet, GameType game)
    {
        var money = 0;

        switch (game)
        {
            case GameType.JackOrBetter:
                // Enum.GetValues returns values sorted by magnitude, so Last() is the top hand,
                // Royal_Flush. At five coins it pays 4000 instead of 250 × 5 = 1250, while at four
                // coins it pays 250 × 4 = 1000. Equals also requires the same enum type, so a
                // value from another hand enum never matches here.
                if (hand.Equals(Enum.GetValues(typeof(PokerHandJoB)).Cast<PokerHandJoB>().Last()) && bet == 5)
                {
                    money = 4000;
                }
                else
                {
                    // Example: Full_House with 3 coins gives 9 × 3 = 27.
                    money = PtJoB[(PokerHandJoB)hand] * bet;
                }
                break;
            case GameType.DeucesWild:
                // The top Deuces Wild hand is Natural_Royal_Flush, and five coins pay 4000 rather
                // than 300 × 5 = 1500.
                if (hand.Equals(Enum.GetValues(typeof(PokerHandDW)).Cast<PokerHandDW>().Last()) && bet == 5)
                {
                    money = 4000;
                }
                else
                {
                    money = PtDW[(PokerHandDW)hand] * bet;
                }
                break;
            case GameType.AllAmerican:
                if (hand.Equals(Enum.GetValues(typeof(PokerHandJoB)).Cast<PokerHandJoB>().Last()) && bet == 5)
                {
                    money = 4000;
                }
                else
                {
                    money = PtAA[(PokerHandJoB)hand] * bet;
                }
                break;
            case GameType.AcesAndFaces:
                // Royal_Flush is the last value in both PokerHandAF and PokerHandDB, so the same
                // five-coin rule applies to those two variants.
                if (hand.Equals(Enum.GetValues(typeof(PokerHandAF)).Cast<PokerHandAF>().Last()) && bet == 5)
                {
                    money = 4000;
                }
                else
                {
                    money = PtAF[(PokerHandAF)hand] * bet;
                }
                break;
            case GameType.DoubleBonusPoker:
                if (hand.Equals(Enum.GetValues(typeof(PokerHandDB)).Cast<PokerHandDB>().Last()) && bet == 5)
                {
                    money = 4000;
                }
                else
                {
                    money = PtDB[(PokerHandDB)hand] * bet;
                }
                break;
            case GameType.JokerWildPoker:
                // Joker Wild's top hand, Natural_Royal_Flush, pays 4700 at five coins rather than
                // 400 × 5 = 2000. It is the only fixed amount that is not 4000.
                if (hand.Equals(Enum.GetValues(typeof(PokerHandJW)).Cast<PokerHandJW>().Last()) && bet == 5)
                {
                    money = 4700;
                }
                else
                {
                    money = PtJW[(PokerHandJW)hand] * bet;
                }
                break;
        }

        // bet is not range-checked: a bet of 0 returns 0, and a bet of 6 gets the plain multiplier
        // rather than the fixed amount.
        return money;
    }
}
