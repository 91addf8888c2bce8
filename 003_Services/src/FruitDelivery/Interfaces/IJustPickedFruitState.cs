namespace FruitDelivery.Interfaces
{
    /// <summary>
    /// The state of a fruit that is just picked.
    /// </summary>
    public interface IJustPickedFruitState
    {
    }
}
