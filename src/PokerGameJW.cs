/*
 * Ranks a Joker Wild hand. The constructor ties each PokerHandJW value to a predicate on the
 * evaluator it receives. EvaluateHand returns the highest-valued hand whose predicate holds, boxed
 * as System.Enum, which suits PayTable.Get with GameType.JokerWildPoker.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PokerGameJW : IPokerGame
{
    private readonly PokerHandEvaluatorJW _evaluator;
    private readonly IDictionary<PokerHandJW, Func<IEnumerable<PlayingCard>, bool>> _hands;

    public PokerGameJW(PokerHandEvaluatorJW evaluator)
    {
        _evaluator = evaluator;
        // Kings_or_Better uses the evaluator's IsPair, so which pairs qualify is decided by that
        // method.
        _hands = new Dictionary<PokerHandJW, Func<IEnumerable<PlayingCard>, bool>>
        {
            {PokerHandJW.Kings_or_Better, _evaluator.IsPair},
            {PokerHandJW.Two_Pair, _evaluator.IsTwoPair},
            {PokerHandJW.Three_of_a_Kind, _evaluator.IsThreeOfKind},
            {PokerHandJW.Straight, _evaluator.IsStraight},
            {PokerHandJW.Flush, _evaluator.IsFlush},
            {PokerHandJW.Full_House, _evaluator.IsFullHouse},
            {PokerHandJW.Four_of_a_Kind, _evaluator.IsFourOfKind},
            {PokerHandJW.Straight_Flush, _evaluator.IsStraightFlush},
            {PokerHandJW.Wild_Royal_Flush, _evaluator.IsWildRoyalFlush},
            {PokerHandJW.Five_of_a_Kind, _evaluator.IsFiveOfKind},
            {PokerHandJW.Natural_Royal_Flush, _evaluator.IsNaturalRoyalFlush}
        };
    }

    /// <summary>
    /// Five_of_a_Kind outranks Wild_Royal_Flush here, unlike Deuces Wild, because ranking follows
    /// this enum's declaration order. An unmatched hand yields value 0, no hand, from the
    /// default pair.
    /// </summary>
    public System.Enum EvaluateHand(IEnumerable<PlayingCard> cards)
    {
        // The sort runs on every call, and FirstOrDefault stops at the first true predicate. For
        // example, a hand that passes IsNaturalRoyalFlush never reaches IsPair.
        return _hands.OrderByDescending(hand => hand.Key).FirstOrDefault(hand => hand.Value(cards)).Key;
    }
}
