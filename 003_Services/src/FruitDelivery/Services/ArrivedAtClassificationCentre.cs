namespace FruitDelivery.Services
{
    using System;
    using System.Configuration;
    using System.IO;
    using FruitDelivery.Interfaces;
    using FruitDelivery.Interfaces.DTO;
    using Utilities;

    /// <summary>
    /// Represents a class scenario whether the fruit reached classification center.
    /// </summary>
    public class ArrivedAtClassificationCentre : FruitDeliveryState, IArrivedAtApplicatinCentreFruitState
    {
        /// <summary>
        /// The output file directory from app config
        /// </summary>
        private const string OutputFilePathKey = "EnrouteToMarketFilePath";

        /// <summary>
        /// The processed file folder key from app config
        /// </summary>
        private const string ProcessedFilePathKey = "ArrivedAtClassificationCentreProcessedFilePath";

        /// <summary>
        /// Const variable for the next delivery state.
        /// </summary>
        private const DeliveryStates NextDeliveryState = DeliveryStates.EnRouteToTheMarket;

        /// <summary>
        /// The notifier service property.
        /// </summary>
        private INotifierService notifierService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrivedAtClassificationCentre"/> class.
        /// </summary>
        /// <param name="notifierService">The notifier service.</param>
        public ArrivedAtClassificationCentre(INotifierService notifierService)
        {
            // AppSettings returns null for a missing key, and a null folder later concatenates as
            // empty, so the record lands in the working directory.
            this.notifierService = notifierService;
            this.OutputFilePath = ConfigurationManager.AppSettings[OutputFilePathKey];
            this.ProcessedFilePath = ConfigurationManager.AppSettings[ProcessedFilePathKey];
            this.InputFolderPath = ConfigurationManager.AppSettings[InputFolderPathKey];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrivedAtClassificationCentre"/> class.
        /// </summary>
        public ArrivedAtClassificationCentre()
        {
        }

        /// <summary>
        /// Moves the fruit.
        /// </summary>
        /// <param name="fruit">The fruit.</param>
        public override void MoveFruit(Fruit fruit)
        {
            var processedFruit = fruit;
            // Here the notification comes before the state change. With the console notifier this
            // waits for Enter before anything is written.
            this.NotifyArrivedAtClassificationCenter(fruit.Name);
            // Set before serializing, so the record written to the output folder already carries
            // EnRouteToTheMarket for the next stage to pick up.
            fruit.DeliveryState = NextDeliveryState;
            // The output write comes first. If it throws, the processed copy is never written.
            fruit.Serialize(GetFruitFilePath(this.OutputFilePath, fruit.Name));
            processedFruit.Serialize(GetFruitFilePath(this.ProcessedFilePath, fruit.Name));
        }

        /// <summary>
        /// Builds the record file path for the fruit inside the given folder.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="fruitName">The fruit name.</param>
        /// <returns>The record file path.</returns>
        private static string GetFruitFilePath(string folderPath, string fruitName)
        {
            // Example: folder "C:\out\" and name "Apple" give "C:\out\Apple.txt". A null name
            // gives ".txt", which passes the check.
            var fileName = fruitName + ".txt";
            // Rejecting separators and other invalid characters keeps the record inside the
            // configured folder.
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Fruit name is not a valid file name.", "fruitName");
            }

            // Plain concatenation, so the configured folder must end with a separator: "C:\out"
            // would give "C:\outApple.txt".
            return folderPath + fileName;
        }

        /// <summary>
        /// Notifies the arrived at classification center.
        /// </summary>
        /// <param name="status">The status.</param>
        private void NotifyArrivedAtClassificationCenter(string status)
        {
            this.notifierService.Notify(string.Format("{0} just arrived at classification centre", status));
        }
    }
}
