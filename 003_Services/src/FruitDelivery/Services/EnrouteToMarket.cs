namespace FruitDelivery.Services
{
    using System;
    using System.Configuration;
    using System.IO;
    using FruitDelivery.Interfaces;
    using FruitDelivery.Interfaces.DTO;
    using Utilities;

    /// <summary>
    /// This class is use to notify user when he is enroute to the market.
    /// </summary>
    public class EnrouteToMarket : FruitDeliveryState, IEnrouteToMarketFruitState
    {
        /// <summary>
        /// The output file directory from app config
        /// </summary>
        private const string OutputFilePathKey = "DeliveredFilePath";

        /// <summary>
        /// The processed file folder key from app config
        /// </summary>
        private const string ProcessedFilePathKey = "EnrouteToMarketProcessedFilePath";

        /// <summary>
        /// Cons variable fo next delivery state.
        /// </summary>
        private const DeliveryStates NextDeliveryState = DeliveryStates.Delivered;

        /// <summary>
        /// The service variable
        /// </summary>
        private readonly INotifierService notifierService;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnrouteToMarket" /> class.
        /// </summary>
        /// <param name="notifierService">The notifier service.</param>
        public EnrouteToMarket(INotifierService notifierService)
        {
            this.notifierService = notifierService;
            // Missing keys yield null, and a null folder concatenates as empty, putting files in
            // the working directory.
            this.OutputFilePath = ConfigurationManager.AppSettings[OutputFilePathKey];
            this.ProcessedFilePath = ConfigurationManager.AppSettings[ProcessedFilePathKey];
            this.InputFolderPath = ConfigurationManager.AppSettings[InputFolderPathKey];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnrouteToMarket"/> class.
        /// </summary>
        public EnrouteToMarket()
        {
        }

        /// <summary>
        /// Moves the fruit.
        /// </summary>
        /// <param name="fruit">The fruit.</param>
        public override void MoveFruit(Fruit fruit)
        {
            var processedFruit = fruit;
            // Set before notifying and writing, so the output record already says Delivered and
            // the next pass routes it to the Delivered state.
            fruit.DeliveryState = NextDeliveryState;
            this.NotifyEnrouteToMarket(fruit.Name);
            // Output is written before the processed copy. A failure here leaves no processed
            // copy.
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
            // Example: folder "D:\market\" and name "Plum" give "D:\market\Plum.txt".
            var fileName = fruitName + ".txt";
            // Invalid file-name characters, including path separators, throw here instead of
            // letting the name leave the folder.
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Fruit name is not a valid file name.", "fruitName");
            }

            // No separator is inserted, so the configured folder needs a trailing one.
            return folderPath + fileName;
        }

        /// <summary>
        /// Notifies the enroute to market.
        /// </summary>
        /// <param name="Status">The status.</param>
        private void NotifyEnrouteToMarket(string Status)
        {
            this.notifierService.Notify(string.Format("{0} is entroute to market", Status));
        }
    }
}
