using System;
using System.IO;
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
        /// Runs the viewer's exe in an application domain of its own, so that it is the entry assembly whose
        /// folder start-up reads (helper.getInstallFolderPath), on an STA thread; returns what look saw.
        /// </summary>
        static string runMain(string[] answers, string look)
        {
            // the daily update check (mainForm.cs:340-343) would ask first: it counts as done now
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\LANVOVIO\3D").SetValue("timeStampOfLastUpdateCheck", ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
            string seen = null;
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    AppDomain viewer = AppDomain.CreateDomain("viewer", null, AppDomain.CurrentDomain.SetupInformation);
                    ViewerRun run = (ViewerRun)viewer.CreateInstanceAndUnwrap(typeof(ViewerRun).Assembly.FullName, typeof(ViewerRun).FullName);
                    seen = run.Run(answers, look);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(120000), "the viewer did not end");
            if (failure != null)
            {
                throw new Exception("viewer run failed", failure);
            }
            return seen;
        }

        /// <summary>
        /// Lives in the viewer's domain: a timer of the thread answers each dongle dialog with the next of the
        /// given buttons; once the main window is shown, the static method named look reads it, and all
        /// windows are closed.
        /// </summary>
        public class ViewerRun : MarshalByRefObject
        {
            public string Run(string[] answers, string look)
            {
                string seen = null;
                int dialogs = 0;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                    dongleDlg dlg = open.OfType<dongleDlg>().FirstOrDefault(f => f.Visible);
                    mainForm main = open.OfType<mainForm>().FirstOrDefault(f => f.Visible);
                    if (dlg != null)
                    {
                        seen += ((TextBox)field(dlg, "textBoxDongleErr")).Text.Substring(0, 8) + "|";
                        string answer = answers[dialogs++];
                        dlg.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
                    }
                    else if (main != null)
                    {
                        timer.Stop();
                        seen += (string)typeof(StartTests).GetMethod(look, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { main });
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            f.Close();
                        }
                    }
                };
                timer.Start();
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(mainForm).Assembly.Location);
                timer.Dispose();
                return seen;
            }
        }

        static string titleAndOnlineMenus(mainForm main)
        {
            return main.Text + "|" + string.Join(",", new[] { "openSourceFileToolStripMenuItem", "loadToolStripMenuItem", "do3DCalcToolStripMenuItem", "verCalibToolStripMenuItem", "runPerformanceTestMenuItem" }
                .Select(menu => ((ToolStripMenuItem)field(main, menu)).Enabled));
        }

        static string licenceInformation(mainForm main)
        {
            ((ToolStripMenuItem)field(main, "licenseInformationToolStripMenuItem")).PerformClick();
            licenseForm lic = Application.OpenForms.OfType<licenseForm>().Single();
            return string.Join(",", new[] { "label_licType", "label_licNo", "label_licValidUntil", "label_licSerNo" }.Select(label => ((Label)field(lic, label)).Text));
        }

        [Fact]
        public void StartWithRefusedLicenceRetriesThenGoesOfflineWithOnlineMenusDisabled()
        {
            Assert.Equal("ERR:-100|ERR:-100|Lanvovio 3D-Viewer (Offline-Mode) [Block Matching]|False,False,False,False,False",
                runMain(new[] { "Retry", "Continue with Offline-Mode" }, "titleAndOnlineMenus"));
        }

        [Fact]
        public void LicenceInformationShowsNotAvailable()
        {
            Assert.Equal("ERR:-100|N.A,N.A,N.A,N.A", runMain(new[] { "Continue with Offline-Mode" }, "licenceInformation"));
        }
    }
}
