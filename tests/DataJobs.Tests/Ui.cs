using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;

namespace DataJobs.Tests
{
    static class Program
    {
        /// <summary>Nothing: run in the viewer's domain only to make this exe its entry assembly.</summary>
        static void Main()
        {
        }
    }

    /// <summary>
    /// The viewer's application domain: this exe is its entry assembly, so the viewer finds its root
    /// folder beside the test output as beside its own exe (the test host's exe lies elsewhere).
    /// </summary>
    class ViewerDomain : MarshalByRefObject
    {
        static ViewerDomain s_runner;

        /// <summary>
        /// In the test host's domain: runs the calling test method again in the viewer's domain and
        /// returns true; there: returns false, and the test goes on.
        /// </summary>
        public static bool Forward(Type test, [CallerMemberName] string method = null)
        {
            if (AppDomain.CurrentDomain.FriendlyName == "viewer") return false;
            if (s_runner == null)
            {
                string dir = System.IO.Path.GetDirectoryName(test.Assembly.Location);
                AppDomain d = AppDomain.CreateDomain("viewer", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = test.Assembly.Location + ".config" });
                d.ExecuteAssembly(test.Assembly.Location);
                s_runner = (ViewerDomain)d.CreateInstanceAndUnwrap(test.Assembly.FullName, typeof(ViewerDomain).FullName);
            }
            string failure = s_runner.run(test.FullName, method);
            if (failure != null) throw new Exception(failure);
            return true;
        }

        public string run(string test, string method)
        {
            object o = Activator.CreateInstance(Type.GetType(test));
            try { o.GetType().GetMethod(method).Invoke(o, null); return null; }
            catch (TargetInvocationException e) { return e.InnerException.ToString(); }
            finally { ((IDisposable)o).Dispose(); }
        }
    }

    /// <summary>
    /// One UI thread for the viewer, and a user at the screen: answers message boxes (Yes, else OK,
    /// text kept in Boxes), types the queued names into file dialogs (Cancel when none is queued),
    /// continues offline in the dongle dialog and runs a script on each new form of a type in Scripts.
    /// </summary>
    static class Ui
    {
        public static readonly Queue<string> Files = new Queue<string>();
        public static readonly List<string> Boxes = new List<string>();
        public static readonly Dictionary<string, Action<Form>> Scripts = new Dictionary<string, Action<Form>>();
        // windows, not forms: a file dialog shows its one form in a new window at each ShowDialog
        static readonly HashSet<IntPtr> s_seen = new HashSet<IntPtr>();
        static Control s_invoker;
        static System.Threading.Timer s_driver;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void start()
        {
            if (s_invoker != null) return;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                s_invoker = new Control();
                s_invoker.CreateControl();
                ready.Set();
                Application.Run();
            }, 64 * 1024 * 1024);
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            s_driver = new System.Threading.Timer(_ => drive(), null, 200, 100);
        }

        /// <summary>Runs a step on the UI thread and waits for it, as a user's click would.</summary>
        public static void Run(Action step)
        {
            start();
            Exception ex = null;
            s_invoker.Invoke((MethodInvoker)(() => { try { step(); } catch (Exception e) { ex = e; } }));
            if (ex != null) ExceptionDispatchInfo.Capture(ex).Throw();
        }

        public static T Get<T>(Func<T> f)
        {
            T r = default(T);
            Run(() => r = f());
            return r;
        }

        public static void WaitUntil(Func<bool> done, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!Get(done))
            {
                if (DateTime.Now > end) throw new TimeoutException("the viewer did not get there");
                Thread.Sleep(50);
            }
        }

        public static void Click(object form, string item)
        {
            object c = form.GetType().GetField(item, All).GetValue(form);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        public static mainForm OpenViewer()
        {
            return Get(() => { var v = new mainForm(); v.Show(); return v; });
        }

        public static void Close(Form f)
        {
            Run(() => { f.Close(); f.Dispose(); });
        }

        static void drive()
        {
            Form[] forms;
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            foreach (Form f in forms)
            {
                if (!f.IsHandleCreated || !f.Visible) continue;
                lock (s_seen) { if (!s_seen.Add(f.Handle)) continue; }
                string type = f.GetType().Name;
                Action<Form> act;
                if (type == "MessageBoxForm")
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", All);
                    lock (Boxes) Boxes.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    act = x => (button(x, "Yes") ?? button(x, "OK")).PerformClick();
                }
                else if (type == "DialogForm")
                {
                    string name;
                    lock (Files) name = Files.Count > 0 ? Files.Dequeue() : null;
                    act = x =>
                    {
                        if (name == null) { button(x, "Cancel").PerformClick(); return; }
                        x.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                        (button(x, "Save") ?? button(x, "Open")).PerformClick();
                    };
                }
                else if (type == "dongleDlg")
                {
                    act = x => button(x, "Continue with Offline-Mode").PerformClick();
                }
                else if (!Scripts.TryGetValue(type, out act))
                {
                    continue;
                }
                Action<Form> a = act;
                try { f.BeginInvoke((MethodInvoker)(() => a(f))); }
                catch (Exception e) { Console.Error.WriteLine("Ui: " + e); }
            }
        }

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
    }
}
