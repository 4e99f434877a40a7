/*
 * Adapts one Property to System.ComponentModel's PropertyDescriptor so that component-model
 * clients can read and write it. The descriptor's name and its ViewModelPropertyAttribute both
 * come from Property.Name, the reference name, not ActualName. Type and read-only information are
 * forwarded from the Property. Each member that takes a component first requires it to be the
 * Property's exact Owner and throws a ViewModelException otherwise. Resetting is refused, and the
 * descriptor reports that no value needs serializing.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Framework.ViewModel {
    /// <summary>
    /// ビューモデルプロパティをViewModelのプロパティコレクションに登録するための内部クラスです。
    /// </summary>
    class ViewModelPropertyDescriptor : PropertyDescriptor {

        /// <summary>
        /// ビューモデルプロパティクラスのインスタンス
        /// </summary>
        private Property _property;
    
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="property">ビューモデルプロパティクラスのインスタンス</param>
        public ViewModelPropertyDescriptor( Property property )
            : base( property.Name, new Attribute[] { new ViewModelPropertyAttribute( property.Name ) } ) {

            // The descriptor keeps no other state; every override below reads through this
            // Property.
            this._property = property;
        }

        /// <summary>
        /// このプロパティが関連付けられているコンポーネントの型を取得します。
        /// </summary>
        public override Type ComponentType {
            // This is the declaring type of the reflected member, which may be a base class of the
            // owner.
            get { return this._property.ComponentType; }
        }

        /// <summary>
        /// プロパティが読み取り専用かどうかを取得します。
        /// </summary>
        public override bool IsReadOnly {
            // True when the wrapped member has no public setter.
            get { return this._property.IsReadOnly; }
        }

        /// <summary>
        /// プロパティの型を取得します。
        /// </summary>
        public override Type PropertyType {
            get { return this._property.PropertyType; }
        }

        /// <summary>
        /// 指定したコンポーネントの現在の値を取得します。
        /// </summary>
        /// <param name="component">プロパティ値を取得するコンポーネントです。</param>
        /// <returns>指定したコンポーネントのプロパティ値です。</returns>
        /// <exception cref="ViewModelException">
        /// 指定された引数が無効です。
        /// </exception>
        public override object GetValue( object component ) {
            // The comparison is by reference, since both sides are typed object. Only the exact
            // Owner instance passes, and any other object is rejected, even one of the same type.
            if ( this._property.Owner != component ) {
                throw new ViewModelException( "'component' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            // Errors from Property.Value, such as its NullReferenceException when there is no
            // public getter, reach the caller unwrapped.
            return ( this._property.Value );
        }

        /// <summary>
        /// コンポーネントのプロパティ値を設定します。
        /// </summary>
        /// <param name="component">プロパティ値を設定するコンポーネントです。</param>
        /// <param name="value">この値によって、プロパティに値が設定されます。</param>
        /// <exception cref="ViewModelException">
        /// 指定された引数が無効です。
        /// </exception>
        public override void SetValue( object component, object value ) {
            if ( this._property.Owner != component ) {
                throw new ViewModelException( "'component' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            // Values pass through Property.Value, so they must match the property type exactly or
            // the accessor's cast fails.
            this._property.Value = value;
        }

        /// <summary>
        /// コンポーネントのプロパティを初期状態にリセットします。
        /// </summary>
        /// <param name="component">リセットするコンポーネントです。</param>
        /// <exception cref="ViewModelException">
        /// 指定された引数が無効です。<br />
        /// 未対応の操作です。
        /// </exception>
        public override void ResetValue( object component ) {
            if ( this._property.Owner != component ) {
                throw new ViewModelException( "'component' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            // Even the owner itself gets a NotSupportedException wrapped in a ViewModelException,
            // matching CanResetValue, which returns false.
            throw new ViewModelException( "Not supported.", MethodBase.GetCurrentMethod(), new NotSupportedException() );
        }

        /// <summary>
        /// コンポーネントのプロパティを初期値に戻すことができるかどうかを判断します。
        /// </summary>
        /// <param name="component">プロパティを検査するコンポーネントです。</param>
        /// <returns>コンポーネントのプロパティを初期状態にリセットできる場合は true。リセットできない場合は false です。</returns>
        public override bool CanResetValue( object component ) {
            if ( this._property.Owner != component ) {
                throw new ViewModelException( "'component' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            // Reset is never offered, consistent with ResetValue always throwing after the owner
            // check.
            return ( false );
        }

        /// <summary>
        /// シリアル化の際の既定値がない場合、プロパティ値をシリアル化する必要があるかどうかを判断します。
        /// </summary>
        /// <param name="component">プロパティを検査するコンポーネントです。</param>
        /// <returns>プロパティ値をシリアル化する必要がある場合は true。それ以外の場合は false です。</returns>
        public override bool ShouldSerializeValue( object component ) {
            if ( this._property.Owner != component ) {
                throw new ViewModelException( "'component' argument is invalid.", MethodBase.GetCurrentMethod(), new ArgumentException() );
            }

            // Returning false tells serializers that no value needs to be written for this
            // property.
            return ( false );
        }
        
    }

}
