static class Program { [System.STAThread] static int Main(string[] a) => Module1.main(a); }
