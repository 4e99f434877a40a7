/*
 * Marks a class with a required, non-empty view-model name. One attribute is allowed per class,
 * and subclasses do not inherit it. The name is stored only after the constructor's check, so Name
 * is never null or empty.
 */
using System;
using System.Reflection;

namespace Framework.ViewModel {
    /// <summary>
    /// ビューモデル属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
    public sealed class ViewModelAttribute : Attribute {

        /// <summary>
        /// ビューモデル名
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="name">ビューモデル名</param>
        /// <exception cref="ViewModelException">
        /// 指定された引数が無効です。
        /// </exception>
        public ViewModelAttribute( string name ) {
            if ( name == null || name.Length == 0 ) {
                // A null or empty name throws a ViewModelException that carries the constructor's
                // MethodBase and wraps an ArgumentException.
                throw new ViewModelException( "'name' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            this._name = name;
        }

        /// <summary>
        /// ビューモデル名を取得します。
        /// </summary>
        public string Name {
            get { return ( this._name ); }
        }

    }

}
