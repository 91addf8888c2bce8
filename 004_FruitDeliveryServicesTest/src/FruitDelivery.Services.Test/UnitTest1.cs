using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace FruitDelivery.Services.Test
{
    [TestClass]
    public class UnitTest1
    {
        private TestContext testContextInstance;
        public UnitTest1()
        {

        }

        public TestContext TestContext
        {
            get { return testContextInstance; }
            set { testContextInstance = value; }
        }

        [TestMethod]
        public void TestMethod1()
        {
        }
    }
}
