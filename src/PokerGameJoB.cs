/*
 * Maps each hand category to a predicate on the injected evaluator and returns the highest
 * category whose predicate accepts the cards, boxed as an Enum. If no predicate matches,
 * FirstOrDefault yields a default pair, so the result is the enum's zero value.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class PokerGameJoB : IPokerGame
{
    readonly PokerHandEvaluatorJoB _evaluator;
    readonly IDictionary<PokerHandJoB, Func<IEnumerable<PlayingCard>, bool>> _hands;
    public PokerGameJoB(PokerHandEvaluatorJoB evaluator)
    {
        _evaluator = evaluator;
        // Jacks_or_Better is tested by IsPair, which only counts a pair of Jacks or higher, so low
        // pairs match no entry.
        _hands = new Dictionary<PokerHandJoB, Func<IEnumerable<PlayingCard>, bool>>
        {
            {PokerHandJoB.Jacks_or_Better, _evaluator.IsPair},
            {PokerHandJoB.Two_Pair, _evaluator.IsTwoPair},
            {PokerHandJoB.Three_of_a_Kind, _evaluator.IsThreeOfKind},
            {PokerHandJoB.Straight, _evaluator.IsStraight},
            {PokerHandJoB.Flush, _evaluator.IsFlush},
            {PokerHandJoB.Full_House, _evaluator.IsFullHouse},
            {PokerHandJoB.Four_of_a_Kind, _evaluator.IsFourOfKind},
            {PokerHandJoB.Straight_Flush, _evaluator.IsStraightFlush},
            {PokerHandJoB.Royal_Flush, _evaluator.IsRoyalFlush},
        };
    }

    public Enum EvaluateHand(IEnumerable<PlayingCard> cards)
    {
        // Keys are tried from the largest enum value down and the first match wins, so a hand
        // passing several predicates, such as a royal flush also passing IsFlush, gets whichever
        // matching key is largest.
        return _hands.OrderByDescending(hand => hand.Key).FirstOrDefault(hand => hand.Value(cards)).Key;
    }
}
