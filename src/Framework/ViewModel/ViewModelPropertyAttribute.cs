/*
 * Marks a property as a view-model property, with or without a name. The parameterless constructor
 * leaves Name null, and every property of the main view model uses that form. A given name must be
 * non-empty, or a ViewModelException wrapping an ArgumentException is thrown. One attribute is
 * allowed per property, and it is not inherited.
 */
using System;
using System.Reflection;

namespace Framework.ViewModel {
    /// <summary>
    /// ビューモデルプロパティ属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Property, AllowMultiple = false, Inherited = false )]
    public sealed class ViewModelPropertyAttribute : Attribute {

        /// <summary>
        /// プロパティ名
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ViewModelPropertyAttribute() {
            // Name stays null here, a value the named constructor can never produce.
            this._name = null;
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="name">プロパティ名</param>
        /// <exception cref="ViewModelException">
        /// 指定された引数が無効です。
        /// </exception>
        public ViewModelPropertyAttribute( string name ) {
            if ( name == null || name.Length == 0 ) {
                throw new ViewModelException( "'name' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            this._name = name;
        }

        /// <summary>
        /// プロパティ名を取得します。
        /// </summary>
        public string Name {
            get { return ( this._name ); }
        }

    }

}
