namespace MiniPlusC_
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmMain main = new frmMain();
            // Under Mono a ZedGraph control makes its window before it has a parent, and a hidden
            // child is not moved into the form when the form's window is made, so the graph would
            // later show outside the window. Adding it again once the form's window exists fixes it.
            main.HandleCreated += (s, e) =>
            {
                foreach (var graph in main.Controls.OfType<ZedGraph.ZedGraphControl>().ToList())
                {
                    graph.Parent = null;
                    graph.Parent = main;
                }
            };
            Application.Run(main);
        }
    }
}
