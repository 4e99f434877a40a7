/// <summary>
/// Runs Module1.main on a single-threaded apartment thread and returns its result as the exit code.
/// </summary>
static class Program { [System.STAThread] static int Main(string[] args) => Module1.main(args); }
