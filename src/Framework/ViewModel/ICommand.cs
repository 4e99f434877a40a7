/*
 * Declares a named command that can be checked and run with a parameter.
 */
namespace Framework.ViewModel {
    /// <summary>
    /// ビューモデルのコマンドのインターフェイスです。
    /// </summary>
    public interface ICommand {
        string Name { get; }
        bool CanExecute(object parameter);
        void Execute(object parameter);
    }
}
