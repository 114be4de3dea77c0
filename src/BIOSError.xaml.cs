/*
 * Page shown when ReadMe finds the firmware version older than its required minimum; its button
 * returns to ReadMe to repeat the checks.
 */
namespace Driver_Updater
{
    /// <summary>
    /// BIOSError.xaml の相互作用ロジック
    /// </summary>
    public partial class BIOSError : System.Windows.Controls.Page
    {
        public BIOSError()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new System.Uri("ReadMe.xaml", System.UriKind.Relative));
        }
    }
}
