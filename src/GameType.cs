/// <summary>
/// The poker variants that the main menu offers; the name also picks the logo sprite.
/// </summary>
public enum GameType
{
    JackOrBetter,
    DeucesWild,
    AllAmerican,
    AcesAndFaces,
    DoubleBonusPoker,
    JokerWildPoker
}
