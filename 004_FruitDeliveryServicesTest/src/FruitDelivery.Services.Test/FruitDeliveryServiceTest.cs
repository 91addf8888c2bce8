/*
 * Tests fruit delivery in two ways: by calling the service in process with Console output
 * captured, and by running the built program as a child process inside a fresh temporary folder.
 * Setup builds that folder with a Processed subfolder under each of four state folders, and
 * TearDown deletes it. RunProgram writes the orders JSON, starts the program and returns its
 * standard output. The tests then check that output and the files written under the state folders.
 */
using FruitDelivery.Interfaces;
using FruitDelivery.Services;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Utilities;

namespace FruitDelivery.Services.Test
{
    [TestFixture]
    public class FruitDeliveryServiceTest
    {
        /// <summary>
        /// Every failing case, whether in process or in the child program, must print this text.
        /// </summary>
        private const string ErrorMessage = "Error Occured in FruitDelivery";
        private FruitDeliveryService serviceUnderTest;
        private IEnumerable<FileInfo> fileList;
        private StringWriter output;
        private string folder;
        [SetUp]
        public void Setup()
        {
            this.serviceUnderTest = new FruitDeliveryService();
            this.fileList = new List<FileInfo>() { new FileInfo("Test") };
            this.output = new StringWriter();
            // The in-process tests read what the service writes to Console from this writer, which
            // is replaced before each test.
            Console.SetOut(this.output);
            // A random name per test keeps runs from seeing each other's files.
            this.folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (var state in new[] { "JustPicked", "ArrivedAtClassificationCentre", "EnrouteToMarket", "Delivered" })
            {
                Directory.CreateDirectory(Path.Combine(this.folder, state, "Processed"));
            }
        }
        [TearDown]
        public void TearDown()
        {
            Directory.Delete(this.folder, true);
        }
        [Test(Description = "Check that String Matcher works for valid input")]
        public void CheckFruitDeliveryForInvalidInput()
        {
            this.fileList = null;

            this.serviceUnderTest.DeliverFruits(this.fileList);
            Assert.That(this.output.ToString(), Does.Contain(ErrorMessage));
        }
        [Test(Description = "Check that String Matcher works for valid input")]
        public void CheckFruitDeliveryForInvalidFruit()
        {
            // The single-entry list from Setup, naming a file Test, must also produce the error
            // text.
            this.serviceUnderTest.DeliverFruits(this.fileList);
            Assert.That(this.output.ToString(), Does.Contain(ErrorMessage));
        }
        [Test]
        public void CheckCorrectFruitDelliveryState()
        {
            // States 0 to 3 match the four state folders in Setup order. Elder's 9 matches none,
            // so the exact comparisons below require that it prints nothing and writes no file.
            var orders = "[{\"Name\":\"Apple\",\"DeliveryState\":0},{\"Name\":\"Banana\",\"DeliveryState\":1},"
                + "{\"Name\":\"Cherry\",\"DeliveryState\":2},{\"Name\":\"Date\",\"DeliveryState\":3},{\"Name\":\"Elder\",\"DeliveryState\":9}]";

            Assert.That(this.RunProgram(orders).Split('\n', StringSplitOptions.RemoveEmptyEntries), Is.EqualTo(new[]
            {
                "Apple is just picked up", "Banana just arrived at classification centre", "Cherry is entroute to market", "Date is delivered"
            }));
            // Keys are paths relative to the temporary folder, such as
            // JustPicked/Processed/Apple.txt, and values are the file contents.
            var written = Directory.GetFiles(this.folder, "*.txt", SearchOption.AllDirectories)
                .ToDictionary(file => Path.GetRelativePath(this.folder, file), File.ReadAllText);
            // A fruit at state n below 3 is written with state n+1 into the next state's folder
            // and into its current folder's Processed subfolder. Date, already at 3, lands only in
            // Delivered/Processed, still at 3.
            Assert.That(written, Is.EquivalentTo(new Dictionary<string, string>
            {
                ["ArrivedAtClassificationCentre/Apple.txt"] = "{\"Name\":\"Apple\",\"DeliveryState\":1}",
                ["JustPicked/Processed/Apple.txt"] = "{\"Name\":\"Apple\",\"DeliveryState\":1}",
                ["EnrouteToMarket/Banana.txt"] = "{\"Name\":\"Banana\",\"DeliveryState\":2}",
                ["ArrivedAtClassificationCentre/Processed/Banana.txt"] = "{\"Name\":\"Banana\",\"DeliveryState\":2}",
                ["Delivered/Cherry.txt"] = "{\"Name\":\"Cherry\",\"DeliveryState\":3}",
                ["EnrouteToMarket/Processed/Cherry.txt"] = "{\"Name\":\"Cherry\",\"DeliveryState\":3}",
                ["Delivered/Processed/Date.txt"] = "{\"Name\":\"Date\",\"DeliveryState\":3}",
            }));
        }
        [Test]
        public void CheckLoadComponenetsInitializesIoC()
        {
            new AutoFacServiceModule().LoadComponenets();
            Assert.That(IoC.Resolve(typeof(INotifierService)), Is.InstanceOf<ConsoleNotifierService>());
        }
        [TestCase("not json", Description = "An order file that isn't JSON")]
        [TestCase("[{\"Name\":\"A/B\",\"DeliveryState\":0}]", Description = "A fruit name that isn't a valid file name")]
        [TestCase(null, Description = "No input folder")]
        public void CheckProgramReportsError(string orders)
        {
            // For null, RunProgram creates no Orders folder, so the program starts without input.
            Assert.That(this.RunProgram(orders), Does.Contain(ErrorMessage));
        }

        private string RunProgram(string orders)
        {
            if (orders != null)
            {
                File.WriteAllText(Directory.CreateDirectory(Path.Combine(this.folder, "Orders")).FullName + "/orders.json", orders);
            }

            var program = Path.Combine(TestContext.CurrentContext.TestDirectory, "FruitDelivery.dll");
            var startInfo = new ProcessStartInfo("dotnet", program)
            {
                WorkingDirectory = this.folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                // Closing stdin gives the child an immediate end of stream for any read of
                // standard input.
                process.StandardInput.Close();
                // Reading to the end before WaitForExit keeps the child from stalling on a full
                // output pipe.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
