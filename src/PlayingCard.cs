/// <summary>
/// A card whose suit and rank are set at construction, plus an IsDrawn flag. ToString gives the
/// rank, then "of", then the suit.
/// </summary>
public class PlayingCard
{
    protected bool isDrawn;

    public PlayingCard(Suits suit, NominalValue value)
    {
        Suit = suit;
        Value = value;
    }

    public Suits Suit { get; set; }

    public NominalValue Value { get; set; }

    public bool IsDrawn { get { return isDrawn; } set { isDrawn = value; } }

    public override string ToString()
    {
        return string.Format("{0} of {1}", Value, Suit);
    }
}
