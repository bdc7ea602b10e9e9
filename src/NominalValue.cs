/// <summary>
/// Card ranks, Two = 0 to Ace = 12, one apart so that straights can be counted; the Joker sorts
/// above the Ace.
/// </summary>
public enum NominalValue
{
    Two,
    Three,
    Four,
    Five,
    Six,
    Seven,
    Eight,
    Nine,
    Ten,
    Jack,
    Queen,
    King,
    Ace,
    Joker
}
