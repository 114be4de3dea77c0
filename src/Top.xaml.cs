/*
 * Starting page: one button moves on to ReadMe, where the pre-install checks run, and the other
 * closes the app.
 */
namespace Driver_Updater
{
    /// <summary>
    /// Top.xaml の相互作用ロジック
    /// </summary>
    public partial class Top : System.Windows.Controls.Page
    {
        public Top()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new System.Uri("ReadMe.xaml", System.UriKind.Relative));
        }

        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // Exit code 100 is set before shutdown, the same value the other exit buttons set.
            System.Environment.ExitCode = 100;
            System.Windows.Application.Current.Shutdown();
        }
    }
}
