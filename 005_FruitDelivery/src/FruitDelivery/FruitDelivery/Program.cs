/*
 * Console entry point that lists every file in a folder named in app settings, builds an Autofac
 * container and hands the files to the resolved delivery service. The exception handler is hooked
 * first, the file list is read before the container exists, and the container lives only for the
 * delivery call.
 */
using System;
using Autofac;
using FruitDelivery.Services;
using System.IO;
using System.Collections.Generic;
using System.Configuration;
using FruitDelivery.Interfaces;
using Utilities;

namespace FruitDelivery
{
    public class Program
    {
        #region Constants

        public const string FolderName = @"C:\Users\user1\Documents\Visual Studio 2010\Projects\FruitState\InputData\";

        public const string InputFolderPathKey = "InputFolderPath";

        #endregion

        #region MemberFunctions

        /// <summary>
        /// All order files are read from the folder and passed to the function where they are handled
        /// The functionality is changed into various services which are instantiated using IOC invertion of control
        /// </summary>
        private static void Main(string[] args)
        {
            // Hooked before any other work, so failures while listing files or resolving services
            // also reach the handler; it only prints, and the process still terminates.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHander;
            var files = GetFileList();
            var builder = SetDependancyInjections();
            using (var container = builder.Build())
            {
                // IoC gets the container before the service is resolved, and the container is
                // disposed once DeliverFruits returns.
                IoC.Initialize(container);
                var fruitServie = container.Resolve<FruitDeliveryService>();
                fruitServie.DeliverFruits(files);
            }
        }

        private static IEnumerable<FileInfo> GetFileList()
        {
            // If the key is absent the setting is null and the DirectoryInfo constructor throws.
            var folderName = ConfigurationManager.AppSettings[InputFolderPathKey];
            var folderInfo = new DirectoryInfo(folderName);
            // Matches every file in the top folder only, not its subfolders.
            var files = folderInfo.GetFiles("*.*");
            return files;
        }

        private static ContainerBuilder SetDependancyInjections()
        {
            var builder = new ContainerBuilder();
            // The lambdas run only at resolve time, so registration order does not matter, and by
            // Autofac's default each resolve builds a new notifier.
            builder.Register(c => new FruitDeliveryService(c.Resolve<INotifierService>()));
            builder.Register(c => new ConsoleNotifierService()).As<INotifierService>();
            builder.Register(c => new JustPicked(c.Resolve<INotifierService>())).As<IJustPickedFruitState>();
            builder.Register(c => new EnrouteToMarket(c.Resolve<INotifierService>())).As<IEnrouteToMarketFruitState>();            
            builder.Register(c => new ArrivedAtClassificationCentre(c.Resolve<INotifierService>())).As<IArrivedAtApplicatinCentreFruitState>();
            builder.Register(c => new Delivered(c.Resolve<INotifierService>())).As<IDeliveredFruitState>();
            return builder;
        }

        private static void UnhandledExceptionHander(object sender,UnhandledExceptionEventArgs args)
        {
            try
            {
                Console.WriteLine("Error Occured in FruitDelivery");
            }
            catch
            {
                // Error handler exception shud not be unhandled we dont want any further exceptions - console is closing
            }
        }
        #endregion
    }
}
