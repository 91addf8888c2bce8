namespace FruitDelivery.Interfaces
{
    /// <summary>
    /// Tells the user about a fruit.
    /// </summary>
    public interface INotifierService
    {
        /// <summary>
        /// Notifies the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void Notify(string message);
    }
}
