/*
 * A serializable amount of one currency, changed in place by IncreaseValue; a negative argument
 * lowers it.
 */
using System;

[Serializable]
public class Currency
{
    public CurrencyCode code;
    public int value;

    public Currency(CurrencyCode code, int value)
    {
        this.code = code;
        this.value = value;
    }

    public void IncreaseValue(int value)
    {
        this.value += value;
    }
}
