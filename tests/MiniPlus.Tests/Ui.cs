using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiniPlus.Tests
{
    /// <summary>
    /// Runs a test body on an STA thread of its own and answers, in order, the modal dialogs that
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

        public static void Run(Action<Ui> body)
        {
            var ui = new Ui();
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => ui.Tick();
                timer.Start();
                try { body(ui); }
                catch (Exception ex) { ui.failure = ex; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(1)))
                throw new TimeoutException("the test's window thread did not finish");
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
            // Only this test's forms: a form of another thread is another test's.
            var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !f.InvokeRequired);
            if (top == null || busy.Contains(top)) return;
            if (top != seen) { seen = top; seenTicks = 0; }
            seenTicks++;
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
