/*
 * Classifies poker hands in which every two is wild. Each public test counts the twos, then checks
 * whether the natural cards' rank groups or suit groups, plus that many wilds, reach the hand
 * being tested. The tests share no state and do not rank one hand above another, so callers choose
 * the order in which to try them. Every helper re-enumerates the passed cards on each call.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Support wild card 2 (Deuces Wild)
/// </summary>
public class PokerHandEvaluatorDW {

    /// <summary>
    /// Twos are dropped before grouping, so each group's size counts natural cards only.
    /// </summary>
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> GroupByNominalValue (IEnumerable<PlayingCard> cards) {
        return cards.Where (card => card.Value != NominalValue.Two).GroupBy (card => card.Value);
    }

    private int CountWild (IEnumerable<PlayingCard> cards) {
        return cards.Where (c => c.Value == NominalValue.Two).Count ();
    }

    /// <summary>
    /// The count must be exactly two, so a triplet or four of a rank never counts as a pair.
    /// </summary>
    private IEnumerable<IGrouping<NominalValue, PlayingCard>> Pairs (IEnumerable<PlayingCard> cards) {
        return GroupByNominalValue (cards).Where (group => group.Count () == 2);
    }

    private IEnumerable<IGrouping<NominalValue, PlayingCard>> Triplets (IEnumerable<PlayingCard> cards) {
        return GroupByNominalValue (cards).Where (group => group.Count () == 3);
    }

    /// <summary>
    /// Suit sizes leave out wilds; IsFlush adds the wild count back.
    /// </summary>
    private IEnumerable<IGrouping<Suits, PlayingCard>> Suits (IEnumerable<PlayingCard> cards) {
        return cards.Where (card => card.Value != NominalValue.Two).GroupBy (card => card.Suit);
    }

    #region HAND_IDENTIFIERS
    /// <summary>
    /// One wild needs exactly one natural pair, and two wilds make three with any card. Three or
    /// more wilds fall to the natural check below.
    /// </summary>
    public bool IsThreeOfKind (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) > 0) {
            if (CountWild (cards) == 1)
                return Pairs (cards).Count () == 1;
            else if (CountWild (cards) == 2)
                return true;
        }

        return Triplets (cards).Count () == 1 && !Pairs (cards).Any ();
    }

    /// <summary>
    /// Each wild replaces a missing card: one wild needs a triplet, two need a pair, and three
    /// match any card. Four wilds fall through.
    /// </summary>
    public bool IsFourOfKind (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) > 0) {
            if (CountWild (cards) == 1)
                return Triplets (cards).Count () == 1;
            else if (CountWild (cards) == 2)
                return Pairs (cards).Count () == 1;
            else if (CountWild (cards) == 3)
                return true;
        }

        return GroupByNominalValue (cards).Any (group => group.Count () >= 4);
    }

    /// <summary>
    /// One wild needs four of a rank, two need a triplet and three need a pair. No wilds, or four
    /// or more, give false.
    /// </summary>
    public bool IsFiveOfKind (IEnumerable<PlayingCard> cards) {
        if (CountWild (cards) > 0) {
            if (CountWild (cards) == 1)
                return GroupByNominalValue (cards).Any (group => group.Count () >= 4);
            else if (CountWild (cards) == 2)
                return Triplets (cards).Count () == 1;
            else if (CountWild (cards) == 3)
                return Pairs (cards).Count () == 1;
        }

        return false;
    }

    public bool IsFourDeuces (IEnumerable<PlayingCard> cards) {
        return CountWild (cards) == 4;
    }

    /// <summary>
    /// Example: three hearts and two twos give 3 + 2 = 5.
    /// </summary>
    public bool IsFlush (IEnumerable<PlayingCard> cards) {
        return this.Suits (cards).Any (suit => suit.Count () + CountWild (cards) >= 5);
    }

    /// <summary>
    /// One wild lifts either of two natural pairs to three. Otherwise a natural pair and a triplet
    /// are both required.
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
            // Fewer distinct ranks than needed means two natural cards share a rank. For example,
            // two wilds with 7,7,9 give 2 < 3.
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
                // Example: 3,4,6 with two wilds gives gaps 1,2, so 3 - 2 = 1 missing rank. A,3,4
                // with two wilds passes by the ace rule instead.
                int[] gaps = new int[values.Length - 1];
                for (int i = 0; i < values.Length - 1; i++) {
                    gaps [i] = values [i + 1] - values [i];
                }
                // The wilds fill every rank missing in the gaps; an ace also counts low below five.
                return gaps.Sum () - gaps.Length <= CountWild (cards)
                || values [values.Length - 1] == (int) NominalValue.Ace && values [values.Length - 2] <= (int) NominalValue.Five;
            }
        }

        // Without wilds, five distinct ranks must each be one enum step apart; here the ace counts
        // only high.
        if (distinctCards.Count == 5)
            return distinctCards [0].Value + 1 == distinctCards [1].Value
            && distinctCards [1].Value + 1 == distinctCards [2].Value
            && distinctCards [2].Value + 1 == distinctCards [3].Value
            && distinctCards [3].Value + 1 == distinctCards [4].Value;

        return false;
    }

    public bool IsStraightFlush (IEnumerable<PlayingCard> cards) {
        return IsFlush (cards) && IsStraight (cards);
    }

    public bool IsWildRoyalFlush (IEnumerable<PlayingCard> cards) {
        bool isWildRoyalFlush = false;

        if (CountWild (cards) > 0) {
            isWildRoyalFlush = this.IsStraightFlush (cards);
            IEnumerable<PlayingCard> nonWild = cards.Where (card => card.Value != NominalValue.Two);

            // Besides the straight flush, the natural cards must be ten or higher. For one to
            // three wilds, their enum values must also reach a sum threshold that falls as the
            // wild count rises.
            if (CountWild (cards) == 1)
                isWildRoyalFlush &= nonWild.Sum (v => (int) v.Value) >= 38 && nonWild.Min (v => v.Value) >= NominalValue.Ten;
            else if (CountWild (cards) == 2)
                isWildRoyalFlush &= nonWild.Sum (v => (int) v.Value) >= 27 && nonWild.Min (v => v.Value) >= NominalValue.Ten;
            else if (CountWild (cards) == 3)
                isWildRoyalFlush &= nonWild.Sum (v => (int) v.Value) >= 17 && nonWild.Min (v => v.Value) >= NominalValue.Ten;
            else if (CountWild (cards) == 4)
                isWildRoyalFlush &= nonWild.Min (v => v.Value) >= NominalValue.Ten;
        }

        return isWildRoyalFlush;
    }

    public bool IsNaturalRoyalFlush (IEnumerable<PlayingCard> cards) {
        // With no twos and an ace as the highest card, only the ten-to-ace straight flush remains.
        if (this.IsStraightFlush (cards) && cards.Max (card => card.Value) == NominalValue.Ace && CountWild (cards) == 0)
            return true;
        else
            return false;
    }
    #endregion
}
