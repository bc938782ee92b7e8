using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Calculation.Tests
{
    /// <summary>
    /// The viewer's UI thread and a user at the screen: message boxes are answered (Yes, else OK) and
    /// their texts kept in Seen, file dialogs get the queued names (Cancel when none is queued), the
    /// dongle dialog is answered "Continue with Offline-Mode" (its text kept in Seen), and a form of a
    /// type named in Scripts gets that script.
    /// </summary>
    static class Ui
    {
        public static readonly Queue<string> Files = new Queue<string>();
        public static readonly List<string> Seen = new List<string>();
        public static readonly Dictionary<string, Action<Form>> Scripts = new Dictionary<string, Action<Form>>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly Dictionary<Form, string> s_done = new Dictionary<Form, string>();
        static Control s_invoker;
        static System.Threading.Timer s_driver;

        static void start()
        {
            if (s_invoker != null) return;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                // The viewer's Main, run once and closed when shown, makes CalmeVan.exe the entry
                // assembly, whose folder's parent is the root (helper.getInstallFolderPath).
                Scripts["mainForm"] = f => f.Close();
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(CalmeVan.mainForm).Assembly.Location);
                Scripts.Remove("mainForm");
                s_invoker = new Control();
                s_invoker.CreateControl();
                ready.Set();
                Application.Run();
            }, 64 * 1024 * 1024);
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            s_driver = new System.Threading.Timer(_ => drive(), null, 200, 100);
            t.Start();
            ready.WaitOne();
        }

        /// <summary>Runs a step on the UI thread and waits for it, as a user's click would.</summary>
        public static void Run(Action step)
        {
            start();
            Exception ex = null;
            s_invoker.Invoke((MethodInvoker)(() => { try { step(); } catch (Exception e) { ex = e; } }));
            if (ex != null) ExceptionDispatchInfo.Capture(ex is TargetInvocationException ? ex.InnerException : ex).Throw();
        }

        public static T Get<T>(Func<T> f)
        {
            T r = default(T);
            Run(() => r = f());
            return r;
        }

        public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, All).GetValue(o); }

        public static void Set(object o, string name, object value) { o.GetType().GetField(name, All).SetValue(o, value); }

        public static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, All).Invoke(o, args); }

        public static string[] SeenNow() { lock (Seen) return Seen.ToArray(); }

        static void drive()
        {
            Form[] forms;
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            foreach (Form f in forms)
            {
                if (!f.IsHandleCreated || !f.Visible) continue;
                // a dialog shown again with another title (the file dialog for A, then B) counts as new
                lock (s_done) { string t; if (s_done.TryGetValue(f, out t) && t == f.Text) continue; s_done[f] = f.Text; }
                string type = f.GetType().Name;
                Action<Form> act;
                if (type == "MessageBoxForm" || type == "dongleDlg")
                {
                    FieldInfo text = f.GetType().GetField(type == "dongleDlg" ? "textBoxDongleErr" : "msgbox_text", All);
                    object t = text == null ? f.Text : text.GetValue(f);
                    lock (Seen) Seen.Add(t is Control ? ((Control)t).Text : (string)t);
                    if (!Scripts.TryGetValue(type, out act))
                        act = x => (button(x, "Continue with Offline-Mode") ?? button(x, "Yes") ?? button(x, "OK")).PerformClick();
                }
                else if (type == "DialogForm")
                {
                    string name;
                    lock (Files) name = Files.Count > 0 ? Files.Dequeue() : null;
                    act = x =>
                    {
                        if (name == null) { button(x, "Cancel").PerformClick(); return; }
                        x.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                        (button(x, "Open") ?? button(x, "Save")).PerformClick();
                    };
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

        public static Button button(Control c, string text)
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
