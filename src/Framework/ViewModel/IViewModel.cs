/*
 * Declares a view model: a tree node with parent and children, plus its view, properties, commands
 * and, through ITypedList, bindable descriptors.
 */
using System.ComponentModel;

namespace Framework.ViewModel {
    /// <summary>
    /// ビューモデルのインターフェイスです。ITypedList として、バインドできるプロパティを公開します。
    /// </summary>
    public interface IViewModel : ITypedList {
        string Name { get; }
        IViewModel Parent { get; }
        ViewModelCollection Children { get; }
        PropertyCollection Properties { get; }
        CommandCollection Commands { get; }
        object View { get; }
    }
}
