/// <summary>
/// Settings shared by the scripts.
/// </summary>
public static class MainSettings
{
    /// <summary>
    /// Hides the listed buttons when the payout mode is on; false unless set.
    /// </summary>
    public static bool disableKeys;
}
