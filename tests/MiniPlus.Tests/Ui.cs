using System.Collections.Concurrent;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiniPlus.Tests
{
    /// <summary>
    /// Runs a test body on the tests' UI thread and answers, in order, the modal dialogs that
    /// the program's handlers open: message boxes, file dialogs and the program's own forms.
    /// </summary>
    internal sealed class Ui
    {
        private readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        private readonly HashSet<Form> busy = new HashSet<Form>();
        private Form seen;
        private int seenTicks;
        private Exception failure;

        /// <summary>The texts of the message boxes shown, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>The modal forms shown, in order.</summary>
        public List<Form> Shown { get; } = new List<Form>();

        /// <summary>
        /// All tests' windows live on this one thread, as the programs' do on theirs: Mono's
        /// WinForms context posts to the first thread that made a control.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly Thread uiThread = StartUiThread();

        private static Thread StartUiThread()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public static void Run(Action<Ui> body)
        {
            var ui = new Ui();
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => ui.Tick();
                timer.Start();
                try { body(ui); }
                catch (Exception ex) { ui.failure = ex; }
                timer.Dispose();
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromMinutes(1)))
                throw new TimeoutException("the test did not finish on the UI thread");
            if (ui.failure != null)
                throw new TargetInvocationException(ui.failure.Message, ui.failure);
        }

        /// <summary>The next message box is answered with this result.</summary>
        public Ui Answer(DialogResult result) => Then(form =>
        {
            if (form.GetType().Name != "MessageBoxForm") return false;
            form.DialogResult = result;
            return true;
        });

        /// <summary>The next file dialog gets this file name and is accepted.</summary>
        public Ui File(string path) => Then(form =>
        {
            // Accepting at once can deadlock Mono's file view, which is still filling its list.
            if (form.GetType().Name != "DialogForm" || seenTicks < 4) return false;
            form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)form.AcceptButton).PerformClick();
            return true;
        });

        /// <summary>The next print dialog is accepted as it stands.</summary>
        public Ui Print() => Then(form =>
        {
            if (form.GetType().Name != "DialogForm") return false;
            ((Button)form.AcceptButton).PerformClick();
            return true;
        });

        /// <summary>
        /// The next form of type T is handed to step on each tick until step returns true, by
        /// when the form is to be closed.
        /// </summary>
        public Ui Form<T>(Func<T, bool> step) where T : Form => Then(form => form is T typed && step(typed));

        private Ui Then(Func<Form, bool> answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        private void Tick()
        {
            var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (top == null || busy.Contains(top)) return;
            if (top != seen) { seen = top; seenTicks = 0; }
            seenTicks++;
            if (seenTicks == 1)
                Shown.Add(top);
            if (seenTicks == 1 && top.GetType().Name == "MessageBoxForm")
                Messages.Add((string)Field(top, "msgbox_text"));
            // The answer runs from the message loop, not inside this tick: Mono fires no timer
            // again while its tick runs, and an answer may open a dialog of its own.
            busy.Add(top);
            top.BeginInvoke((Action)(() =>
            {
                try
                {
                    if (answers.Count > 0 && answers.Peek()(top))
                        answers.Dequeue();
                    // A message box nobody asked for is recorded and closed, so the test goes on.
                    else if (top.GetType().Name == "MessageBoxForm" && seenTicks > 1)
                        top.DialogResult = DialogResult.Cancel;
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    top.Close();
                }
                finally
                {
                    busy.Remove(top);
                }
            }));
        }

        /// <summary>Handles this thread's messages until the condition holds or time runs out.</summary>
        public static void Pump(Func<bool> until, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        public static T Field<T>(object target, string name) => (T)Field(target, name);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

        /// <summary>Clicks a handler the way its button does.</summary>
        public static void Click(object target, string handler) => Call(target, handler, target, EventArgs.Empty);

        public static string Repository(params string[] path)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.File.Exists(Path.Combine(dir, "MiniPlus.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(new[] { dir }.Concat(path).ToArray());
        }

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "miniplus-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }
}
