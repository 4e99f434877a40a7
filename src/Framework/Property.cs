/*
 * Wraps one reflected property of an owner object so its value can be read and written as object
 * without calling through PropertyInfo each time. ToAccessor binds the public get and set methods
 * to open-instance delegates typed Func<DeclaringType, PropertyType> and Action<DeclaringType,
 * PropertyType>. It stores them in a closed Accessor<,> reached only through the untyped IAccessor
 * interface. Value passes the owner to these delegates under a lock on that accessor, and throws
 * when the needed delegate is absent. The second constructor lets the reported Name differ from
 * the reflected ActualName, while every other field is taken from the PropertyInfo.
 */
using System;
using System.Reflection;

namespace Framework {
    /// <summary>
    /// 型付けされていない判定結果を格納して抽象化し、XAMLプログラムからオブジェクトをバインドするためのプロパティクラスです。
    /// </summary>
    public class Property {

        /// <summary>
        /// アクセサに対するデリゲート定義クラスです。
        /// </summary>
        private interface IAccessor {

            /// <summary>
            /// アクセサから値を取得します。
            /// </summary>
            /// <param name="target">取得元インスタンス</param>
            object GetValue( object target );

            /// <summary>
            /// 指定したアクセサの値を設定します。
            /// </summary>
            /// <param name="target">設定先インスタンス</param>
            /// <param name="value">設定する値</param>
            void SetValue( object target, object value );

            /// <summary>
            /// アクセサがget参照を持っているかどうかを返します。
            /// </summary>
            /// <returns>アクセサがget参照を保持している場合はtrue。それ以外の場合はfalseを返します。</returns>
            bool HasGetAccessor();

            /// <summary>
            /// アクセサがset参照を持っているかどうかを返します。
            /// </summary>
            /// <returns>アクセサがset参照を保持している場合はtrue。それ以外の場合はfalseを返します。</returns>
            bool HasSetAccessor();

        }

        /// <summary>
        /// アクセサのための入出力引数のないデリゲート定義クラスです。
        /// </summary>
        private delegate void Action<T1, T2>( T1 arg1, T2 arg2 );

        /// <summary>
        /// アクセサのための入出力引数のあるデリゲート定義クラスです。
        /// </summary>
        private delegate TResult Func<T, TResult>( T arg );

        /// <summary>
        /// プロパティが保持しているアクセサの実装クラスです。
        /// </summary>
        private class Accessor<TTarget, TProperty> : IAccessor {

            /// <summary>
            /// 参照アクセス用デリゲート
            /// </summary>
            private readonly Func<TTarget, TProperty> _getter;

            /// <summary>
            /// 代入アクセス用デリゲート
            /// </summary>
            private readonly Action<TTarget, TProperty> _setter;

            /// <summary>
            /// コンストラクタです。
            /// </summary>
            /// <param name="getter">参照アクセス用デリゲート</param>
            /// <param name="setter">代入アクセス用デリゲート</param>
            public Accessor( Func<TTarget, TProperty> getter, Action<TTarget, TProperty> setter ) {
                // Either delegate may be null, because ToAccessor passes null for a property
                // without a public getter or setter. The Has*Accessor methods report this so that
                // Property.Value can throw before it would call a null delegate.
                this._getter = getter;
                this._setter = setter;
            }

            /// <summary>
            /// アクセサから値を取得します。
            /// </summary>
            /// <param name="target">取得元インスタンス</param>
            object IAccessor.GetValue( object target ) {
                // The target is cast to the declaring type, so an owner that is not an instance of
                // TTarget raises InvalidCastException. The getter is an open-instance delegate, so
                // the target becomes the property getter's this, and a value-type result is boxed
                // on return.
                return ( this._getter( (TTarget)target ) );
            }

            /// <summary>
            /// 指定したアクセサの値を設定します。
            /// </summary>
            /// <param name="target">設定先インスタンス</param>
            /// <param name="value">設定する値</param>
            void IAccessor.SetValue( object target, object value ) {
                // The value is unboxed or cast to TProperty exactly. For an int property a boxed
                // int works, but a boxed long or short raises InvalidCastException, because
                // unboxing does not convert between numeric types.
                this._setter( (TTarget)target, (TProperty)value );
            }

