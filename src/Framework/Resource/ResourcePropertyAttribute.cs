/*
 * Marks a property, at most once and not inherited, with an optional resource property name. The
 * parameterless form leaves Name null, and the other form requires a non-empty name.
 */
using System;
using System.Reflection;

namespace Framework.Resource {
    /// <summary>
    /// リソースプロペティ属性を記述するクラスです。
    /// </summary>
    [AttributeUsage( AttributeTargets.Property, AllowMultiple = false, Inherited = false )]
    public sealed class ResourcePropertyAttribute : Attribute {

        /// <summary>
        /// プロパティ名
        /// </summary>
        private readonly string _name;
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ResourcePropertyAttribute() {
            // This constructor is the only way Name can be null, because the string constructor
            // rejects both null and empty names.
            this._name = null;
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="name">プロパティ名</param>
        /// <exception cref="ResourceException">
        /// 指定された引数が無効です。
        /// </exception>
        public ResourcePropertyAttribute( string name ) {
            // The check runs when reflection constructs the attribute, so an invalid name raises
            // ResourceException at that point.
            if ( name == null || name.Length == 0 ) {
                throw new ResourceException( "'name' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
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
