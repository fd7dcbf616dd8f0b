// Test harness: one UI thread for every form, the module stand-in as a child process on a port
// link of the test's own, reflection on Form1's private members, and answers for message boxes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MT2503.Tests
{
    /// <summary>Runs test bodies on one long-lived thread, as a program runs its forms.</summary>
    static class Ui
    {
        /// <summary>
        /// Actions wait here until the one consumer thread runs them, in the order they were added.
        /// So every Form1, its controls and its timers are created and used on that same thread.
        /// </summary>
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// The static constructor starts the thread the first time Ui is used.
        /// GetConsumingEnumerable blocks while the queue is empty. STA is the apartment WinForms
        /// needs, and IsBackground keeps the thread from holding the test process open after the
        /// last test.
        /// </summary>
        static Ui()
        {
            Thread t = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// The caller blocks until body has finished on the UI thread, so test bodies never
        /// overlap, which matches the assembly-wide ban on parallel tests. An exception from body
        /// is caught there and rethrown to the caller wrapped in TargetInvocationException, with
        /// the original as its inner exception.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // done is set in finally so that Wait returns even when body throws.
                queue.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) throw new TargetInvocationException(error.Message, error);
        }
    }

    /// <summary>The module stand-in (stubs/module/module.py) on /dev/ttyUSB&lt;n&gt;.</summary>
    class StandIn : IDisposable
    {
        /// <summary>
        /// Root is the first directory holding MT2503.csproj, found by walking up from the folder
        /// the test assembly runs from.
        /// </summary>
        public static readonly string Root = FindRoot();
        public readonly string Link, Control, Dir;
        readonly Process process;
        readonly List<string> output = new List<string>();

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "MT2503.csproj"))) d = Path.GetDirectoryName(d);
            return d;
        }

        /// <param name="settings">changes to stubs/module/module.json, as "key": value JSON members</param>
        /// <param name="nmea">NMEA bursts to play instead of the sample file</param>
        public StandIn(string settings = null, string nmea = null)
        {
            Dir = Path.Combine(Path.GetTempPath(), "mt2503-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string json = File.ReadAllText(Path.Combine(Root, "stubs/module/module.json")).Trim();
            if (nmea != null)
            {
                File.WriteAllText(Path.Combine(Dir, "test.nmea"), nmea);
                // The "nmea" member points module.json at the written file and comes before the
                // caller's settings, joined by a comma.
                settings = "\"nmea\": \"test.nmea\"" + (settings != null ? ", " + settings : "");
            }
            else
            {
                File.Copy(Path.Combine(Root, "stubs/module/sample.nmea"), Path.Combine(Dir, "sample.nmea"));
            }
            // The members are spliced in by dropping the trimmed object's closing brace. For
            // example {"a": 1} with settings "\"rssi\": 17" becomes {"a": 1, "rssi": 17}. The Trim
            // before it makes sure the last character is the brace and not a newline.
            if (settings != null) json = json.Substring(0, json.Length - 1) + ", " + settings + "}";
            File.WriteAllText(Path.Combine(Dir, "module.json"), json);
            Link = FreeLink();
            Control = Path.Combine(Dir, "control");
            process = Process.Start(new ProcessStartInfo("python3",
                string.Format("\"{0}\" --link {1} --settings \"{2}\" --control \"{3}\"",
                    Path.Combine(Root, "stubs/module/module.py"), Link, Path.Combine(Dir, "module.json"), Control))
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Output lines arrive on a thread-pool thread while Said and Count read on the UI
            // thread, so both sides lock the list.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            Wait(() => Said("module on"), 5000);
        }

        /// <summary>
        /// The trailing digits of every existing port name count as used, and the search takes the
        /// first free number from 20 up. With ports ending in 20 and 21 the link is /dev/ttyUSB22.
        /// </summary>
        static string FreeLink()
        {
            HashSet<string> used = new HashSet<string>();
            foreach (string p in System.IO.Ports.SerialPort.GetPortNames())
                used.Add(Regex.Match(p, "[0-9]+$").Value);
            int n = 20;
            while (used.Contains(n.ToString())) n++;
            return "/dev/ttyUSB" + n;
        }

        public bool Said(string text) { return Count(text) > 0; }
        /// <summary>
        /// A line counts when it contains text anywhere, so Said matches substrings.
        /// </summary>
        public int Count(string text) { lock (output) return output.Count(l => l.Contains(text)); }

        /// <summary>Asks the stand-in for an unasked report: ring, pair, profile, disc.</summary>
        public void Report(string line)
        {
            using (FileStream fifo = new FileStream(Control, FileMode.Open, FileAccess.Write))
            {
                byte[] data = System.Text.Encoding.ASCII.GetBytes(line + "\n");
                fifo.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Wait polls every 20 ms and calls Application.DoEvents between checks, so the form's
        /// timers and the dialog timer keep running while a test waits. It returns true as soon as
        /// done holds, even on the first check, and false once ms has passed.
        /// </summary>
        public static bool Wait(Func<bool> done, int ms)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A running module is killed, with up to 5 seconds allowed for it to exit. Then the link,
        /// if still present, and the whole temporary directory are deleted.
        /// </summary>
        public void Dispose()
        {
            if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); }
            if (File.Exists(Link)) File.Delete(Link);
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>A real Form1 against a stand-in, driven through its private members.</summary>
    class Driver : IDisposable
    {
        public readonly Form1 Form;
        public readonly StandIn Module;
        public readonly int Port;
        /// <summary>
        /// Entries are "caption: text", one per message box, in the order they were answered.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Answers are button captions, used one per box. When the queue is empty the box gets
        /// "OK".
        /// </summary>
        public readonly Queue<string> Answers = new Queue<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread whenever messages are pumped: in Wait, and
        /// inside the modal loop of an open message box. That is how a box opened inside a handler
        /// call gets answered before the call returns.
        /// </summary>
        readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();

        public Driver(StandIn module, bool open = true)
        {
            Module = module;
            Form = new Form1();
            // Show comes before any handler call, so the form's controls already exist.
            Form.Show();
            dialogs.Interval = 100;
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
            TreeNode[] nodes = Get<TreeNode[]>("treeArraySerialNode");
            // Port is the index of the tree node named after this module's link, and it indexes
            // every per-port control array. If the link is not listed it is -1.
            Port = Array.FindIndex(nodes, n => n.Text == module.Link);
            Set("g_iSerialCurrentNum", Port);
            Call("Switch_TpSerialSetting", Port, 1, -1, false);
            if (open) Click("btOpen_Click", Get<Button[]>("btArrayOpen")[Port]);
        }

        public static Driver Searched(StandIn module)
        {
            Driver d = new Driver(module);
            d.Click("ContextMenuItem_SearchModule_Click");
            return d;
        }

        /// <summary>Each message box is recorded as "caption: text" and answered with the next queued answer, or OK.</summary>
        void AnswerDialogs(object sender, EventArgs e)
        {
            // The matching boxes are copied with ToList first, because clicking a button closes
            // the box and changes OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // The message text is the first non-null private string field that differs from
                // the caption, which is box.Text.
                string text = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).FirstOrDefault(s => s != null && s != box.Text);
                Messages.Add(box.Text + ": " + text);
                string answer = Answers.Count > 0 ? Answers.Dequeue() : "OK";
                // First throws when the box has no button with the queued caption.
                box.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
            }
        }

        public T Get<T>(string name) { return (T)Field(name).GetValue(Form); }
        public void Set(string name, object value) { Field(name).SetValue(Form, value); }
        public string Text(string name) { return Get<Control>(name).Text; }

        static FieldInfo Field(string name)
        {
            // Lookup covers public and private members, both instance and static. An unknown name
            // gives null, so Get and Set then throw NullReferenceException.
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        }

        public object Call(string name, params object[] args)
        {
            // The method is picked by name and argument count only, so with two overloads of the
            // same count the first one found is used.
            MethodInfo m = typeof(Form1).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            // Unwrapping the reflection wrapper lets tests see and assert on the handler's own
            // exception type.
            try { return m.Invoke(Form, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Runs an event handler as a click on sender (default: the form).</summary>
        public void Click(string handler, object sender = null) { Call(handler, sender ?? Form, EventArgs.Empty); }

        public bool Wait(Func<bool> done, int ms = 5000) { return StandIn.Wait(done, ms); }

        public void Dispose()
        {
            // The timer stops before the form closes. The module is disposed last, after the form
            // has had its chance to release the port.
            dialogs.Stop();
            Form.Close();
            Form.Dispose();
            Module.Dispose();
        }
    }
}
