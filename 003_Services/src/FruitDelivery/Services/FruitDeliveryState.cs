namespace FruitDelivery.Services
{
    using FruitDelivery.Interfaces.DTO;

    /// <summary>
    /// Describes the state class of fruit delivery, an abstract class that is inherited by specific state classes.
    /// Provides a common logic of MoveFruitPackage, of abstract type.
    /// </summary>
    public abstract class FruitDeliveryState
    {
        /// <summary>
        /// Property for constant InputFolderPathKey
        /// </summary>
        public const string InputFolderPathKey = "InputFolderPath";

        /// <summary>
        /// Gets or sets the property fileName.
        /// </summary>
        /// <value>
        /// The property fileName.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the outputFoldePath property
        /// </summary>
        /// <value>
        /// The outputFolder Path
        /// </value>
        public string OutputFilePath { get; set; }

        /// <summary>
        /// Gets or sets the processedFolderPath property.
        /// </summary>
        /// <value>
        /// The processedFolderPath property.
        /// </value>
        public string ProcessedFilePath { get; set; }

        /// <summary>
        /// Gets or sets the inputFolderPath
        /// </summary>
        /// <value>
        /// The input folderPath
        /// </value>
        public string InputFolderPath { get; set; }

        /// <summary>
        /// Moves the fruit package to the next state
        /// </summary>
        /// <param name="fruit">The fruit.</param>
        public abstract void MoveFruit(Fruit fruit);
    }
}
