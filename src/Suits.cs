/// <summary>
/// Card suits; Spades and Hearts also hold the deck's two jokers, and Spades shows the second
/// joker sprite.
/// </summary>
public enum Suits
{
    Spades,
    Clubs,
    Hearts,
    Diamonds
}
