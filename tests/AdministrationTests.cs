/*
 * An xUnit test that drives the administration Form1 through its private fields, read by
 * reflection, on an STA thread whose messages it pumps, against the shared warehouse service. It
 * seeds the service's shared-folder entry and checks that the form loads it and its default
 * folders once the status clears. It then edits and saves, and checks both the service and
 * pegase.ini. The machine's own shared-folder value is put back afterwards. The collection
 * attribute keeps it from running in parallel with the other tests that use the service.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PegaseProAdministration;
using Warehouse;
using Xunit;

namespace Tests
{
    [Collection(WarehouseServiceCollection.Name)]
    public class AdministrationTests
    {
        private const string SharedPath = "pegaseProHome.txt";

        /// <summary>
        /// The static constructor runs before any test in the class, and the GUID makes the folder
        /// new for every run, so no pegase.ini from an earlier run is there.
        /// </summary>
        static AdministrationTests()
        {
            // Form1 keeps pegase.ini under the user's application data: a folder of the test's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "administration-test-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// The flags cover both static and instance fields, so passing null reads a static field. A
        /// misspelt name makes GetField return null, and the call then throws.
        /// </summary>
        private static T Member<T>(object form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Runs the form on a thread of its own, as Program.Main does, pumping its messages.
        /// </summary>
        private static void WithForm(Action<Form1> action)
        {
            // The thread stores its exception here, and Capture rethrows it on the test thread
            // with its original stack, so a failed assertion inside the form fails the test.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // The using block disposes the form even when the action throws.
                    using (var form = new Form1())
                    {
                        form.Show();
                        action(form);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            // Windows Forms controls need a single-threaded apartment, and it must be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Polls every 20 ms for up to 60 seconds, calling DoEvents so the form can handle its
        /// messages, such as the end of the service search, and failing once the deadline passes.
        /// </summary>
        private static void PumpUntil(Func<bool> condition)
        {
            for (var deadline = DateTime.UtcNow.AddSeconds(60); !condition(); Thread.Sleep(20))
            {
                Assert.True(DateTime.UtcNow < deadline, "the form did not get there in time");
                Application.DoEvents();
            }
        }

        [Fact]
        public void LoadReadsTheServiceAndSaveWritesTheIniAndTheService()
        {
            // GUID-based values ensure that a value left by an earlier run cannot satisfy the
            // assertions.
            string shared = "/srv/shared-" + Guid.NewGuid().ToString("N");
            string changed = shared + "-changed";
            // The leading space checks that the ini file keeps it, which needs the quoting
            // asserted below.
            string acquisition = " /data/acquire " + Guid.NewGuid().ToString("N");
            // The shared path is the machine's own setting: put back what was there.
            string original = new Client().ReadString(SharedPath);
            new Client().WriteString(SharedPath, shared);
            try
            {
                LoadAndSave(shared, changed, acquisition);
            }
            finally
            {
                // A null original is written back as an empty string.
                new Client().WriteString(SharedPath, original ?? string.Empty);
            }
        }

        private static void LoadAndSave(string shared, string changed, string acquisition)
        {
            string personalFolder = Member<string>(null, "PersonalFolder");

            WithForm(form =>
            {
                var status = Member<ToolStripStatusLabel>(form, "toolStripStatusLabel");
                var sharedText = Member<TextBox>(form, "textSharedFolderPath");
                // The status starts as "Search service..." and is cleared once loading from the
                // service completes.
                Assert.Equal("Search service...", status.Text);
                PumpUntil(() => status.Text.Length == 0);

                Assert.Equal(shared, sharedText.Text);
                Assert.True(Member<Button>(form, "cmdModifySharedFolder").Enabled);
                Assert.Equal(personalFolder, Member<TextBox>(form, "textBriefcasePath").Text);
                Assert.Equal(Member<string>(null, "PictureFolder"), Member<TextBox>(form, "textAcquisitionFolderPath").Text);

                Member<TextBox>(form, "textAcquisitionFolderPath").Text = acquisition;
                sharedText.Text = changed;
                Member<Button>(form, "cmdSave").PerformClick();
                // Saving disables the Save button until something changes again.
                Assert.False(Member<Button>(form, "cmdSave").Enabled);
            });

            // These checks run after the form is disposed. The service must hold the changed path,
            // and IniFile must read back the quoted value without its quotes but with the leading
            // space.
            Assert.Equal(changed, new Client().ReadString(SharedPath));
            string ini = Path.Combine(personalFolder, "pegase.ini");
            Assert.Contains("ACQUIREDIRECTORY=\"" + acquisition + "\"", File.ReadAllText(ini));
            Assert.Equal(acquisition, new IniFile(ini).ReadValue("Path", "ACQUIREDIRECTORY"));
        }
    }
}
