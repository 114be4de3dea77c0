/*
 * Gate page for the install: on click it checks, in order, that the power line is online, the
 * battery is at or above THRESHOLD and the firmware is not older than BIOS_CHECK, sending the
 * first failure to its own error page. When all pass it starts Install_without_Camera.bat and
 * shows an Updating page that is wired to that process's exit. The firmware version comes from WMI
 * and is compared part by part by CompareVersions.
 */
namespace Driver_Updater
{
    /// <summary>
    /// ReadMe.xaml の相互作用ロジック
    /// </summary>
    public partial class ReadMe : System.Windows.Controls.Page
    {
        /// <summary>
        /// Minimum charge in percent; it is compared against the battery fraction scaled by 100.
        /// </summary>
        private static float THRESHOLD = 30;
        /// <summary>
        /// Minimum firmware version; each dot-separated part compares numerically, so leading zeros
        /// such as 05 make no difference.
        /// </summary>
        private static string BIOS_CHECK = "05.03.40.0311";
        
        private static char[] VersionSeparator = new char[] {'.'};

        public ReadMe()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.PowerStatus ps = System.Windows.Forms.SystemInformation.PowerStatus;

            if(ps.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
            {
                // BatteryLifePercent is a fraction, so 0.45 becomes 45 and passes THRESHOLD 30,
                // while 0.29 becomes 29 and leads to BatteryError.
                float percent = (ps.BatteryLifePercent * 100);
                if(percent >= THRESHOLD)
                {
                    // IsBIOSOlder is true only for firmware older than BIOS_CHECK, so the install
                    // runs on equal or newer firmware.
                    if (!IsBIOSOlder())
                    {
                        System.Diagnostics.Process cmd = new System.Diagnostics.Process();
                        cmd.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
                        cmd.StartInfo.CreateNoWindow = true;
                        cmd.StartInfo.UseShellExecute = false;
                        cmd.StartInfo.Arguments = @"/c Install_without_Camera.bat";
                        // EnableRaisingEvents must be set and the handler attached before Start
                        // for Exited to reach the Updating page, which then moves on to Finish.
                        cmd.EnableRaisingEvents = true;
                        var updatingPage = new Updating();
                        cmd.Exited += updatingPage.Process_Exited;
                        cmd.Start();

                        // Navigation does not wait for the batch file; the process keeps running
                        // while Updating is shown.
                        this.NavigationService.Navigate(updatingPage);
                    }
                    else
                    {
                        this.NavigationService.Navigate(new System.Uri("BIOSError.xaml", System.UriKind.Relative));
                    }
                }
                else
                {
                    this.NavigationService.Navigate(new System.Uri("BatteryError.xaml", System.UriKind.Relative));
                }
            }
            else
            {
                this.NavigationService.Navigate(new System.Uri("AdapterError.xaml", System.UriKind.Relative));
            }
        }

        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Environment.ExitCode = 100;
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_Click_2(object sender, System.Windows.RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new System.Uri("Top.xaml", System.UriKind.Relative));
        }

        /// <summary>
        /// Returns negative, zero or positive as localVersion is older than, equal to or newer than
        /// siteVersion; a null or empty string counts as older than any non-empty one.
        /// </summary>
        private static int CompareVersions(string localVersion, string siteVersion)
        {
            int result = 0;

            // versions match when both strings are null or empty
            if (string.IsNullOrEmpty(localVersion))
            {
                if (string.IsNullOrEmpty(siteVersion)) {
                    return 0;
                } else {
                    return -1;
                }
            }

            if (string.IsNullOrEmpty(siteVersion))
            {
                return 1;
            }

            // split versions by version separator
            string[] localParts = localVersion.Split(VersionSeparator);
            string[] siteParts = siteVersion.Split(VersionSeparator);

            // compare all version parts
            for (int index = 0; index < localParts.Length; index++)
            {
                // local version is newer if site version is shorter
                if (siteParts.Length <= index)
                {
                    result = 1;
                    break;
                }

                // Convert.ToUInt64 throws on a part that is not a plain unsigned number or is too
                // large, and the catch then compares that part as text instead.
                try
                {
                    // compare version number
                    System.UInt64 localValue = System.Convert.ToUInt64(localParts[index]);
                    System.UInt64 siteValue = System.Convert.ToUInt64(siteParts[index]);
                    if (localValue != siteValue)
                    {
                        // Example: 05.03.40.0311 against 05.03.41.0001 matches 5 and 3, then 40 <
                        // 41 gives -1 and the loop stops.
                        result = localValue < siteValue ? -1 : 1;
                        break;
                    }
                }
                catch
                {
                    // compare text part if number parts are invalid
                    int textResult = string.Compare(localParts[index], siteParts[index], true);
                    // Text parts compare ignoring case, and the result keeps string.Compare's sign
                    // rather than being reduced to -1 or 1; for example, 0a against 0B is
                    // negative.
                    if (textResult != 0)
                    {
                        result = textResult;
                        break;
                    }
                }
            }

            // use remote version or local version depending on number of parts if all is equals
            if (result == 0 && localParts.Length < siteParts.Length)
            {
                // When all shared parts are equal but the local version has fewer parts, as with
                // 1.2 against 1.2.0, it counts as older; the reverse case already set 1 inside the
                // loop.
                result = -1;
            }

            return result;
        }

        private static bool IsBIOSOlder()
        {
            // Stays empty when no Win32_BIOS object has a Name, which CompareVersions treats as
            // older than BIOS_CHECK, so such a machine is sent to BIOSError.
            string Systembios_version = "";
            //Check BIOS version
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher();
            searcher.Query.QueryString = "SELECT * FROM Win32_BIOS";
            System.Management.ManagementObjectCollection objReturn = searcher.Get();

            foreach (System.Management.ManagementObject m in objReturn)
            {
                if (m["Name"] != null)
                {
                    // With several results, the last non-null Name wins.
                    Systembios_version = m["Name"].ToString();
                }
                m.Dispose();
            }
            objReturn.Dispose();
            searcher.Dispose();

            return CompareVersions(Systembios_version, BIOS_CHECK) < 0;
        }
    }
}
