using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CryptPad.Tests {
    //  Each test runs twice: in the test host it starts this assembly as a child process
    //  (`mono CryptPad.Tests.exe ARGS`), and in the child its steps run on the editor.  The child
    //  starts the editor the way CryptPad.Main does, so CryptPad_Shown reads ARGS as the command
    //  line; its own Shown handler then runs the test's steps.  A timer answers the modal
    //  dialogs: each with the next reply queued by Reply(), else with its accept button.
    public abstract class Child {
        const string TestVariable = "CRYPTPAD_TEST";
        public static readonly bool IsParent = null == Environment.GetEnvironmentVariable(TestVariable);
        public static string Phase { get { return Environment.GetEnvironmentVariable("CRYPTPAD_PHASE"); } }
        public static global::CryptPad.CryptPad Pad;
        public static readonly List<string> Messages = new List<string>();
        static readonly Queue<Action<Form>> replies = new Queue<Action<Form>>();
        static readonly HashSet<Form> answered = new HashSet<Form>();
        string dir;

        public class Result {
            public int ExitCode;
            public string Output;
            string[] Lines { get { return Output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); } }
            public string Value(string key) {
                string value = Lines.Where(l => l.StartsWith(key + ": ")).Select(l => l.Substring(key.Length + 2)).FirstOrDefault();
                Assert.True(null != value, "no " + key + " in:\n" + Output);
                return value;
            }
            public string Title { get { return Value("TITLE"); } }
            public string Text { get { return Value("TEXT").Replace("\\n", "\n").Replace("\\r", "\r"); } }
            public string Encoding { get { return Value("ENCODING"); } }
            public bool Saw(string message) {
                return Lines.Any(l => l.StartsWith("MESSAGE: ") && l.Contains(message));
            }
        }

        //  The test's own folder, new for each test: HOME, the settings and the files.
        public string Dir {
            get {
                if (!IsParent) {
                    return Environment.GetEnvironmentVariable("CRYPTPAD_DIR");
                }
                if (null == dir) {
                    dir = Path.Combine(Path.GetTempPath(), "cryptpad-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
        }

        public string File(string name, string text) {
            return File(name, Encoding.GetEncoding(1252).GetBytes(text));
        }

        public string File(string name, byte[] bytes) {
            string path = Path.Combine(Dir, name);
            if (IsParent) {
                System.IO.File.WriteAllBytes(path, bytes);
            }
            return path;
        }

        //  Parent: runs the calling test in a child that must end with code 0; returns true.
        //  Child: returns false, so the steps after it run.
        public bool Start(params string[] args) {
            if (!IsParent) {
                return false;
            }
            MethodBase test = new StackFrame(1).GetMethod();
            Result result = Run(test, null, args);
            Assert.True(0 == result.ExitCode, "child exited with " + result.ExitCode + ":\n" + result.Output);
            return true;
        }

        public Result Run(string phase, params string[] args) {
            return Run(new StackFrame(1).GetMethod(), phase, args);
        }

        //  Starts the editor with ARGS, answers its dialogs with ANSWERS (see Reply), and reports
        //  the editor as the command line left it, if it is still open.
        public Result Launch(string answers, params string[] args) {
            return Run(typeof(Child).GetMethod("Report"), answers, args);
        }

        //  Runs the built program itself, `mono CryptPad.exe ARGS`, as the README starts it.
        public Result Program(params string[] args) {
            return Run(null, null, args);
        }

        public static void Report() {
            Console.WriteLine("TITLE: " + Pad.Text);
            Console.WriteLine("TEXT: " + Pad.txtBody.Text.Replace("\r", "\\r").Replace("\n", "\\n"));
            Console.WriteLine("ENCODING: " + Status(4));
        }

        Result Run(MethodBase test, string phase, string[] args) {
            ProcessStartInfo start = new ProcessStartInfo("mono");
            Type program = (null == test) ? typeof(global::CryptPad.CryptPad) : typeof(Child);
            start.Arguments = "\"" + new Uri(program.Assembly.CodeBase).LocalPath + "\"";  // not the shadow copy
            foreach (string arg in args) {
                start.Arguments += " \"" + arg + "\"";
            }
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            start.StandardErrorEncoding = Encoding.UTF8;
            start.WorkingDirectory = Dir;
            if (null != test) {
                start.EnvironmentVariables[TestVariable] = test.DeclaringType.FullName + "." + test.Name;
            }
            start.EnvironmentVariables["CRYPTPAD_PHASE"] = phase;   // Launch: the answers
            start.EnvironmentVariables["CRYPTPAD_DIR"] = Dir;
            start.EnvironmentVariables["HOME"] = Dir;
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            start.EnvironmentVariables["LANG"] = "en_US.ISO-8859-1";
            start.EnvironmentVariables.Remove("LC_ALL");
            //  A recording xdg-open, first on PATH, stands in for the browser.
            string bin = Path.Combine(Dir, "bin");
            Directory.CreateDirectory(bin);
            string opener = Path.Combine(bin, "xdg-open");
            System.IO.File.WriteAllText(opener, "#!/bin/sh\necho \"$@\" >> \"" + Path.Combine(Dir, "opened") + "\"\n");
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            start.EnvironmentVariables["PATH"] = bin + ":" + start.EnvironmentVariables["PATH"];
            using (Process process = Process.Start(start)) {
                StringBuilder output = new StringBuilder();
                process.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
                process.ErrorDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                if (!process.WaitForExit(30000)) {
                    process.Kill();
                    process.WaitForExit();
                    lock (output) { output.AppendLine("TIMEOUT"); }
                }
                process.WaitForExit();
                lock (output) {
                    return new Result { ExitCode = process.HasExited ? process.ExitCode : -1, Output = output.ToString() };
                }
            }
        }

        [STAThread]
        static int Main(string[] args) {
            string name = Environment.GetEnvironmentVariable(TestVariable);
            int dot = name.LastIndexOf('.');
            Type type = typeof(Child).Assembly.GetType(name.Substring(0, dot));
            MethodInfo test = type.GetMethod(name.Substring(dot + 1));
            if (test.IsStatic && null != Phase) {
                foreach (string answer in Phase.Split('|')) {
                    Reply(answer);
                }
            }
            Console.OutputEncoding = new UTF8Encoding(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            Application.ThreadException += (s, e) => Fail(e.Exception);
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += Answer;
            timer.Start();
            //  As CryptPad.Main: Application.Run(new CryptPad()), then its errorlevel.
            Pad = new global::CryptPad.CryptPad();
            Pad.Shown += delegate {
                if (Pad.IsDisposed || !Pad.Visible) {
                    return;     // The command line ran to its end and closed the editor.
                }
                try {
                    test.Invoke(test.IsStatic ? null : Activator.CreateInstance(type), null);
                } catch (TargetInvocationException exception) {
                    Fail(exception.InnerException);
                }
                Console.Out.Flush();
                Environment.Exit(0);
            };
            Application.Run(Pad);
            return global::CryptPad.CryptPad.errorlevel;
        }

        static void Fail(Exception exception) {
            Console.WriteLine("FAIL: " + exception);
            Console.Out.Flush();
            Environment.Exit(1);
        }

        public static void Reply(Action<Form> reply) {
            replies.Enqueue(reply);
        }

        //  "Button" presses that button; "text>Button" types text into the dialog's first text box first.
        public static void Reply(string answer) {
            string[] parts = answer.Split('>');
            Reply(form => {
                if (2 == parts.Length) {
                    form.Controls.OfType<TextBox>().First().Text = parts[0];
                }
                Press(form, parts[parts.Length - 1]);
            });
        }

        //  A file dialog (Mono's: the types list, then the name box): picks the type and the file.
        public static void Choose(int filterIndex, string path, string button) {
            Reply(form => {
                ComboBox[] boxes = form.Controls.OfType<ComboBox>().Where(c => typeof(ComboBox) == c.GetType()).ToArray();
                boxes[0].SelectedIndex = filterIndex - 1;
                boxes[1].Text = path;
                Press(form, button);
            });
        }

        //  Answers the newest open dialog, once; again after its reply if it stays open.
        static void Answer(object sender, EventArgs e) {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (null == form || answered.Contains(form)) {
                return;
            }
            answered.Add(form);
            if ("Messageboxform" == form.GetType().Name) {
                string text = form.Controls.OfType<TextBox>().First().Text;
                Messages.Add(text);
                Console.WriteLine("MESSAGE: " + text.Replace("\r\n", "\n").Replace("\n", " | "));
            }
            Action<Form> reply = (0 < replies.Count) ? replies.Dequeue() : Accept;
            //  Posted, so that a dialog the reply opens is answered in turn.
            form.BeginInvoke((MethodInvoker)delegate {
                try {
                    reply(form);
                } catch (Exception exception) {
                    Fail(exception);
                }
                if (!form.IsDisposed && form.Visible) {
                    answered.Remove(form);
                }
            });
        }

        static void Accept(Form form) {
            if (null != form.AcceptButton) {
                form.AcceptButton.PerformClick();
            } else {
                form.Close();
            }
        }

        //  Steps: the editor's own menus, fields and dialogs.
        public static void Menu(string name) {
            ((MenuItem)Get(Pad, name)).PerformClick();
        }

        public static object Get(object owner, string name) {
            Type type = owner.GetType();
            FieldInfo field = null;
            for (; null == field && null != type; type = type.BaseType) {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return field.GetValue(owner);
        }

        public static void Body(string text) {
            Pad.txtBody.Text = text;
            Pad.txtBody.Select(0, 0);
        }

        //  Hands CONTROL a window message as Mono's X11 driver does for a key or a mouse button.
        public static void Send(Control control, int message, int wParam, int lParam) {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)wParam, (IntPtr)lParam) });
        }

        //  Types KEYS into the body, each a key press: WM_KEYDOWN, then WM_CHAR.
        public static void Type(string keys) {
            foreach (char key in keys) {
                Send(Pad.txtBody, 0x0100, char.ToUpper(key), 0);
                Send(Pad.txtBody, 0x0102, key, 0);
            }
        }

        public static bool Enabled(string menu) {
            return ((MenuItem)Get(Pad, menu)).Enabled;
        }

        public static string Status(int label) {
            return ((ToolStripStatusLabel)Get(Pad, "statusStripLabel" + label)).Text;
        }

        public static void Press(Form form, string text) {
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }
    }
}
