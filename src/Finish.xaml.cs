/*
 * Final page, reached once the install process exits, offering either a restart of the machine or
 * a plain exit from the app.
 */
namespace Driver_Updater
{
    /// <summary>
    /// Finish.xaml の相互作用ロジック
    /// </summary>
    public partial class Finish : System.Windows.Controls.Page
    {
        public Finish()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process cmd = new System.Diagnostics.Process();
            cmd.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
            cmd.StartInfo.CreateNoWindow = true;
            cmd.StartInfo.UseShellExecute = false;
            // Runs shutdown /r through the command interpreter named by ComSpec, with no window,
            // and waits only for that command to return before closing the app.
            cmd.StartInfo.Arguments = @"/c shutdown /r";
            cmd.Start();
            cmd.WaitForExit();

            System.Windows.Application.Current.Shutdown();
        }

        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sets exit code 100, while the restart path leaves the default of 0.
            System.Environment.ExitCode = 100;
            System.Windows.Application.Current.Shutdown();
        }
    }
}
