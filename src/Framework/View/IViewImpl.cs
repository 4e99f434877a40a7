using System.Windows.Forms;

namespace Framework.View {
    /// <summary>
    /// The common part of an IView on a WinForms form: its name from the form's ViewAttribute,
    /// and message boxes shown over the form.
    /// </summary>
    public class IViewImpl<T> where T : Form {
        private readonly T _form;

        public IViewImpl(T form) {
            _form = form;
        }

        /// <summary>
        /// The ViewAttribute's name, or an empty string when the form has none.
        /// </summary>
        public string Name {
            get {
                var atts = typeof(T).GetCustomAttributes(typeof(ViewAttribute), false);
                return atts.Length > 0 ? ((ViewAttribute)atts[0]).Name : string.Empty;
            }
        }

        /// <summary>
        /// The default result picks the default button; the box's answer is returned.
        /// </summary>
        public MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton button, MessageBoxIcon icon, MessageBoxResult defaultResult) {
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            if ((defaultResult == MessageBoxResult.Cancel && button == MessageBoxButton.OKCancel) ||
                (defaultResult == MessageBoxResult.No && (button == MessageBoxButton.YesNo || button == MessageBoxButton.YesNoCancel))) {
                defaultButton = MessageBoxDefaultButton.Button2;
            } else if (defaultResult == MessageBoxResult.Cancel && button == MessageBoxButton.YesNoCancel) {
                defaultButton = MessageBoxDefaultButton.Button3;
            }

            return (MessageBoxResult)MessageBox.Show(_form, text, caption, (MessageBoxButtons)button, (System.Windows.Forms.MessageBoxIcon)icon, defaultButton);
        }
    }
}
