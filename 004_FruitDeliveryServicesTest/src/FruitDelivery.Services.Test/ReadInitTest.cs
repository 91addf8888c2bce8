/*
 * Checks ReadInit through a WorkflowApplication host. One test runs it, resumes its bookmark with
 * the text "2" and expects the integer 2 as Result. The other expects Run to throw
 * ArgumentException for an empty bookmark name.
 */
using FruitDeliveryActivity;
using NUnit.Framework;
using System;
using System.Activities;

namespace FruitDelivery.Services.Test
{
    [TestFixture]
    public class ReadInitTest
    {
        [Test]
        public void CheckReadInitResultIsTheResumedDeliveryState()
        {
            object result = null;
            var application = new WorkflowApplication(new ReadInit { BookMarkName = new InArgument<string>("Apple") });
            // Completed is called inside ResumeBookmark once no bookmark waits, so result is set
            // before the assertion runs.
            application.Completed = e => result = e.Outputs["Result"];

            application.Run();
            application.ResumeBookmark("Apple", "2");

            Assert.That(result, Is.EqualTo(2));
        }
        [Test]
        public void CheckReadInitNeedsABookMarkName()
        {
            var application = new WorkflowApplication(new ReadInit { BookMarkName = new InArgument<string>(string.Empty) });

            var exception = Assert.Throws<ArgumentException>(application.Run);

            Assert.That(exception.Message, Does.StartWith("Delivery State has to be specified!"));
        }
    }
}
