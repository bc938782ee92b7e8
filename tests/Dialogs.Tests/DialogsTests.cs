/*
 * Drives the viewer's dialogs from one STA UI thread, started on first use, whose message loop
 * never ends. run marshals each test step onto that thread and rethrows any failure on the test
 * thread. A thread-pool timer polls the open forms meanwhile and handles each visible form once:
 * message boxes are recorded in s_boxes and answered with s_answer, file dialogs get the next name
 * from s_files or are cancelled, the dongle dialog gets offline mode, and other forms run the
 * script registered in s_scripts under their type name. withViewer wraps each test in a fresh main
 * form and resets the shared answer and scripts afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using cSharpWrapper;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dialogs.Tests
{
    /// <summary>
    /// The viewer's dialogs: STL and VRML export, system report, update check with download, About,
    /// performance test; run through the viewer's own menus and forms on one UI thread, with a user
    /// who answers message boxes, types file names and runs a script on a given form.
    /// </summary>
    public class DialogsTests
    {
        /// <summary>
        /// Includes non-public members, so private fields, handlers and methods of the viewer's
        /// forms can be reached by name.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        const string RegPath = @"Software\LANVOVIO\3D";
        /// <summary>
        /// Folder of the test assembly; the system report test reads the viewer's data folder
        /// relative to it.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(DialogsTests).Assembly.Location);

        /// <summary>
        /// Control created on the UI thread; its Invoke and BeginInvoke carry work there, and it
        /// stays null until the first run.
        /// </summary>
        static Control s_invoker;
        static System.Threading.Timer s_driver;
        /// <summary>
        /// Forms already handled by drive, so a box or dialog is never answered twice across timer
        /// ticks.
        /// </summary>
        static readonly HashSet<Form> s_seen = new HashSet<Form>();
        /// <summary>
        /// Texts of the message boxes seen, each as "title: text", in the order drive found them.
        /// </summary>
        static readonly List<string> s_boxes = new List<string>();
        /// <summary>
        /// File names for the next file dialogs, one name used per dialog.
        /// </summary>
        static readonly Queue<string> s_files = new Queue<string>();
        static readonly Dictionary<string, Action<Form>> s_scripts = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// Button text clicked in message boxes; withViewer sets it back to OK after each test.
        /// </summary>
        static string s_answer = "OK";

        static void run(Action step)
        {
            if (s_invoker == null)
            {
                // Written before the viewer's Main runs, so its start-up does not begin an update
                // check.
                setUpdateCheckedNow();
                var ready = new ManualResetEvent(false);
                var t = new Thread(() =>
                {
                    // The viewer's Main, run once and closed when shown, makes CalmeVan.exe the entry
                    // assembly, whose folder's parent is the root (helper.getInstallFolderPath).
                    s_scripts["mainForm"] = f => f.Close();
                    // Runs the viewer's Main on this thread and returns once the script above
                    // closes its main form.
                    AppDomain.CurrentDomain.ExecuteAssembly(typeof(mainForm).Assembly.Location);
                    // Removed so the main forms opened later by withViewer stay open.
                    s_scripts.Remove("mainForm");
                    s_invoker = new Control();
                    // Forces the handle to be created; Invoke needs it.
                    s_invoker.CreateControl();
                    ready.Set();
                    // A loop with no form keeps the thread pumping messages for the rest of the
                    // process; being a background thread, it does not hold the process open.
                    Application.Run();
                });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                // Started before the thread, so the main form shown by Main is already polled and
                // closed.
                s_driver = new System.Threading.Timer(_ => drive(), null, 200, 100);
                t.Start();
                ready.WaitOne();
            }
            Exception ex = null;
            // Invoke blocks until the step returns, including any dialog the step opens, which
            // drive must answer. Catching inside keeps the exception off the UI thread's loop.
            s_invoker.Invoke((MethodInvoker)(() => { try { step(); } catch (Exception e) { ex = e; } }));
            // Rethrows on the test thread with the original stack trace.
            if (ex != null) ExceptionDispatchInfo.Capture(ex).Throw();
        }

        static void drive()
        {
            Form[] forms;
            // Enumerating from the timer thread can fail while forms open or close; the tick is
            // skipped and the next one retries.
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            foreach (Form f in forms)
            {
                // Forms not yet shown are not marked as seen, so a later tick picks them up.
                if (!f.IsHandleCreated || !f.Visible) continue;
                lock (s_seen) { if (!s_seen.Add(f)) continue; }
                string type = f.GetType().Name;
                Action<Form> act;
                if (type == "MessageBoxForm")
                {
                    // The message text sits in a private field; a missing field records an empty
                    // text.
                    FieldInfo text = f.GetType().GetField("msgbox_text", All);
                    lock (s_boxes) s_boxes.Add(f.Text + ": " + (text != null ? (string)text.GetValue(f) : ""));
                    // Falls back to OK, then No, for boxes that lack the requested button.
                    act = x => (button(x, s_answer) ?? button(x, "OK") ?? button(x, "No")).PerformClick();
                }
                else if (type == "DialogForm")
                {
                    string name;
                    // The name is taken when the dialog is first seen; with the queue empty the
                    // dialog is cancelled.
                    lock (s_files) name = s_files.Count > 0 ? s_files.Dequeue() : null;
                    act = x =>
                    {
                        if (name == null) { button(x, "Cancel").PerformClick(); return; }
                        // The exact ComboBox type with DropDown style is taken as the file name
                        // field; subclasses and drop-down lists are passed over.
                        x.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                        (button(x, "Save") ?? button(x, "Open")).PerformClick();
                    };
                }
                else if (type == "dongleDlg")
                {
                    act = x => button(x, "Continue with Offline-Mode").PerformClick();
                }
                else if (!s_scripts.TryGetValue(type, out act))
                {
                    continue;
                }
                // Posted to the form's thread so the timer thread never blocks; a dialog opened
                // inside run gets it through its own message loop.
                f.BeginInvoke((MethodInvoker)(() => act(f)));
            }
        }

        /// <summary>
        /// Depth-first search for the first visible button whose text, without '&amp;' mnemonic
        /// markers, equals text; null when none matches.
        /// </summary>
        static Button button(Control c, string text)
        {
            foreach (Control k in c.Controls)
            {
                if (k is Button && k.Visible && k.Text.Replace("&", "") == text) return (Button)k;
                Button b = button(k, text);
                if (b != null) return b;
            }
            return null;
        }

        static T field<T>(object o, string name)
        {
            // Throws if the field does not exist, since GetField then yields null.
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        static void click(object o, string name)
        {
            object c = field<object>(o, name);
            // Menu items are clicked through PerformClick; for other controls the handler named
            // after the field plus "_Click" is invoked directly with the control as sender, e.g.
            // btn_generate gives btn_generate_Click.
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else o.GetType().GetMethod(name + "_Click", All).Invoke(o, new object[] { c, EventArgs.Empty });
        }

        /// <summary>
        /// The viewer's daily update check (mainForm.cs) is then not due at start.
        /// </summary>
        static void setUpdateCheckedNow()
        {
            // Stored as whole seconds since the Unix epoch, written as a string.
            Registry.CurrentUser.CreateSubKey(RegPath).SetValue("timeStampOfLastUpdateCheck", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
        }

        /// <summary>
        /// Opens the viewer offline, its daily update check already done, then runs the test and closes it.
        /// </summary>
        static void withViewer(Action<mainForm> test)
        {
            // Each viewer starts from the test folder, whatever directory an earlier test left
            // current.
            Directory.SetCurrentDirectory(Dir);
            // Renewed per test, since a test may set the time stamp to 0.
            setUpdateCheckedNow();
            lock (s_boxes) s_boxes.Clear();
            mainForm viewer = null;
            run(() => { viewer = new mainForm(); viewer.Show(); });
            // Boxes from the viewer's start-up are dropped, so each test sees only its own.
            lock (s_boxes) s_boxes.Clear();
            try
            {
                test(viewer);
            }
            finally
            {
                // Reset in finally so a failing test leaves no Yes answer or script for the next
                // one.
                s_answer = "OK";
                s_scripts.Clear();
                run(() => { viewer.Close(); viewer.Dispose(); });
            }
        }

        static string[] boxes()
        {
            lock (s_boxes) return s_boxes.ToArray();
        }

        /// <summary>
        /// A 4 x 3 point cloud whose first point is missing (0,0,0), and a viewer config of that size.
        /// </summary>
        static float[] pointCloud(out config3DViewer cfg)
        {
            float[] p3d = new float[4 * 3 * 3];
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 4; x++)
                {
                    // Point (x, y) starts at index (y * 4 + x) * 3; e.g. (1, 1) starts at 15 and
                    // holds 0.5, 0.25, 111.
                    int i = (y * 4 + x) * 3;
                    p3d[i] = x * 0.5f;
                    p3d[i + 1] = y * 0.25f;
                    p3d[i + 2] = 100 + x + 10 * y;
                }
            // The all-zero point is what the exports treat as missing.
            p3d[0] = p3d[1] = p3d[2] = 0;
            cfg = new config3DViewer();
            cfg.api = new cSharpWrapperApi();
            cfg.api.config = new DALVINIAConfig();
            // Only the image size is set; the exports read the grid size from it.
            cfg.api.config.imgWidth = 4;
            cfg.api.config.imgHeight = 3;
            return p3d;
        }

        [Fact]
        public void StlExportWritesTwoTrianglesPerValidQuadReadableBack()
        {
            config3DViewer cfg;
            float[] p3d = pointCloud(out cfg);
            string file = Path.Combine(Path.GetTempPath(), "dialogs-test.stl");
            // Removed first, so the read below can only succeed on a file this export wrote.
            File.Delete(file);
            run(() =>
            {
                generateSTL dlg = new generateSTL(cfg, ref p3d, false, Rectangle.Empty);
                field<TextBox>(dlg, "textBox_filename").Text = file;
                click(dlg, "btn_generate");
            });

            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                // Binary STL: an 80-byte header, then a uint32 triangle count.
                r.ReadBytes(80);
                // 3 x 2 quads, 2 triangles each; the missing first point takes one triangle
                Assert.Equal(11u, r.ReadUInt32());
                // Each triangle takes 50 bytes (12-byte normal, three 12-byte vertices, 2-byte
                // attribute): 80 + 4 + 550 = 634.
                Assert.Equal(80 + 4 + 11 * 50, r.BaseStream.Length);
                // Skips the first triangle's normal.
                r.ReadBytes(12);
                // second triangle of the first quad: points (0,1), (1,1), (1,0)
                float[] v = Enumerable.Range(0, 9).Select(_ => r.ReadSingle()).ToArray();
                // (0,1) gives 0, 0.25, 110; (1,1) gives 0.5, 0.25, 111; (1,0) gives 0.5, 0, 101.
                Assert.Equal(new float[] { 0, 0.25f, 110, 0.5f, 0.25f, 111, 0.5f, 0, 101 }, v);
            }
        }

        [Fact]
        public void VrmlExportWritesScenePointsAndTextureBesideIt()
        {
            config3DViewer cfg;
            float[] p3d = pointCloud(out cfg);
            // One red pixel at (2, 1) shows the texture is written from this bitmap.
            Bitmap rect = new Bitmap(4, 3);
            rect.SetPixel(2, 1, Color.Red);
            string dir = Path.Combine(Path.GetTempPath(), "dialogs-test-vrml");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "scene.wrl");
            // Removed so the PNG read below must come from this export.
            File.Delete(Path.Combine(dir, "scene.png"));
            run(() =>
            {
                generateVRML dlg = new generateVRML(cfg, ref p3d, false, Rectangle.Empty, ref rect);
                field<TextBox>(dlg, "textBox_filename").Text = file;
                click(dlg, "btn_generate");
            });

            string wrl = File.ReadAllText(file);
            Assert.StartsWith("#VRML V2.0 utf8", wrl);
            Assert.Contains("url \"scene.png\"", wrl);
            // The first row's four points, the missing one as 0 0 0, followed by the first point
            // of the second row.
            Assert.Contains("0 0 0, 0.5 0 101, 1 0 102, 1.5 0 103, \n0 0.25 110, ", wrl);
            // the missing first point leaves 5 of the 6 quads
            Assert.Equal(5, wrl.Split('\n').Count(l => l.EndsWith(" -1 ")) / 2);
            using (Bitmap png = new Bitmap(Path.Combine(dir, "scene.png")))
            {
                // The texture keeps the 4 x 3 size of the rectified image.
                Assert.Equal(new Size(4, 3), png.Size);
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(2, 1).ToArgb());
            }
        }

        [Fact]
        public void SystemReportHoldsThisMachinesValues()
        {
            string report = Path.Combine(Path.GetTempPath(), "dialogs-test-report.txt");
            File.Delete(report);
            withViewer(viewer =>
            {
                // Name for the save dialog the menu item opens.
                lock (s_files) s_files.Enqueue(report);
                run(() => click(viewer, "saveSystemInformationToFileToolStripMenuItem"));
                Assert.Contains("Information!: System information is collected and saved to the log file.", boxes());
            });

            string text = File.ReadAllText(report);
            // The expected values come from /proc, so this test needs a Linux host.
            Assert.Contains("Kernel release: " + File.ReadAllText("/proc/sys/kernel/osrelease").Trim(), text);
            Assert.Contains(File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:")), text);
            // The report includes the contents of the data folder's cydetor_config file.
            Assert.Contains(File.ReadAllText(Path.Combine(Dir, "..", "data", "cydetor_config")).Trim(), text);
            Assert.Contains("Driver files information:", text);
        }

        [Fact]
        public void UpdateCheckFindsNewerVersionDownloadsInstallsThenIsUpToDate()
        {
            // The install rewrites this file; finally restores its earlier contents.
            string installed = Path.Combine(Dir, "..", "dlls", "CS-SoftwareInstalled.txt");
            string before = File.ReadAllText(installed);
            string package = Path.Combine(Path.GetTempPath(), "Lanvovio", "3D", "CS-3D-SDK-1.1.0.0.pkg");
            File.Delete(package);
            try
            {
                withViewer(viewer =>
                {
                    // Yes accepts the download offer.
                    s_answer = "Yes";
                    run(() => click(viewer, "checkUpdateToolStripMenuItem"));
                    string[] b = boxes();
                    // Boxes come in the order shown: the offer first, then the install notice.
                    Assert.StartsWith("A new version of CS-3D-SDK package is available.: Do you want to download", b[0]);
                    Assert.Equal("Information!: The new version is installed.", b[1]);

                    // The second check, after the install, must find nothing newer.
                    lock (s_boxes) s_boxes.Clear();
                    run(() => click(viewer, "checkUpdateToolStripMenuItem"));
                    Assert.Equal(new[] { "Information!: The current version of CS-3D-Viewer is up to date." }, boxes());
                });
                Assert.StartsWith("CS-3D-SDK 1.1.0.0", File.ReadAllText(package));
            }
            finally
            {
                File.WriteAllText(installed, before);
            }
        }

        [Fact]
        public void UpdateCheckWithoutLibraryStillWritesTimeStampSoSettingsSurviveRestart()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(RegPath);
            // Kept, with "10" when absent, to be restored after the test.
            object radius = key.GetValue("roiRadius", "10");
            try
            {
                withViewer(viewer =>
                {
                    key.SetValue("roiRadius", "25");
                    // A time stamp of 0 makes the update check due.
                    key.SetValue("timeStampOfLastUpdateCheck", "0");
                    // False makes the check report the missing library.
                    viewer.GetType().GetField("m_swManagerDllExists", All).SetValue(viewer, false);
                    run(() => viewer.GetType().GetMethod("checkUpdate", All).Invoke(viewer, new object[] { false }));

                    Assert.StartsWith("An error occured!: CSSoftwareManagerDll.dll is not found.", boxes().Single());
                    // The time stamp is rewritten even though the check failed.
                    Assert.NotEqual("0", (string)key.GetValue("timeStampOfLastUpdateCheck"));
                    // A fresh settings object reads the radius written above, showing the registry
                    // values were not overwritten.
                    Assert.Equal(25, new ViewerLocalSettings().m_roiRadius);
                });
            }
            finally
            {
                key.SetValue("roiRadius", radius);
            }
        }

        [Fact]
        public void PerformanceTestShowsLinesPerSecondAndDuration()
        {
            withViewer(viewer =>
            {
                // raw images as loaded; the menu item, disabled offline, is enabled after a passed licence check
                Random rnd = new Random(1);
                Package3D pkg = field<Package3D>(viewer, "m_pkg3d");
                // Seed 1 makes the random image the same on every run.
                pkg.m_imgRaw.m_sourceImgA = new Bitmap(1024, 32, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                for (int y = 0; y < 32; y++)
                    for (int x = 0; x < 1024; x++)
                        pkg.m_imgRaw.m_sourceImgA.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
                pkg.m_imgRaw.m_sourceImgB = (Bitmap)pkg.m_imgRaw.m_sourceImgA.Clone();
                Form dlg = null;
                // Two iterations keep the test short; the form is kept so its labels can be
                // polled.
                s_scripts["performanceDlg"] = f => { field<NumericUpDown>(f, "numericUpDown_iterations").Value = 2; click(f, "btn_start"); dlg = f; };
                // Posted rather than run, so the test thread is not blocked while the handler runs
                // and can poll the dialog.
                s_invoker.BeginInvoke((MethodInvoker)(() => viewer.GetType().GetMethod("toolStripMenuItem2_Click", All).Invoke(viewer, new object[] { null, EventArgs.Empty })));
                DateTime end = DateTime.Now.AddSeconds(60);
                string[] shown = null;
                while (shown == null || shown[0] != "Performance test finished")
                {
                    Assert.True(DateTime.Now < end, "the performance test did not end");
                    Thread.Sleep(100);
                    // Labels are read on the UI thread; dlg stays null until the script has run.
                    run(() => shown = dlg == null ? null : new[] { field<Label>(dlg, "label_info").Text, field<Label>(dlg, "label_linesPerSecVal").Text, field<Label>(dlg, "label_durationVal").Text });
                }
                run(() => dlg.Close());
                Assert.True(double.Parse(shown[1]) > 0);
                Assert.True(double.Parse(shown[2]) > 0);
                // The test must finish without any message box.
                Assert.Empty(boxes());
            });
        }

        [Fact]
        public void AboutShowsProductAndFileVersion()
        {
            string[] shown = null;
            withViewer(viewer =>
            {
                // Reads the labels and closes the form, so the click's handler can return.
                s_scripts["infoForm"] = f => { shown = new[] { field<Label>(f, "label_productVersion").Text, field<Label>(f, "label_fileVersion").Text }; f.Close(); };
                run(() => click(viewer, "aboutToolStripMenuItem"));
            });
            // Expected values come from the viewer executable's own version resource.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(typeof(mainForm).Assembly.Location);
            Assert.Equal(new[] { fvi.ProductVersion, fvi.FileVersion }, shown);
        }
    }
}
