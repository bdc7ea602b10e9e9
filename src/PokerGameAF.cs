using System;
using System.Collections.Generic;
using System.Linq;

public class PokerGameAF : IPokerGame
{
    private readonly PokerHandEvaluatorAF _evaluator;
    private readonly IDictionary<PokerHandAF, Func<IEnumerable<PlayingCard>, bool>> _hands;

    public PokerGameAF(PokerHandEvaluatorAF evaluator)
    {
        _evaluator = evaluator;
        _hands = new Dictionary<PokerHandAF, Func<IEnumerable<PlayingCard>, bool>>
        {
            {PokerHandAF.Jacks_or_Better, _evaluator.IsPair},
            {PokerHandAF.Two_Pair, _evaluator.IsTwoPair},
            {PokerHandAF.Three_of_a_Kind, _evaluator.IsThreeOfKind},
            {PokerHandAF.Straight, _evaluator.IsStraight},
            {PokerHandAF.Flush, _evaluator.IsFlush},
            {PokerHandAF.Full_House, _evaluator.IsFullHouse},
            {PokerHandAF.Four_2s_Thru_10s, _evaluator.IsFour2sTo10s},
            {PokerHandAF.Four_Js_Qs_Ks, _evaluator.IsFourJsToKs},
            {PokerHandAF.Four_Aces, _evaluator.IsFourAces},
            {PokerHandAF.Straight_Flush, _evaluator.IsStraightFlush},
            {PokerHandAF.Royal_Flush, _evaluator.IsRoyalFlush}
        };
    }


    /// <summary>
    /// Checks hands from highest to lowest enum value and returns the first that matches. A lower
    /// evaluator need not exclude stronger hands; for example, four aces also passes IsPair. If
    /// nothing matches, the default pair's Key is value 0, no hand.
    /// </summary>
    public Enum EvaluateHand(IEnumerable<PlayingCard> cards)
    {
        return _hands.OrderByDescending(hand => hand.Key).FirstOrDefault(hand => hand.Value(cards)).Key;
    }
}
