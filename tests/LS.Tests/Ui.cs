// Drives LS.frmMain in-process for the window tests: one UI thread for all WinForms work,
// handlers called by name as the Designer wires them, and modal dialogs answered from a timer.
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LS.Tests
{
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        // Files picked in file dialogs lie directly in this fixed folder: Mono's file dialog reopens
        // the last folder used (~/.mono/mwf_config) and hangs when that folder is gone.
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ls-tests");
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            Directory.CreateDirectory(Root);
            foreach (string d in Directory.GetDirectories(Root)) Directory.Delete(d, true);
            foreach (string x in Directory.GetFiles(Root)) System.IO.File.Delete(x);
            string cfg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "mwf_config");
            var last = System.Text.RegularExpressions.Regex.Match(System.IO.File.Exists(cfg) ? System.IO.File.ReadAllText(cfg) : "", "\"LastFolder\" type=\"string\">([^<]+)<");
            if (last.Success) Directory.CreateDirectory(last.Groups[1].Value);   // a folder left by an earlier run
            var t = new Thread(() => { foreach (var a in queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>Runs body on the UI thread with a fresh frmMain(170) shown in a new temp working dir.</summary>
        public static void WithMain(Action<frmMain> body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                frmMain f = null;
                try
                {
                    Directory.SetCurrentDirectory(TempDir());
                    f = new frmMain(170);
                    f.Show();
                    Application.DoEvents();
                    body(f);
                }
                catch (Exception e) { error = e; }
                finally
                {
                    if (f != null) { Set(f, "bSaved", true); f.Dispose(); }
                    Application.DoEvents();
                    done.Set();
                }
            });
            Assert.True(done.Wait(60000), "UI thread timed out");
            if (error != null) throw new Exception(error.Message, error);
        }

        public static string TempDir()
        {
            string d = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>A new file name for a file dialog.</summary>
        public static string FileName(string ext) { return Path.Combine(Root, Guid.NewGuid().ToString("N") + ext); }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && (args.Length == 0 || x.GetParameters().Length == args.Length)
                && x.GetParameters().Select((q, i) => args.Length == 0 || args[i] == null || q.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { null, EventArgs.Empty };
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, All);
            if (f != null) return (T)f.GetValue(o);
            return (T)o.GetType().GetProperty(name, All).GetValue(o, null);
        }

        public static void Mouse(frmMain f, string what, float x, float y, int delta = 0)
        {
            Call(f, "picMain_" + what, f.picMain, new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(x), (int)Math.Round(y), delta));
        }

        public static void Set(object o, string name, object v) { o.GetType().GetField(name, All).SetValue(o, v); }

        /// <summary>
        /// Runs act; each modal dialog it opens (self-closing progress forms aside) gets the next
        /// answer. Returns the texts of the message boxes that showed. A dialog with no answer
        /// left is cancelled and fails the test.
        /// </summary>
        public static List<string> Dialogs(Action act, params Action<Form>[] answers)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            int next = 0;
            string extra = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !seen.Contains(x));
                if (f == null || f is frmImport || f is frmExport || f is frmProgress) return;
                seen.Add(f);
                if (f.GetType().Name == "MessageBoxForm") texts.Add(Get<string>(f, "msgbox_text"));
                if (next < answers.Length) { var a = answers[next++]; f.BeginInvoke((Action)(() =>
                {
                    try { a(f); }
                    catch (Exception x) { extra = extra ?? "answer failed on " + f.GetType().Name + ": " + x.Message + " " + string.Join("|", texts); f.DialogResult = DialogResult.Cancel; }
                })); }
                else { extra = extra ?? f.GetType().Name + " " + f.Text + " " + string.Join("|", texts); f.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.Null(extra);
            Assert.Equal(answers.Length, next);
            return texts;
        }

        public static Action<Form> Press(DialogResult r) { return f => f.DialogResult = r; }

        /// <summary>Types path into a file dialog and presses its Open/Save button.</summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                var all = Descendants(f).ToList();
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                all.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
            };
        }

        /// <summary>Fills the named public text boxes of a dialog and clicks its accept button.</summary>
        public static Action<Form> Fill(params string[] nameValue)
        {
            return f =>
            {
                for (int i = 0; i < nameValue.Length; i += 2) Get<TextBox>(f, nameValue[i]).Text = nameValue[i + 1];
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        public static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Descendants(x)) yield return y;
            }
        }
    }
}
