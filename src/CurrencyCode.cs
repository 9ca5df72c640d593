public enum CurrencyCode
{
    /// <summary>
    /// Coins.
    /// </summary>
    CO,
    /// <summary>
    /// Real money, in hundredths.
    /// </summary>
    RM
}
