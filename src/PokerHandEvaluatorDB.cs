/*
 * Classifies a five-card hand from how its cards group by rank and by suit. Each public predicate
 * is tested separately and several can hold at once, e.g. a full house never passes IsThreeOfKind
 * but a straight flush passes IsFlush. The three four-of-a-kind checks split ranks as Twos to
 * Fours, Fives to Kings, and Aces.
 */
using System.Collections.Generic;
using System.Linq;

public class PokerHandEvaluatorDB
{
	//Assuming that hand has 5 cards

	private IEnumerable<IGrouping<NominalValue, PlayingCard>> GroupByNominalValue(IEnumerable<PlayingCard> cards)
	{
		// Group sizes give how many cards share each rank.
		return cards.GroupBy(card => card.Value);
	}
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> GroupByNominalValueJoBPairs(IEnumerable<PlayingCard> cards)
    {
        // Ranks below Jack in NominalValue order are dropped before grouping.
        return cards.Where(card => card.Value >= NominalValue.Jack).GroupBy(card => card.Value);
    }

    private IEnumerable<IGrouping<NominalValue, PlayingCard>> JoBPairs(IEnumerable<PlayingCard> cards)
    {
        // Only groups of exactly two count; three Kings are not a pair here.
        return GroupByNominalValueJoBPairs(cards).Where(group => group.Count() == 2);
    }
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> Pairs(IEnumerable<PlayingCard> cards)
	{
		return GroupByNominalValue(cards).Where(group => group.Count() == 2);
	}

	private IEnumerable<IGrouping<NominalValue, PlayingCard>> Triplets(IEnumerable<PlayingCard> cards)
	{
		return GroupByNominalValue(cards).Where(group => group.Count() == 3);
	}

	private IEnumerable<IGrouping<Suits, PlayingCard>> Suits(IEnumerable<PlayingCard> cards)
	{
		return cards.GroupBy(card => card.Suit);
	}


    public bool IsPair(IEnumerable<PlayingCard> cards)
    {
        // Example: K K 3 6 8 is true; 5 5 3 6 8 is false, since the pair is below Jack; A A A 2 9
        // is false because of the triplet.
        return JoBPairs(cards).Count() == 1 && !Triplets(cards).Any();
    }
    public bool IsTwoPair(IEnumerable<PlayingCard> cards)
	{
		// Exactly two two-card groups are needed; four of a kind forms one group of four and
		// fails.
		return Pairs(cards).Count() == 2;
	}

	public bool IsThreeOfKind(IEnumerable<PlayingCard> cards)
	{
		// 4 4 4 J 2 passes; 4 4 4 J J fails because a pair is present.
		return Triplets(cards).Count() == 1 && !Pairs(cards).Any();
	}
    public bool IsFour5sToKs(IEnumerable<PlayingCard> cards)
    {
        // A count of four or more is exactly four in a five-card hand; Fives through Kings fall in
        // this band.
        return GroupByNominalValue(cards).Any(group => group.Count() >= 4 && group.Key >= NominalValue.Five && group.Key <= NominalValue.King);
    }
    public bool IsFour2sTo4s(IEnumerable<PlayingCard> cards)
    {
        // The low band of Twos, Threes and Fours; its boundary is Four, not Ten.
        return GroupByNominalValue(cards).Any(group => group.Count() >= 4 && group.Key >= NominalValue.Two && group.Key <= NominalValue.Four);
    }
    public bool IsFourAces(IEnumerable<PlayingCard> cards)
    {
        return GroupByNominalValue(cards).Any(group => group.Count() >= 4 && group.Key == NominalValue.Ace);
    }

    public bool IsFlush(IEnumerable<PlayingCard> cards)
	{
		// Five or more cards of one suit, which in five cards means all of them.
		return Suits(cards).Any(suit => suit.Count() >= 5);
	}

	public bool IsFullHouse(IEnumerable<PlayingCard> cards)
	{
		// A pair and a triplet together fill all five cards.
		return Pairs(cards).Any() && Triplets(cards).Any();
	}

	public bool IsStraight(IEnumerable<PlayingCard> cards)
	{
		var distinctValues = GroupByNominalValue(cards);
		var orderedByValue = distinctValues.OrderBy(group => group.Key);
		// Five distinct rank groups are required; any repeated rank rules out a straight.
		if (orderedByValue.Count() == 5)
		{
			List<PlayingCard> distinctCards = new List<PlayingCard>();

			foreach (var group in orderedByValue)
			{
				// The first card of each rank, in ascending order, is enough to compare
				// neighbouring ranks.
				distinctCards.Add(group.First());
			}

			// Relies on NominalValue members for consecutive ranks being one apart; the Ace, sorted
			// last, also counts low after Two to Five.
			return
					distinctCards[0].Value + 1 == distinctCards[1].Value &&
					distinctCards[1].Value + 1 == distinctCards[2].Value &&
					distinctCards[2].Value + 1 == distinctCards[3].Value &&
					(distinctCards[3].Value + 1 == distinctCards[4].Value || distinctCards[3].Value == NominalValue.Five && distinctCards[4].Value == NominalValue.Ace);
		}
		return false;
	}

	/// <summary>
	/// Variant that takes grouped ranks and accepts only five consecutive ranks, so the Ace-low run
	/// is rejected.
	/// </summary>
	private bool IsStraightNoAce(IEnumerable<IGrouping<NominalValue, PlayingCard>> distinctValues)
	{
		var orderedByValue = distinctValues.OrderBy(group => group.Key);
		if (orderedByValue.Count() == 5)
		{
			List<PlayingCard> distinctCards = new List<PlayingCard>();

			foreach (var group in orderedByValue)
			{
				distinctCards.Add(group.First());
			}

			return
					distinctCards[0].Value + 1 == distinctCards[1].Value &&
					distinctCards[1].Value + 1 == distinctCards[2].Value &&
					distinctCards[2].Value + 1 == distinctCards[3].Value &&
					distinctCards[3].Value + 1 == distinctCards[4].Value;
		}
		return false;
	}

	public bool IsStraightFlush(IEnumerable<PlayingCard> cards)
	{
		// A suited A 2 3 4 5 passes here through IsStraight's Ace-low case.
		return IsFlush(cards) && IsStraight(cards);
	}

	/// <summary>
	/// The lowest card of a suited A 2 3 4 5 is Two, so only Ten to Ace passes.
	/// </summary>
	public bool IsRoyalFlush(IEnumerable<PlayingCard> cards)
	{
		// Only the straight flush from Ten to Ace of one suit counts, not the one from Ace to Five.
		return IsStraightFlush(cards) && cards.Min(card => card.Value) == NominalValue.Ten;
	}
}
