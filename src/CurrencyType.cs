/// <summary>
/// Three currency kinds; SellSC is listed separately from SC.
/// </summary>
public enum CurrencyType
{
    SC = 0,
    HC = 1,
    SellSC = 2,
}
