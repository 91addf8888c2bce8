/*
 * Sets up the Prompt activity by calling InitializeComponent, both on direct construction and once
 * XAML loading finishes through ISupportInitialize.
 */
namespace FruitDeliveryActivity
{
    using System.Activities;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public partial class Prompt : Activity, ISupportInitialize
    {
        public Prompt()
        {
            this.InitializeComponent();
        }

        #region ISupportInitialize


        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            // Runs initialization again after the loader has applied its property values.
            this.InitializeComponent();
        }

        #endregion
    }
}
