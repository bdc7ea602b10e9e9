/*
 * Ranks a Deuces Wild hand. The constructor pairs each PokerHandDW value with a predicate on the
 * evaluator it is given. EvaluateHand returns the strongest value whose predicate accepts the
 * cards, boxed as System.Enum, which is the type PayTable.Get and PayTableComponent.SetHand
 * accept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PokerGameDW : IPokerGame
{
    private readonly PokerHandEvaluatorDW _evaluator;
    private readonly IDictionary<PokerHandDW, Func<IEnumerable<PlayingCard>, bool>> _hands;

    public PokerGameDW(PokerHandEvaluatorDW evaluator)
    {
        _evaluator = evaluator;
        // There is no entry for a pair or two pair, so those hands evaluate to 0. Insertion order
        // here does not matter, because EvaluateHand sorts by key on every call.
        _hands = new Dictionary<PokerHandDW, Func<IEnumerable<PlayingCard>, bool>>
        {
            {PokerHandDW.Three_of_a_Kind, _evaluator.IsThreeOfKind},
            {PokerHandDW.Straight, _evaluator.IsStraight},
            {PokerHandDW.Flush, _evaluator.IsFlush},
            {PokerHandDW.Full_House, _evaluator.IsFullHouse},
            {PokerHandDW.Four_of_a_Kind, _evaluator.IsFourOfKind},
            {PokerHandDW.Straight_Flush, _evaluator.IsStraightFlush},
            {PokerHandDW.Five_of_a_Kind, _evaluator.IsFiveOfKind},
            {PokerHandDW.Wild_Royal_Flush, _evaluator.IsWildRoyalFlush},
            {PokerHandDW.Four_Deuces, _evaluator.IsFourDeuces},
            {PokerHandDW.Natural_Royal_Flush, _evaluator.IsNaturalRoyalFlush}
        };
    }

    /// <summary>
    /// Scans from Natural_Royal_Flush down, so Four_Deuces is tested before Wild_Royal_Flush and
    /// Five_of_a_Kind. If no evaluator matches, the default pair's Key, value 0 (no hand), comes
    /// back.
    /// </summary>
    public System.Enum EvaluateHand(IEnumerable<PlayingCard> cards)
    {
        // The predicates run lazily and FirstOrDefault stops at the first match, so lower-ranked
        // evaluators are not called once a higher one succeeds.
        return _hands.OrderByDescending(hand => hand.Key).FirstOrDefault(hand => hand.Value(cards)).Key;
    }
}
