using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Microsoft.Win32;
using Xunit;

// The dialogs, the registry and ProgramData are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenreLio.Tests
{
    /// <summary>
    /// Presses a button in each dialog that the code under test opens, in order, and keeps each
    /// dialog's title and texts. An answer may name alternatives, "Abbrechen|OK", tried in order.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        readonly Queue<string> _answers;
        readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly Stopwatch _sinceLastPress = Stopwatch.StartNew();

        public Dialogs(params string[] answers)
        {
            _answers = new Queue<string>(answers);
            _timer.Tick += (sender, e) => Press();
            _timer.Start();
        }

        void Press()
        {
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            if (_sinceLastPress.Elapsed > TimeSpan.FromSeconds(30))
            {
                // A dialog nobody expected: close it, so the test fails instead of hanging.
                open.ForEach(f => f.Close());
                return;
            }
            if (_answers.Count == 0) return;
            foreach (Form form in open)
            {
                List<Control> controls = All(form).ToList();
                Button button = _answers.Peek().Split('|')
                    .Select(text => controls.OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == text))
                    .FirstOrDefault(b => b != null);
                if (button == null) continue;
                Seen.Add(form.Text + " | " + string.Join(" | ", controls.OfType<Label>().OrderBy(l => l.Top).Select(l => l.Text)));
                _answers.Dequeue();
                _sinceLastPress.Restart();
                button.PerformClick();
                return;
            }
        }

        static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    /// <summary>
    /// A folder of its own under /tmp, deleted at the end. Its path has no capitals and no
    /// underscore, since the program lowers paths and splits "source_PATH" at underscores.
    /// </summary>
    sealed class TempDir : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "renrelio-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public TempDir()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }

    /// <summary>
    /// The stand-in installer of stubs/, built once, and the names it ran under.
    /// </summary>
    static class StandIn
    {
        static readonly Lazy<byte[]> _image = new Lazy<byte[]>(() =>
        {
            string exe = System.IO.Path.GetTempFileName() + ".exe";
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromFile(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
                System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInInstaller.cs"));
            Assert.False(results.Errors.HasErrors);
            byte[] image = File.ReadAllBytes(exe);
            File.Delete(exe);
            return image;
        });

        public static byte[] Image { get { return _image.Value; } }

        public static void Put(string folder, params string[] names)
        {
            foreach (string name in names) File.WriteAllBytes(Path.Combine(folder, name), Image);
        }

        public static string[] Ran(string folder)
        {
            string log = Path.Combine(folder, "installers.log");
            if (!File.Exists(log)) return new string[0];
            return File.ReadAllLines(log).Select(line => line.Trim()).ToArray();
        }
    }

    /// <summary>
    /// A registry key that the test makes and removes again.
    /// </summary>
    sealed class TestKey : IDisposable
    {
        readonly RegistryKey _root;
        readonly string _name;

        public TestKey(RegistryKey root, string name, string valueName = null, object value = null)
        {
            _root = root;
            _name = name;
            using (RegistryKey key = root.CreateSubKey(name))
            {
                if (valueName != null) key.SetValue(valueName, value);
            }
        }

        public void Dispose()
        {
            _root.DeleteSubKeyTree(_name, false);
        }
    }

    /// <summary>
    /// An HTTP server on 127.0.0.1 with the given files; any other path gives 404. A file whose
    /// name begins with "Slow" sends half its bytes and then waits until the server is disposed.
    /// </summary>
    sealed class FileServer : IDisposable
    {
        public readonly string Url;
        readonly HttpListener _listener = new HttpListener();
        readonly ManualResetEvent _stop = new ManualResetEvent(false);

        public FileServer(Dictionary<string, byte[]> files)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(() => Serve(files)) { IsBackground = true }.Start();
        }

        void Serve(Dictionary<string, byte[]> files)
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                new Thread(() => Answer(context, files)) { IsBackground = true }.Start();
            }
        }

        void Answer(HttpListenerContext context, Dictionary<string, byte[]> files)
        {
            try
            {
                string name = context.Request.Url.AbsolutePath.TrimStart('/');
                byte[] body;
                if (!files.TryGetValue(name, out body))
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                context.Response.ContentLength64 = body.Length;
                if (name.StartsWith("Slow"))
                {
                    context.Response.OutputStream.Write(body, 0, body.Length / 2);
                    context.Response.OutputStream.Flush();
                    _stop.WaitOne();
                    return;
                }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            _stop.Set();
            _listener.Close();
        }
    }

    static class RunLog
    {
        /// <summary>
        /// The one run log under APPDATA, read while the program may still hold it open.
        /// </summary>
        public static string Read(string appData)
        {
            string log = Directory.GetFiles(Path.Combine(appData, "LanlaNo"), "EasyInstall_*.log").Single();
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
