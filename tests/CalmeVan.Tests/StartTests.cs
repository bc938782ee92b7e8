using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalmeVan.Tests
{
    /// <summary>
    /// The viewer started as its Main does it (Program.cs, mainForm.cs:19-446), on the engine stand-in whose
    /// licence check always refuses: the dongle dialog comes, is answered, and the main window opens.
    /// </summary>
    public class StartTests
    {
        static object field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Runs Main on an STA thread. A timer of that thread answers each dongle dialog with the next of
        /// the given buttons; once the main window is shown, whenShown looks at it and the window is closed.
        /// </summary>
        static void runMain(string[] answers, Action<mainForm> whenShown)
        {
            // the daily update check (mainForm.cs:353-360) would ask first: it counts as done now
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\LANVOVIO\3D").SetValue("timeStampOfLastUpdateCheck", ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
            Exception failure = null;
            int dialogs = 0;
            bool done = false;
            Thread t = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                    dongleDlg dlg = open.OfType<dongleDlg>().FirstOrDefault(f => f.Visible);
                    mainForm main = open.OfType<mainForm>().FirstOrDefault(f => f.Visible);
                    if (dlg != null)
                    {
                        Assert.StartsWith("ERR:-10", ((TextBox)field(dlg, "textBoxDongleErr")).Text);
                        string answer = answers[dialogs++];
                        dlg.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
                    }
                    else if (main != null && !done)
                    {
                        done = true;
                        try
                        {
                            whenShown(main);
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                        }
                        timer.Stop();
                        foreach (Form f in open)
                        {
                            f.Close();
                        }
                    }
                };
                timer.Start();
                try
                {
                    typeof(mainForm).Assembly.GetType("CalmeVan.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Dispose();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(120000), "the viewer did not end");
            if (failure != null)
            {
                throw new Exception("viewer run failed", failure);
            }
            Assert.True(done, "the main window was not shown");
            Assert.Equal(answers.Length, dialogs);
        }

        [Fact]
        public void StartWithRefusedLicenceRetriesThenGoesOfflineWithOnlineMenusDisabled()
        {
            runMain(new[] { "Retry", "Continue with Offline-Mode" }, main =>
            {
                Assert.StartsWith("Lanvovio 3D-Viewer (Offline-Mode)", main.Text);
                foreach (string menu in new[] { "openSourceFileToolStripMenuItem", "loadToolStripMenuItem", "do3DCalcToolStripMenuItem", "verCalibToolStripMenuItem", "runPerformanceTestMenuItem" })
                {
                    Assert.False(((ToolStripMenuItem)field(main, menu)).Enabled, menu);
                }
            });
        }

        [Fact]
        public void LicenceInformationShowsNotAvailable()
        {
            runMain(new[] { "Continue with Offline-Mode" }, main =>
            {
                ((ToolStripMenuItem)field(main, "licenseInformationToolStripMenuItem")).PerformClick();
                licenseForm lic = Application.OpenForms.OfType<licenseForm>().Single();
                foreach (string label in new[] { "label_licType", "label_licNo", "label_licValidUntil", "label_licSerNo" })
                {
                    Assert.Equal("N.A", ((Label)field(lic, label)).Text);
                }
            });
        }
    }
}
