namespace FruitDelivery.Interfaces
{
    /// <summary>
    /// The state of a fruit that is delivered.
    /// </summary>
    public interface IDeliveredFruitState
    {
    }
}
