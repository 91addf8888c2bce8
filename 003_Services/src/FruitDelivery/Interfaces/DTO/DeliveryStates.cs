namespace FruitDelivery.Interfaces.DTO
{
    /// <summary>
    /// The delivery states of a fruit, in the order in which a fruit goes through them.
    /// </summary>
    public enum DeliveryStates
    {
        /// <summary>
        /// The fruit is just picked.
        /// </summary>
        JustPicked,

        /// <summary>
        /// The fruit arrived at the classification centre.
        /// </summary>
        ArrivedAtClassificationCentre,

        /// <summary>
        /// The fruit is en route to the market.
        /// </summary>
        EnRouteToTheMarket,

        /// <summary>
        /// The fruit is delivered.
        /// </summary>
        Delivered
    }
}
