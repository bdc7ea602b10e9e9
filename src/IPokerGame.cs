using System.Collections.Generic;

/// <summary>
/// Names a five-card hand by one variant's rules, as a value of that variant's hand enum.
/// </summary>
public interface IPokerGame
{
    System.Enum EvaluateHand(IEnumerable<PlayingCard> cards);
}
