/*
 * Marks a class, at most once and not inherited by subclasses, with a view name that must be
 * non-empty and is read back through Name.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Framework.View {
    /// <summary>
    /// ビュー属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
    public sealed class ViewAttribute : Attribute {

        /// <summary>
        /// ビュー名
        /// </summary>
        private readonly string _name;
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="name">ビュー名</param>
        /// <exception cref="ViewException">
        /// 指定された引数が無効です。
        /// </exception>
        public ViewAttribute( string name ) {
            // Attribute constructors run when reflection reads the attribute, so a null or empty
            // name raises a ViewException wrapping an ArgumentException at that point.
            if ( name == null || name.Length == 0 ) {
                throw new ViewException( "'name' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            this._name = name;
        }

        /// <summary>
        /// ビュー名を取得します。
        /// </summary>
        public string Name {
            get { return ( this._name ); }
        }

    }

}