            /// <summary>
            /// アクセサがget参照を持っているかどうかを返します。
            /// </summary>
            /// <returns>アクセサがget参照を保持している場合はtrue。それ以外の場合はfalseを返します。</returns>
            bool IAccessor.HasGetAccessor() {
                return ( this._getter == null ? false : true );
            }

            /// <summary>
            /// アクセサがset参照を持っているかどうかを返します。
            /// </summary>
            /// <returns>アクセサがset参照を保持している場合はtrue。それ以外の場合はfalseを返します。</returns>
            bool IAccessor.HasSetAccessor() {
                return ( this._setter == null ? false : true );
            }

        }

        /// <summary>
        /// プロパティの持ち主
        /// </summary>
        private readonly object _owner;

        /// <summary>
        /// プロパティに対する参照名
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// プロパティの本来の名称
        /// </summary>
        private readonly string _actualName;

        /// <summary>
        /// プロパティに対するアクセサ情報
        /// </summary>
        private readonly IAccessor _accessor;

        /// <summary>
        /// プロパティを保持するクラスの型情報
        /// </summary>
        private Type _componentType;

        /// <summary>
        /// プロパティの型情報
        /// </summary>
        private Type _propType;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="owner">プロパティの持ち主</param>
        /// <param name="propInfo">プロパティ情報クラス</param>
        internal Property( object owner, PropertyInfo propInfo ) {
            // Here the reference name and the actual name are both the reflected name; only the
            // other constructor lets them differ.
            this._owner = owner;
            this._name = propInfo.Name;
            this._actualName = propInfo.Name;
            this._accessor = this.ToAccessor( propInfo );
            // DeclaringType is the class that declares the property, which may be a base class of
            // the owner's runtime type. ToAccessor closes its delegate and accessor types over
            // this same type.
            this._componentType = propInfo.DeclaringType;
            this._propType = propInfo.PropertyType;
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="owner">プロパティの持ち主</param>
        /// <param name="propInfo">プロパティ情報クラス</param>
        /// <param name="name">プロパティの名称</param>
        internal Property( object owner, PropertyInfo propInfo, string name ) {
            this._owner = owner;
            // The given name is what Name returns and what ViewModelPropertyDescriptor registers.
            // For example, an alias Title over a property actually called Caption keeps ActualName
            // as Caption, and all reflection still goes through propInfo.
            this._name = name;
            this._actualName = propInfo.Name;
            this._accessor = this.ToAccessor( propInfo );
            this._componentType = propInfo.DeclaringType;
            this._propType = propInfo.PropertyType;
        }

        /// <summary>
        /// プロパティの持ち主を取得します。
        /// </summary>
        public object Owner {
            get { return ( this._owner ); }
        }

        /// <summary>
        /// プロパティに対する参照名を取得します。
        /// </summary>
        public string Name {
            get { return ( this._name ); }
        }

        /// <summary>
        /// プロパティの本来の名称を取得します。
        /// </summary>
        public string ActualName {
            get { return ( this._actualName ); }
        }

        /// <summary>
        /// プロパティが保持する値を取得または設定します。
        /// </summary>
        /// <exception cref="System.NullReferenceException">
        /// 取得(設定)アクセサが null です。
        /// </exception>
        public object Value {
            get {
                object value;

                // The lock is on this Property's own accessor, so reads and writes through the
                // same Property object are serialized. Another Property object wrapping the same
                // member of the same owner builds its own accessor and does not share this lock.
                lock ( this._accessor ) {
                    // A property whose getter is not public has no get delegate, so reading Value
                    // throws here instead of calling a null delegate.
                    if ( !this._accessor.HasGetAccessor() ) {
                        throw new NullReferenceException( "Get accessor is null." );
                    }

                    value = this._accessor.GetValue( this._owner );
                }

                return ( value );
            }

            set {
                lock ( this._accessor ) {
                    // In the same way, assigning Value on a property without a public setter
                    // throws before any delegate is called.
                    if ( !this._accessor.HasSetAccessor() ) {
                        throw new NullReferenceException( "Set accessor is null." );
                    }

                    this._accessor.SetValue( this._owner, value );
                }
            }
        }

        /// <summary>
        /// プロパティの名称取得用アクセッサ情報を取得します。
        /// </summary>
        /// <returns>プロパティの名称取得用アクセッサ情報。取得できない場合はnullを返します。</returns>
        public PropertyInfo NamePropertyInfo {
            get {
                PropertyInfo propInfo = null;
                // Reflection runs on the runtime type of this object, not on the wrapped owner. On
                // Property itself, both Name and ActualName match (public string getter, no public
                // setter), and which one is returned depends on the order GetProperties yields
                // them. Nothing is cached, so every read reflects again.
                PropertyInfo[] propInfos = this.GetType().GetProperties();

                foreach ( PropertyInfo pi in propInfos ) {
                    MethodInfo getter = pi.GetGetMethod();
                    MethodInfo setter = pi.GetSetMethod();

                    if ( getter != null && getter.ReturnType == typeof( string )
                      && setter == null ) {
                        propInfo = pi;
                        break;
                    }
                }

                return ( propInfo );
            }
        }

        /// <summary>
        /// プロパティの値取得・設定用アクセッサ情報を取得します。
        /// </summary>
        /// <returns>プロパティの値取得・設定用アクセッサ情報。取得できない場合はnullを返します。</returns>
        public PropertyInfo ValuePropertyInfo {
            get {
                PropertyInfo propInfo = null;
                // On Property itself only Value has both a getter returning object and a public
                // setter, so this returns Value's PropertyInfo unless a derived class adds another
                // match.
                PropertyInfo[] propInfos = this.GetType().GetProperties();

                foreach ( PropertyInfo pi in propInfos ) {
                    MethodInfo getter = pi.GetGetMethod();
                    MethodInfo setter = pi.GetSetMethod();

                    if ( getter != null && getter.ReturnType == typeof( object )
                      && setter != null ) {
                        propInfo = pi;
                        break;
                    }
                }

                return ( propInfo );
            }
        }

        /// <summary>
        /// プロパティが読み取り専用かどうかを取得します。
        /// </summary>
        public bool IsReadOnly {
            get {
                // GetSetMethod without arguments returns only a public setter. A property with a
                // private or internal setter therefore counts as read-only here.
                if ( !this._accessor.HasSetAccessor() ) {
                    return ( true );
                }

                return ( false );
            }
        }

        /// <summary>
        /// プロパティを保持するクラスの型情報を取得します。
        /// </summary>
        public Type ComponentType {
            get { return ( this._componentType ); }
        }

        /// <summary>
        /// プロパティの型情報を取得します。
        /// </summary>
        public Type PropertyType {
            get { return ( this._propType ); }
        }

        /// <summary>
        /// PropertyInfo情報からアクセッサ情報を取得します。
        /// </summary>
        /// <param name="pi">PropertyInfo情報</param>
        /// <returns>アクセッサ情報</returns>
        private IAccessor ToAccessor( PropertyInfo pi ) {
            Delegate getDel = null;
            Delegate setDel = null;

            // GetGetMethod with no arguments returns only a public getter, so a non-public getter
            // leaves getDel null.
            MethodInfo getter = pi.GetGetMethod();
            if ( getter != null ) {
                // Func here is the private delegate declared in this class, closed over the
                // declaring and property types. Binding the instance getter to it makes an
                // open-instance delegate whose first argument is the target. For a string property
                // Text on class Foo this is Func<Foo, string>.
                Type getterType = typeof( Func<,> )
                                    .MakeGenericType( new Type[]{
                                        pi.DeclaringType, pi.PropertyType } );

                getDel = Delegate.CreateDelegate( getterType, getter );
            }

            MethodInfo setter = pi.GetSetMethod();
            if ( setter != null ) {
                Type setterType = typeof( Action<,> )
                                    .MakeGenericType( new Type[]{
                                        pi.DeclaringType, pi.PropertyType } );

                // The setter is bound the same way as Action<DeclaringType, PropertyType>,
                // matching the set method's shape of this plus value.
                setDel = Delegate.CreateDelegate( setterType, setter );
            }

            // Accessor<,> is closed over the same two types so that its delegate fields accept
            // exactly the delegates just built.
            Type accType = typeof( Accessor<,> )
                            .MakeGenericType( new Type[]{ 
                                pi.DeclaringType, pi.PropertyType } );
                            
            // Activator passes the two delegates, either of which may be null, to the Accessor
            // constructor. The as cast yields the IAccessor that Value and IsReadOnly use.
            IAccessor accessor = Activator.CreateInstance( accType, 
                                    new object[] { getDel, setDel } ) as IAccessor;

            return ( accessor );
        }

    }

}
