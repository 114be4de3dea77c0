/*
 * Page shown while the install batch runs; ReadMe hooks Process_Exited to that process, and on
 * exit the page moves to Finish.
 */
namespace Driver_Updater
{
    /// <summary>
    /// Updating.xaml の相互作用ロジック
    /// </summary>
    public partial class Updating : System.Windows.Controls.Page
    {
        public Updating()
        {
            InitializeComponent();
        }

        internal void Process_Exited(object sender, System.EventArgs e)
        {
            // Exited fires off the UI thread, so navigation is marshalled through the page's
            // Dispatcher.
            this.Dispatcher.Invoke(() => this.NavigationService.Navigate(new System.Uri("Finish.xaml", System.UriKind.Relative)));
        }
    }
}
