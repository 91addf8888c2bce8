namespace FruitDelivery.Services
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using FruitDelivery.Interfaces;
    using FruitDelivery.Interfaces.DTO;
    using Utilities;

    /// <summary>
    /// Provides a FruitDeliveryService Class
    /// </summary>
    public class FruitDeliveryService : IFruitDeliveryService
    {
        /// <summary>
        /// The variable for fruit state
        /// </summary>
        private FruitDeliveryState fruitState;

        /// <summary>
        /// The notifier service variable.
        /// </summary>
        private readonly INotifierService notifierService;

        /// <summary>
        /// Gets or sets the input folder property.
        /// </summary>
        /// <value>
        /// The input folder property.
        /// </value>
        public string InputFolderPath { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FruitDeliveryService"/> class.
        /// </summary>
        /// <param name="notifierService">The notifier service.</param>
        public FruitDeliveryService(INotifierService notifierService)
        {
            this.notifierService = notifierService;
            // Same key the state classes read, so input is taken from one configured folder.
            this.InputFolderPath = ConfigurationManager.AppSettings[FruitDeliveryState.InputFolderPathKey];
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public FruitDeliveryService()
        {
        }

        /// <summary>
        /// Converts the fruit json file to fruit objects.
        /// </summary>
        /// <param name="fileInfo">The file info.</param>
        /// <returns>The fruit object</returns>
        private IEnumerable<Fruit> ConvertToFruitFromJson(FileInfo fileInfo)
        {
            // Only fileInfo.Name is used, so the file is opened from the configured input folder,
            // not from the directory fileInfo points to. The file must already exist, because
            // FileMode.Open does not create it.
            var fileStream = File.Open(this.InputFolderPath + fileInfo.Name, FileMode.Open);
            var textReader = new StreamReader(fileStream);
            return textReader.Deserialize();
        }

        /// <summary>
        /// Validates the fruit delivery status.
        /// </summary>
        /// <param name="fruit">The fruit.</param>
        /// <returns>Validation status of fruit delivery state</returns>
        private bool ValidateFruitDeliveryStatus(Fruit fruit)
        {
            // Only the four known states pass. Any other numeric value of DeliveryStates is
            // skipped, which keeps the factory's array index in range.
            if (fruit.DeliveryState == DeliveryStates.JustPicked || fruit.DeliveryState == DeliveryStates.ArrivedAtClassificationCentre ||
            fruit.DeliveryState == DeliveryStates.EnRouteToTheMarket || fruit.DeliveryState == DeliveryStates.Delivered)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deliver all the fruits as on now.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        public void DeliverFruits(IEnumerable<FileInfo> fileList)
        {
            // Any exception stops the whole batch: remaining fruits and files are not processed,
            // and only a generic message is printed.
            try
            {
                Check.IsNotNull(fileList, "fileList");
                foreach (var fileInfo in fileList)
                {
                    Check.IsNotNull(fileInfo, "fileInfo");
                    var fruitList = this.ConvertToFruitFromJson(fileInfo);
                    Check.IsNotNull(fruitList, "fruitList");
                    // Fruits are handled in file order. Each one moves exactly one stage per call.
                    foreach (var fruit in fruitList.Where(this.ValidateFruitDeliveryStatus))
                    {
                        // A state is resolved per fruit from its current DeliveryState.
                        this.fruitState = FruitStateFactory.CreateFruitState(fruit.DeliveryState);
                        this.fruitState.MoveFruit(fruit);
                    }
                }
            }
            catch
            {
                Console.WriteLine("Error Occured in FruitDelivery");
            }
        }
    }
}
