/*
 * Marks a class, at most once and without being inherited by subclasses, with a resource name that
 * must be non-empty and is read back through Name.
 */
using System;
using System.Reflection;

namespace Framework.Resource {
    /// <summary>
    /// リソース属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
    public sealed class ResourceAttribute : Attribute {

        /// <summary>
        /// リソース名
        /// </summary>
        private readonly string _name;
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="name">リソース名</param>
        /// <exception cref="ResourceException">
        /// 指定された引数が無効です。
        /// </exception>
        public ResourceAttribute( string name ) {
            // Attribute constructors run when reflection reads the attribute. A null or empty name
            // therefore surfaces as a ResourceException wrapping an ArgumentException at that
            // time, not when the class is compiled.
            if ( name == null || name.Length == 0 ) {
                throw new ResourceException( "'name' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            this._name = name;
        }

        /// <summary>
        /// リソース名を取得します。
        /// </summary>
        public string Name {
            get { return ( this._name ); }
        }

    }
    
}
