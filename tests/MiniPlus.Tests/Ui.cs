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
        private Form seen;
        private int seenTicks;

        /// <summary>The texts of the message boxes shown, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        public static void Run(Action<Ui> body)
        {
            var ui = new Ui();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => ui.Tick();
                timer.Start();
                try { body(ui); }
                catch (Exception ex) { failure = ex; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the test's window thread did not finish");
            if (failure != null)
                throw new TargetInvocationException(failure.Message, failure);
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

        /// <summary>The next form of type T is handed to act, which is to close it.</summary>
        public Ui Form<T>(Action<T> act) where T : Form => Then(form =>
        {
            if (!(form is T typed)) return false;
            act(typed);
            return true;
        });

        private Ui Then(Func<Form, bool> answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        private void Tick()
        {
            var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (top == null) return;
            if (top != seen) { seen = top; seenTicks = 0; }
            seenTicks++;
            if (seenTicks == 1 && top.GetType().Name == "MessageBoxForm")
                Messages.Add((string)Field(top, "msgbox_text"));
            if (answers.Count > 0 && answers.Peek()(top))
                answers.Dequeue();
            // A message box nobody asked for is recorded and closed, so the test goes on.
            else if (top.GetType().Name == "MessageBoxForm" && seenTicks > 1)
                top.DialogResult = DialogResult.Cancel;
        }

        public static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        public static T Field<T>(object target, string name) => (T)Field(target, name);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

        /// <summary>Clicks a handler the way its button does.</summary>
        public static void Click(object target, string handler) => Call(target, handler, target, EventArgs.Empty);

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "miniplus-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }
}
