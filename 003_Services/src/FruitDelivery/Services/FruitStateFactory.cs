namespace FruitDelivery.Services
{
    using FruitDelivery.Interfaces;
    using FruitDelivery.Interfaces.DTO;
    using Utilities;

    /// <summary>
    /// FruitStateFactory generates the fruit delivery status of the package. 
    /// The delivery status will be just picked, arrived at classification centre, en route to the market and delivered.
    /// </summary>
    public static class FruitStateFactory
    {
        /// <summary>
        /// Represents the state of fruit delivery as JustPicked, ArrivedAtClassifiactionCentre, EnRouteToMarket, Delivered
        /// </summary>
        private static readonly CreateFruitStateMethod[] createFruitStateMethods = 
            {
                () => (JustPicked)IoC.Resolve(typeof(IJustPickedFruitState)),
                () => (ArrivedAtClassificationCentre)IoC.Resolve(typeof(IArrivedAtApplicatinCentreFruitState)),
                () => (EnrouteToMarket)IoC.Resolve(typeof(IEnrouteToMarketFruitState)),
                () => (Delivered)IoC.Resolve(typeof(IDeliveredFruitState))
            };

        /// <summary>
        /// Creates the state of the fruit.
        /// </summary>
        /// <param name="deliveryStates">The delivery states.</param>
        /// <returns>State of the fruit</returns>
        public static FruitDeliveryState CreateFruitState(DeliveryStates deliveryStates)
        {
            // The array position must equal the enum value: entry n handles the state whose value
            // is n. Values outside 0–3 throw IndexOutOfRangeException. Each cast throws
            // InvalidCastException if the resolved interface is bound to another class.
            return createFruitStateMethods[(int)deliveryStates].Invoke();
        }

        /// <summary>
        /// Delegate for CreateFruitStateMethod
        /// </summary>
        /// <returns>State of the Fruit</returns>
        private delegate FruitDeliveryState CreateFruitStateMethod();
    }
}
