namespace ReadInitExample
{
    using System;
    using System.Activities;
    using FruitDeliveryActivity;

    // Does a workflow host's part for ReadInit: runs it with the bookmark name given on
    // the command line, resumes the bookmark with a delivery state typed on the console
    // and prints the Result.
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no command-line argument, args[0] throws IndexOutOfRangeException, which the
            // catch below does not handle.
            var application = new WorkflowApplication(new ReadInit { BookMarkName = new InArgument<string>(args[0]) });
            // Set before Run, since the workflow may complete during Run or ResumeBookmark.
            application.Completed = e => Console.WriteLine("Result: {0}", e.Outputs["Result"]);
            try
            {
                application.Run();
                Console.WriteLine("Delivery state of {0}:", args[0]);
                application.ResumeBookmark(args[0], Console.ReadLine());
            }
            catch (ArgumentException exception)
            {
                Console.WriteLine(exception.Message);
            }
        }
    }
}
