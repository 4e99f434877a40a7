namespace Framework.View {
    /// <summary>
    /// ビューのインターフェイスです。
    /// </summary>
    public interface IView {
        string Name { get; }
        void Close();
        MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton button, MessageBoxIcon icon, MessageBoxResult defaultResult);
    }

    /// <summary>
    /// The buttons of a message box; the values are those of WinForms' MessageBoxButtons.
    /// </summary>
    public enum MessageBoxButton {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4,
    }

    /// <summary>
    /// The icon of a message box; the values are those of WinForms' MessageBoxIcon.
    /// </summary>
    public enum MessageBoxIcon {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64,
    }

    /// <summary>
    /// The answer of a message box; the values are those of WinForms' DialogResult.
    /// </summary>
    public enum MessageBoxResult {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
    }
}
