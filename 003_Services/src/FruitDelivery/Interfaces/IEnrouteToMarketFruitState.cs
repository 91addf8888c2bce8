namespace FruitDelivery.Interfaces
{
    /// <summary>
    /// The state of a fruit that is en route to the market.
    /// </summary>
    public interface IEnrouteToMarketFruitState
    {
    }
}
