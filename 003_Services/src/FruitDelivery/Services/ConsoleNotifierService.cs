namespace FruitDelivery.Services
{
    using System;
    using FruitDelivery.Interfaces;

    /// <summary>
    /// A class contains console notifier service
    /// </summary>
    public class ConsoleNotifierService : INotifierService
    {
        /// <summary>
        /// Notifies the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Notify(string message)
        {
            Console.WriteLine(message);
            // Blocks until a line is read, so every notification pauses processing until Enter.
            Console.ReadLine();
        }
    }
}
