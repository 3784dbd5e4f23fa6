/// <summary>
/// One line of the workshop's sales panel: a model, how many of it were sold and the sum of their
/// prices.
/// </summary>
public class SaleSummary<TName, TCount, TPrice>
{
    public SaleSummary(TName productName, TCount count, TPrice price)
    {
        ProductName = productName;
        Price = price;
    }

    public TName ProductName { get; private set; }
    public TPrice Price { get; private set; }
}
