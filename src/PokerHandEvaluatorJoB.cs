using System.Collections.Generic;

/// <summary>
/// Jacks or Better (also All American): the Aces and Faces checks, with one four of a kind of any
/// rank.
/// </summary>
public class PokerHandEvaluatorJoB : PokerHandEvaluatorAF
{
    public bool IsFourOfKind(IEnumerable<PlayingCard> cards)
    {
        return IsFour2sTo10s(cards) || IsFourJsToKs(cards) || IsFourAces(cards);
    }
}
