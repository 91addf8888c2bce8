using FruitDelivery.Services;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.IO;

namespace FruitDelivery.Services.Test
{
    [TestClass]
    public class FruitDeliveryServiceTest
    {
        private FruitDeliveryService serviceUnderTest;
        private IEnumerable<FileInfo> fileList;
        [SetUp]
        public void Setup()
        {
            this.serviceUnderTest = new FruitDeliveryService();
            this.fileList = new List<FileInfo>() { new FileInfo("Test") };
        }
        [TearDown]
        public void TearDown()
        {

        }
        [Test(Description = "Check that String Matcher works for valid input")]
        [NUnit.Framework.ExpectedException(typeof(System.ArgumentNullException))]
        public void CheckFruitDeliveryForInvalidInput()
        {
            this.fileList = null;

            this.serviceUnderTest.DeliverFruits(this.fileList);
        }
        [Test(Description = "Check that String Matcher works for valid input")]
        [NUnit.Framework.ExpectedException(typeof(System.ArgumentNullException))]
        public void CheckFruitDeliveryForInvalidFruit()
        {
            this.serviceUnderTest.DeliverFruits(this.fileList);
        }
        [TestMethod]
        public void CheckCorrectFruitDelliveryState()
        {

            this.serviceUnderTest.DeliverFruits(this.fileList);
        }
    }
}
