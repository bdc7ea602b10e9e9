using System;
using System.Collections.Generic;
using System.Linq;

public class PokerGameDB : IPokerGame
{
    private readonly PokerHandEvaluatorDB _evaluator;
    private readonly IDictionary<PokerHandDB, Func<IEnumerable<PlayingCard>, bool>> _hands;

    public PokerGameDB(PokerHandEvaluatorDB evaluator)
    {
        _evaluator = evaluator;
        _hands = new Dictionary<PokerHandDB, Func<IEnumerable<PlayingCard>, bool>>
        {
            {PokerHandDB.Jacks_or_Better, _evaluator.IsPair},
            {PokerHandDB.Two_Pair, _evaluator.IsTwoPair},
            {PokerHandDB.Three_of_a_Kind, _evaluator.IsThreeOfKind},
            {PokerHandDB.Straight, _evaluator.IsStraight},
            {PokerHandDB.Flush, _evaluator.IsFlush},
            {PokerHandDB.Full_House, _evaluator.IsFullHouse},
            {PokerHandDB.Four_5s_Thru_Kings, _evaluator.IsFour5sToKs},
            {PokerHandDB.Four_2s_3s_4s, _evaluator.IsFour2sTo4s},
            {PokerHandDB.Four_Aces, _evaluator.IsFourAces},
            {PokerHandDB.Straight_Flush, _evaluator.IsStraightFlush},
            {PokerHandDB.Royal_Flush, _evaluator.IsRoyalFlush}
        };
    }

    /// <summary>
    /// Evaluators are tried from the highest enum value down, so Four_Aces is checked before
    /// Four_2s_3s_4s. If none match, the result is value 0, no hand, from the default pair.
    /// </summary>
    public Enum EvaluateHand(IEnumerable<PlayingCard> cards)
    {
        return _hands.OrderByDescending(hand => hand.Key).FirstOrDefault(hand => hand.Value(cards)).Key;
    }
}
