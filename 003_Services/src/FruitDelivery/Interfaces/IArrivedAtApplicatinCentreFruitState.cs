namespace FruitDelivery.Interfaces
{
    /// <summary>
    /// The state of a fruit that arrived at the classification centre.
    /// </summary>
    public interface IArrivedAtApplicatinCentreFruitState
    {
    }
}
