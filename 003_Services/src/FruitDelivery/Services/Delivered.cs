namespace FruitDelivery.Services
{
    using System;
    using System.Configuration;
    using System.IO;
    using FruitDelivery.Interfaces;
    using FruitDelivery.Interfaces.DTO;
    using Utilities;

    /// <summary>
    /// This class notifies user when his fruit is delivered.
    /// </summary>
    public class Delivered : FruitDeliveryState, IDeliveredFruitState
    {
        /// <summary>
        /// The delivered file folder key from app config
        /// </summary>
        private const string ProcessedFilePathKey = "DeliveredProcessedFilePath";

        /// <summary>
        /// The notifer service variable.
        /// </summary>
        private readonly INotifierService notifierService;

        /// <summary>
        /// Initializes a new instance of the <see cref="Delivered" /> class.
        /// </summary>
        /// <param name="notifierService">The notifier service.</param>
        public Delivered(INotifierService notifierService)
        {
            this.notifierService = notifierService;
            // Final stage, so no output folder is read, only the processed one.
            this.ProcessedFilePath = ConfigurationManager.AppSettings[ProcessedFilePathKey];
            this.InputFolderPath = ConfigurationManager.AppSettings[InputFolderPathKey];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Delivered"/> class.
        /// </summary>
        public Delivered()
        {
        }

        /// <summary>
        /// Moves the fruit.
        /// </summary>
        /// <param name="fruit">The fruit.</param>
        public override void MoveFruit(Fruit fruit)
        {
            // Delivery state is left unchanged; nothing is passed on to another stage.
            var processedFruit = fruit;
            // Notify runs before the write. With the console notifier the record is not written
            // until Enter is pressed.
            this.NotifyFruitDelivered(fruit.Name);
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
            // Example: folder "C:\done\" and name "Pear" give "C:\done\Pear.txt". Names with
            // invalid file-name characters throw ArgumentException, which keeps the record inside
            // the folder.
            var fileName = fruitName + ".txt";
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Fruit name is not a valid file name.", "fruitName");
            }

            // Plain concatenation, so the configured folder must end with a path separator.
            return folderPath + fileName;
        }

        /// <summary>
        /// Notifies the fruit delivered.
        /// </summary>
        /// <param name="status">The status.</param>
        private void NotifyFruitDelivered(string status)
        {
            this.notifierService.Notify(string.Format("{0} is delivered", status));
        }
    }
}
