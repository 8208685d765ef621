/*
 * Manages the paths a desktop client uses. The briefcase and acquisition folders come from
 * pegase.ini in the per-user application-data folder. The shared folder path is read from and
 * written to a file-stream service, reached through a WCF channel configured as "Dynamic". On
 * load, a BackgroundWorker fetches the shared path with a timeout, and only a fetch that completes
 * in time enables Modify. Modify then unlocks the shared-path controls, but only for a member of
 * the Administrators group. Save writes the acquisition path to the ini file and, when Modify is
 * enabled, sends the shared path back to the service.
 */
using Microsoft.Win32;
using PegaseProAdministration.ServiceReference;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.Windows.Forms;
using Warehouse.FileStreamReference;

namespace PegaseProAdministration
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens pegase.ini in the given folder on each call; def is returned when the section or
        /// key is absent.
        /// </summary>
        private static string ReadValue(string folder, string section, string key, string def = "")
        {
            var iniFile = new IniFile(Path.Combine(folder, "pegase.ini"));

            return iniFile.ReadValue(section, key, def);
        }

        /// <summary>
        /// Counterpart of ReadValue, writing through the same pegase.ini in the given folder.
        /// </summary>
        private void WriteValue(string folder, string section, string key, string value)
        {
            var iniFile = new IniFile(Path.Combine(folder, "pegase.ini"));

            iniFile.WriteValue(section, key, value);
        }

        /// <summary>
        /// Name under which the service keeps the shared folder path; the worker's read and Save's
        /// write both use it.
        /// </summary>
        private static readonly string SharedPath = "pegaseProHome.txt";
        /// <summary>
        /// Default acquisition folder when pegase.ini has no ACQUIREDIRECTORY key.
        /// </summary>
        private static readonly string PictureFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "PegaseProAcquire");
        private static readonly string LocalFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ixreVex"), "PegasePro");
        /// <summary>
        /// Per-user folder holding pegase.ini, which is also the default briefcase path.
        /// </summary>
        private static readonly string PersonalFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ixreVex"), "PegasePro");

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1Load(object sender, EventArgs e)
        {
            // Cleared before Save is disabled, because a text change raises TextChanged, which
            // enables Save.
            textSharedFolderPath.Text = string.Empty;
            cmdSave.Enabled = false;
            cmdOpenSharedFolder.Enabled = false;
            cmdModifySharedFolder.Enabled = false;

            toolStripStatusLabel.Text = "Search service...";

            // A maximum of 100 matches the worker's 100 polling slices, each reporting its index
            // as the percentage.
            toolStripProgressBar.Maximum = 100;
            toolStripProgressBar.Step = 1;
            toolStripProgressBar.Value = 0;

            // Started before the ini is read, so the service lookup runs while local values load;
            // the shared-path buttons stay disabled until RunWorkerCompleted.
            backgroundWorker.RunWorkerAsync();

            try
            {
                // Makes sure the folder exists so pegase.ini can be found or later created there.
                Directory.CreateDirectory(PersonalFolder);

                textBriefcasePath.Text = ReadValue(PersonalFolder, "Path", "PEGASEBRIEFCASE", PersonalFolder);
                textAcquisitionFolderPath.Text = ReadValue(PersonalFolder, "Path", "ACQUIREDIRECTORY", PictureFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The shared path becomes editable only through Modify, after the elevation check.
            textSharedFolderPath.Enabled = false;
        }

        private void CmdBriefcaseOpenClick(object sender, EventArgs e)
        {
            try
            {
                // With UseShellExecute and the open verb, a folder path opens in the shell's file
                // browser; an empty or missing path throws and is shown in a message box.
                var processInfo = new ProcessStartInfo(textBriefcasePath.Text)
                {
                    UseShellExecute = true,
                    Verb = "open"
                };

                new Process { StartInfo = processInfo }.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CmdOpenSharedFolderClick(object sender, EventArgs e)
        {
            try
            {
                // Creates the folder first so opening does not fail on a missing folder; an empty
                // path makes CreateDirectory throw into the catch.
                Directory.CreateDirectory(textSharedFolderPath.Text);

                var processInfo = new ProcessStartInfo(textSharedFolderPath.Text)
                {
                    UseShellExecute = true,
                    Verb = "open"
                };

                new Process { StartInfo = processInfo }.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CmdOpenAcquisitionFolderClick(object sender, EventArgs e)
        {
            try
            {
                Directory.CreateDirectory(textAcquisitionFolderPath.Text);

                var processInfo = new ProcessStartInfo(textAcquisitionFolderPath.Text)
                {
                    UseShellExecute = true,
                    Verb = "open"
                };

                new Process { StartInfo = processInfo }.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CmdModifySharedFolderClick(object sender, EventArgs e)
        {
            try
            {
                // This only unlocks the editing controls; nothing is saved until Save, which
                // TextChanged or a browse selection enables.
                if (IsElevated)
                {
                    textSharedFolderPath.Enabled = true;
                    cmdOpenSharedFolder.Enabled = true;
                    cmdSharedFolderBrowse.Enabled = true;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ElevatedRole,
                                    Properties.Resources.ElevatedRoleCaption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmdSharedFolderBrowse_Click(object sender, EventArgs e)
        {
            var folderDialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                RootFolder = Environment.SpecialFolder.Desktop
            };

            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Assigning the text also raises TextChanged; the new path reaches the service only on
            // Save.
            textSharedFolderPath.Text = folderDialog.SelectedPath;
            cmdSave.Enabled = true;
            cmdOpenSharedFolder.Enabled = true;
        }

        private void CmdModifyAcquisitionFolderClick(object sender, EventArgs e)
        {
            var folderDialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                RootFolder = Environment.SpecialFolder.Desktop
            };

            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Only the text box changes here; pegase.ini is written on Save.
                textAcquisitionFolderPath.Text = folderDialog.SelectedPath;
                cmdSave.Enabled = true;
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }
        }

        private void CmdSaveClick(object sender, EventArgs e)
        {
            try
            {
                // The value is wrapped in double quotes, so C:\Pics is stored as "C:\Pics".
                WriteValue(PersonalFolder, "Path", "ACQUIREDIRECTORY", string.Format("{0}{1}{0}", '"', textAcquisitionFolderPath.Text));

                // Modify is enabled only after the worker read the shared path in time, so the
                // write-back is skipped when the service was not reached.
                if (cmdModifySharedFolder.Enabled)
                {
                    // The endpoint comes from the client configuration entry named "Dynamic"; a
                    // fresh factory is built for each save.
                    var channelFactory = new ChannelFactory<IFileStream>("Dynamic");
                    IFileStream client = channelFactory.CreateChannel();

                    try
                    {
                        client?.WriteTo(SharedPath, textSharedFolderPath.Text);
                        channelFactory.Close();
                    }
                    finally
                    {
                        // Closed already when the write went through.
                        channelFactory.Abort();
                    }
                }

                // Save stays disabled until the next edit; after an exception it stays enabled so
                // the user can retry.
                cmdSave.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void CmdCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
        {
            // An empty result means no shared path, and RunWorkerCompleted then leaves the text
            // box unchanged.
            e.Result = string.Empty;

            var channelFactory = new ChannelFactory<IFileStream>("Dynamic");
            IFileStream client = channelFactory.CreateChannel();

            if (client == null)
            {
                return;
            }

            try
            {
                // The asynchronous call starts at once; the loop below only waits on it.
                var task = client.ReadFromAsync(SharedPath);

                // Waits at most 100 slices of 120 ms, about 12 seconds in total; a faulted call
                // makes Wait throw, and the worker reports that as e.Error.
                for (int i = 1; i <= 100; ++i)
                {
                    if (task.Wait(120))
                    {
                        break;
                    }

                    (sender as BackgroundWorker)?.ReportProgress(i);
                }

                if (task.IsCompleted)
                {
                    e.Result = task.Result;
                    channelFactory.Close();
                }
                else
                {
                    // Marks the run as cancelled, so RunWorkerCompleted neither reads the result
                    // nor enables Modify.
                    e.Cancel = true;
                }
            }
            finally
            {
                // Closed already when the read came back in time; one still waiting is dropped.
                channelFactory.Abort();
            }
        }

        private void BackgroundWorker1ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolStripProgressBar.Value = e.ProgressPercentage;
        }

        private void BackgroundWorker1RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On an error the else branch is skipped, so Modify stays disabled as set on load.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                // Cancelled is tested first because reading Result of a cancelled run throws
                // InvalidOperationException.
                if (!e.Cancelled && !string.IsNullOrEmpty(e.Result as string))
                {
                    // This assignment raises TextChanged, which enables Save.
                    textSharedFolderPath.Text = e.Result.ToString();
                }

                // Open needs a non-empty path to act on.
                cmdOpenSharedFolder.Enabled = !string.IsNullOrEmpty(textSharedFolderPath.Text);
                cmdModifySharedFolder.Enabled = !e.Cancelled;
            }

            // The progress bar is hidden and the status cleared whichever way the run ended.
            toolStripProgressBar.Value = 0;
            toolStripProgressBar.Visible = false;
            toolStripStatusLabel.Text = string.Empty;
        }

        public static bool IsElevated
        {
            get
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();

                if (identity == null)
                {
                    return false;
                }

                var groups = identity.Groups;

                // True when the current token's groups include the built-in Administrators SID; a
                // null group list counts as not elevated.
                return groups != null && groups.Cast<SecurityIdentifier>().Any(x => x.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid));
            }
        }

        private void textSharedFolderPath_TextChanged(object sender, EventArgs e)
        {
            cmdSave.Enabled = true;
        }
    }

    /// <summary>
    /// Thin wrapper over the Win32 private-profile functions for one ini file path.
    /// </summary>
    public class IniFile
    {
        public string Path;

        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        public IniFile(string iniPath)
        {
            Path = iniPath;
        }

        /// <summary>
        /// Writes value under section and key in the file at Path; the Win32 call creates the file
        /// and section when they are absent.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, Path);
        }

        /// <summary>
        /// Reads at most 4096 characters including the terminator, so longer values are cut short;
        /// def is returned when the key is missing.
        /// </summary>
        public string ReadValue(string section, string key, string def = "")
        {
            const int size = 1024 * 4; // 4096 characters

            System.Text.StringBuilder retVal = new System.Text.StringBuilder(size);

            GetPrivateProfileString(section, key, def, retVal, size, Path);

            return retVal.ToString();
        }
    }
}
