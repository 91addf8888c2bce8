// Written by hand in place of the code that the workflow XAML build generates from
// Prompt.xaml: its x:Members as properties, and InitializeComponent.
namespace FruitDeliveryActivity
{
    using System.Activities;

    public partial class Prompt
    {
        public InArgument<string> BookMarkName { get; set; }

        public OutArgument<int> Result { get; set; }

        public InArgument<string> Text { get; set; }

        public InArgument<string> argument1 { get; set; }

        // Prompt.xaml declares arguments and no body: there is nothing more to load.
        public void InitializeComponent()
        {
        }
    }
}
