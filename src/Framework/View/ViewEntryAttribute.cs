/*
 * Lets an assembly list any number of view classes, each recorded only as two strings: the type's
 * full name and the file path of its assembly.
 */
using System;
using System.Reflection;

namespace Framework.View {
    /// <summary>
    /// ビューエントリ属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true, Inherited = false )]
    public sealed class ViewEntryAttribute : Attribute {

        /// <summary>
        /// 型名
        /// </summary>
        private readonly string _typeName;

        /// <summary>
        /// アセンブリファイル名
        /// </summary>
        private readonly string _assemblyFile;
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="type">ビュークラスの型</param>
        /// <exception cref="ViewException">
        /// 指定された引数が無効です。
        /// </exception>
        public ViewEntryAttribute( Type type ) {
            if ( type == null ) {
                throw new ViewException( "'type' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            // FullName includes the namespace; for example, a class MainView in namespace App.View
            // gives App.View.MainView, and a nested type uses a plus sign between the outer and
            // inner names.
            this._typeName = type.FullName;
            // Location is the file path of the assembly the type was loaded from, captured when
            // reflection constructs the attribute.
            this._assemblyFile = type.Assembly.Location;
        }

        /// <summary>
        /// ビューエントリのアセンブリファイル名を取得します。
        /// </summary>
        public string AssemblyFile {
            get { return ( this._assemblyFile ); }
        }

        /// <summary>
        /// ビューエントリの型名を取得します。
        /// </summary>
        public string TypeName {
            get { return ( this._typeName ); }
        }

    }

}
