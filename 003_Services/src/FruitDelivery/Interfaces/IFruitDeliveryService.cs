namespace FruitDelivery.Interfaces
{
    /// <summary>
    /// The service that delivers the fruits of the order files.
    /// </summary>
    public interface IFruitDeliveryService
    {
    }
}
