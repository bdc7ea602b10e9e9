/*
 * Classifies poker hands in which a joker is wild, including pair and two-pair tests where the
 * single pair must be king or higher. The tests follow the deuces-wild evaluator with jokers as
 * the wilds. The wild branches of the kind and royal tests cover one or two jokers, and other
 * counts take the natural paths. The tests share no state, and each call regroups the passed
 * cards.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Support joker wild card
/// </summary>
public class PokerHandEvaluatorJW {

    /// <summary>
    /// Jokers are dropped before grouping, so groups count natural cards only.
    /// </summary>
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> GroupByNominalValue (IEnumerable<PlayingCard> cards) {
        return cards.Where (card => card.Value != NominalValue.Joker).GroupBy (card => card.Value);
    }

    /// <summary>
    /// Keeps every card that compares at or above King without removing jokers, so IsPair checks
    /// the group key itself.
    /// </summary>
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> GroupByNominalValueKingPairs (IEnumerable<PlayingCard> cards) {
        return cards.Where (card => card.Value.CompareTo (NominalValue.King) >= 0).GroupBy (card => card.Value);
    }

    private int CountWild (IEnumerable<PlayingCard> cards) {
        return cards.Where (c => c.Value == NominalValue.Joker).Count ();
    }

    /// <summary>
    /// The count must be exactly two, so a triplet is not a pair.
    /// </summary>
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> Pairs (IEnumerable<PlayingCard> cards) {
        return GroupByNominalValue (cards).Where (group => group.Count () == 2);
    }

    private IEnumerable<IGrouping<NominalValue, PlayingCard>> KingPairs (IEnumerable<PlayingCard> cards) {
        return GroupByNominalValueKingPairs (cards).Where (group => group.Count () == 2);
    }

    private IEnumerable<IGrouping<NominalValue, PlayingCard>> Triplets (IEnumerable<PlayingCard> cards) {
        return GroupByNominalValue (cards).Where (group => group.Count () == 3);
    }

    private IEnumerable<IGrouping<Suits, PlayingCard>> Suits (IEnumerable<PlayingCard> cards) {
        return cards.Where (card => card.Value != NominalValue.Joker).GroupBy (card => card.Suit);
    }

    #region HAND_IDENTIFIERS
    /// <summary>
    /// A pair pays only for a single qualifying high pair, and no triplet may be present; one joker
    /// pairs with a king or an ace.
    /// </summary>
    public bool IsPair (IEnumerable<PlayingCard> cards) {
        // Example: K,K,4,7,9 passes through its single king pair. Joker,A,5,7,9 passes because one
        // joker meets a card at or above King. Any natural triplet fails both.
        return (KingPairs (cards).Count () == 1 || CountWild (cards) == 1 && GroupByNominalValueKingPairs (cards).Any (group => group.Key != NominalValue.Joker)) && !Triplets (cards).Any ();
    }

    /// <summary>
    /// Counts only natural pairs of any rank, and there must be exactly two; jokers add nothing.
    /// </summary>
    public bool IsTwoPair (IEnumerable<PlayingCard> cards) {
        return Pairs (cards).Count () == 2;
    }

    /// <summary>
    /// One joker needs exactly one natural pair, and two jokers make three with any card.
    /// </summary>
    public bool IsThreeOfKind (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) > 0) {
            if (CountWild (cards) == 1)
                return Pairs (cards).Count () == 1;
            else if (CountWild (cards) == 2)
                return true;
        }

        // Needs exactly one triplet and no pair, so a full house does not pass.
        return Triplets (cards).Count () == 1 && !Pairs (cards).Any ();
    }

    /// <summary>
    /// One joker needs a triplet and two need a pair. More jokers fall to the natural check.
    /// </summary>
    public bool IsFourOfKind (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) > 0) {
            if (CountWild (cards) == 1)
                return Triplets (cards).Count () == 1;
            else if (CountWild (cards) == 2)
                return Pairs (cards).Count () == 1;
        }

        return GroupByNominalValue (cards).Any (group => group.Count () >= 4);
    }

    /// <summary>
    /// One joker needs four of a rank and two need a triplet; any other count gives false.
    /// </summary>
    public bool IsFiveOfKind (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) > 0) {
            if (CountWild (cards) == 1)
                return GroupByNominalValue (cards).Any (group => group.Count () >= 4);
            else if (CountWild (cards) == 2)
                return Triplets (cards).Count () == 1;
        }

        return false;
    }

    public bool IsFlush (IEnumerable<PlayingCard> cards) {
        // Example: four spades and one joker give 4 + 1 = 5.
        return this.Suits (cards).Any (suit => suit.Count () + CountWild (cards) >= 5);
    }

    /// <summary>
    /// One joker lifts either of two natural pairs to three. Otherwise a natural pair and a triplet
    /// are required.
    /// </summary>
    public bool IsFullHouse (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) == 1)
            return Pairs (cards).Count () == 2; // Finds pair + another pair
        else
            return Pairs (cards).Any () && Triplets (cards).Any ();
    }

    public bool IsStraight (IEnumerable<PlayingCard> cards) {
        IEnumerable<IGrouping<NominalValue, PlayingCard>> groupByNominalValueSorted = GroupByNominalValue (cards);
        var orderedEnumerable = groupByNominalValueSorted.OrderBy (group => group.Key);
        List<PlayingCard> distinctCards = new List<PlayingCard> ();
        foreach (IGrouping<NominalValue, PlayingCard> grouping in orderedEnumerable) {
            distinctCards.Add (grouping.First ());
        }

        if (CountWild (cards) > 0) {
            // Two natural cards sharing a rank leave too few distinct ranks. For example, one
            // joker with 8,8,9,10 gives 3 < 4.
            if (groupByNominalValueSorted.Count () < 5 - CountWild (cards))
                return false;
            else if (CountWild (cards) == 4)
                return true;
            else {
                int[] values = new int[distinctCards.Count];
                for (int i = 0; i < distinctCards.Count; i++) {
                    values [i] = (int) distinctCards [i].Value;
                }
                System.Array.Sort (values);
                // With one to three jokers, the check above leaves at least two distinct ranks, so
                // gaps has at least one entry.
                int[] gaps = new int[values.Length - 1];
                for (int i = 0; i < values.Length - 1; i++) {
                    gaps [i] = values [i + 1] - values [i];
                }
                // The jokers fill every rank missing in the gaps; for example, 9,J,Q,K with one
                // joker gives gaps 2,1,1, one rank missing. An ace also counts low below five.
                return gaps.Sum () - gaps.Length <= CountWild (cards)
                || values [values.Length - 1] == (int) NominalValue.Ace && values [values.Length - 2] <= (int) NominalValue.Five;
            }
        }

        // Without jokers, five distinct consecutive values are needed; the ace also counts low
        // after two to five.
        if (distinctCards.Count == 5)
            return distinctCards [0].Value + 1 == distinctCards [1].Value 
            && distinctCards [1].Value + 1 == distinctCards [2].Value 
            && distinctCards [2].Value + 1 == distinctCards [3].Value 
            && (distinctCards [3].Value + 1 == distinctCards [4].Value || distinctCards [3].Value == NominalValue.Five && distinctCards [4].Value == NominalValue.Ace);

        return false;
    }

    public bool IsStraightFlush (IEnumerable<PlayingCard> cards) {
        // Both tests run on the same whole hand, and each adds the jokers to its own count.
        return IsFlush (cards) && IsStraight (cards);
    }

    public bool IsWildRoyalFlush (IEnumerable<PlayingCard> cards) {
        bool isWildRoyalFlush = false;

        if (CountWild (cards) > 0) {
            isWildRoyalFlush = this.IsStraightFlush (cards);
            IEnumerable<PlayingCard> nonWild = cards.Where (card => card.Value != NominalValue.Joker);

            // Besides the straight flush, the natural cards must be ten or higher and their enum
            // values must reach a sum threshold, which is lower for two jokers than for one. With
            // no jokers the result stays false. With three or more jokers, only the straight flush
            // test applies.
            if (CountWild (cards) == 1)
                isWildRoyalFlush &= nonWild.Sum (v => (int) v.Value) >= 38 && nonWild.Min (v => v.Value) >= NominalValue.Ten;
            else if (CountWild (cards) == 2)
                isWildRoyalFlush &= nonWild.Sum (v => (int) v.Value) >= 27 && nonWild.Min (v => v.Value) >= NominalValue.Ten;
        }

        return isWildRoyalFlush;
    }

    /// <summary>
    /// A natural royal flush is a straight flush from ten to ace with no jokers.
    /// </summary>
    public bool IsNaturalRoyalFlush (IEnumerable<PlayingCard> cards) {
        // Without jokers the straight needs five consecutive ranks, so a lowest card of ten fixes
        // ten to ace.
        if (this.IsStraightFlush (cards) && cards.Min (card => card.Value) == NominalValue.Ten && CountWild (cards) == 0)
            return true;
        else
            return false;
    }
    #endregion
}
