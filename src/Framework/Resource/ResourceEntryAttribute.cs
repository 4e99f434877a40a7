/*
 * Lets an assembly list any number of resource classes, each recorded only as two strings: the
 * type's full name and the file path of the assembly that contains it.
 */
using System;
using System.Reflection;

namespace Framework.Resource {
    /// <summary>
    /// リソースエントリ属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true, Inherited = false )]
    public sealed class ResourceEntryAttribute : Attribute {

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
        /// <param name="type">リソースクラスの型</param>
        /// <exception cref="ResourceException">
        /// 指定された引数が無効です。
        /// </exception>
        public ResourceEntryAttribute( Type type ) {
            if ( type == null ) {
                throw new ResourceException( "'type' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            // FullName includes the namespace; for example, a class Strings in namespace App.Res
            // gives App.Res.Strings, and a nested type uses a plus sign between the outer and
            // inner names.
            this._typeName = type.FullName;
            // Location is the file path of the assembly the type was loaded from, taken when the
            // attribute is constructed.
            this._assemblyFile = type.Assembly.Location;
        }

        /// <summary>
        /// リソースエントリのアセンブリファイル名を取得します。
        /// </summary>
        public string AssemblyFile {
            get { return ( this._assemblyFile ); }
        }

        /// <summary>
        /// リソースエントリの型名を取得します。
        /// </summary>
        public string TypeName {
            get { return ( this._typeName ); }
        }

    }

}
