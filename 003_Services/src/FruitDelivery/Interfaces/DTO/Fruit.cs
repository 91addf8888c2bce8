namespace FruitDelivery.Interfaces.DTO
{
    /// <summary>
    /// A fruit of an order file.
    /// </summary>
    public class Fruit
    {
        /// <summary>
        /// Gets or sets the name of the fruit.
        /// </summary>
        /// <value>
        /// The name of the fruit.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the delivery state of the fruit.
        /// </summary>
        /// <value>
        /// The delivery state of the fruit.
        /// </value>
        public DeliveryStates DeliveryState { get; set; }
    }
}
