/*
 * Keeps view models in a dictionary keyed by each model's own Name, guarding every access with a
 * lock on that dictionary. Adding, removing and clearing are internal, while lookups, membership
 * checks and enumeration are public. The overloads that take an IViewModel act on its Name, so
 * identity within the collection is by name, not by instance. Enumeration hands out a copy taken
 * under the lock, so later changes do not affect an iteration already in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace Framework.ViewModel {
    /// <summary>
    /// ビューモデルコレクションクラスです。
    /// </summary>
    public sealed class ViewModelCollection : IEnumerable<IViewModel> {
        
        /// <summary>
        /// 内部で保持するコレクション
        /// </summary>
        private readonly Dictionary<string, IViewModel> _collection;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        internal ViewModelCollection() {
            this._collection = new Dictionary<string, IViewModel>();
        }
        
        /// <summary>
        /// ビューモデル数を取得します。
        /// </summary>
        public int Count {
            get {
                int count;

                // Every member locks on the dictionary itself, so callers on different threads see
                // a consistent count and entries.
                lock ( this._collection ) {
                    count = this._collection.Count;
                }

                return ( count );
            }
        }
        
        /// <summary>
        /// ビューモデルインスタンスを取得します。
        /// </summary>
        /// <value>ビューモデルインスタンス</value>
        /// <exception cref="ViewModelException">
        /// 'name'引数がnullです。
        /// </exception>
        public IViewModel this[string name] {
            get {
                // A null name is rejected up front because Dictionary lookups throw on a null key.
                if ( name == null ) {
                    throw new ViewModelException( "'name' Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
                }

                IViewModel viewModel;

                lock ( this._collection ) {
                    // TryGetValue leaves viewModel null when the name is not present, so the
                    // indexer returns null for an unknown name instead of throwing.
                    this._collection.TryGetValue( name, out viewModel );
                }

                return ( viewModel );
            }
        }

        /// <summary>
        /// 指定したビューモデルをコレクションに追加します。
        /// </summary>
        /// <param name="viewModel">追加するビューモデル</param>
        /// <exception cref="ViewModelException">
        /// ビューモデルの追加に失敗しました。<br />
        /// 'viewModel'引数がnullです。
        /// </exception>
        internal void Add( IViewModel viewModel ) {
            if ( viewModel == null ) {
                throw new ViewModelException( "'viewModel' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            lock ( this._collection ) {
                try {
                    // The key is the model's own Name. A second model with a name already present,
                    // or a null name, makes Dictionary.Add throw, and that error comes back
                    // wrapped in a ViewModelException.
                    this._collection.Add( viewModel.Name, viewModel );
                }
                catch( Exception e ) {
                    throw new ViewModelException( "ViewModel addition failed.", MethodBase.GetCurrentMethod(), e );
                }
            }
        }

        /// <summary>
        /// 指定したビューモデルをコレクションから削除します。
        /// </summary>
        /// <param name="name">削除するビューモデルの名前</param>
        /// <returns>ビューモデルが正常に削除された場合は true。それ以外の場合は false です。</returns>
        /// <exception cref="ViewModelException">
        /// 'name'引数がnullです。
        /// </exception>
        internal bool Remove( string name ) {
            if ( name == null ) {
                throw new ViewModelException( "'name' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            bool removed;

            lock ( this._collection ) {
                // Returns false when no entry has that name.
                removed = this._collection.Remove( name );
            }

            return ( removed );
        }

        /// <summary>
        /// 指定したビューモデルをコレクションから削除します。
        /// </summary>
        /// <param name="viewModel">削除するビューモデル</param>
        /// <returns>ビューモデルが正常に削除された場合は true。それ以外の場合は false です。</returns>
        /// <exception cref="ViewModelException">
        /// 'viewModel'引数がnullです。
        /// </exception>
        internal bool Remove( IViewModel viewModel ) {
            if ( viewModel == null ) {
                throw new ViewModelException( "'viewModel' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            // Removal goes by name, so whichever model is registered under viewModel.Name is
            // removed, even if it is a different instance. A null Name reaches the string overload
            // and throws there.
            return ( Remove( viewModel.Name ) );
        }

        /// <summary>
        /// コレクションから全てのビューモデルを削除します。
        /// </summary>
        internal void Clear() {
            lock ( this._collection ) {
                this._collection.Clear();
            }
        }

        /// <summary>
        /// ビューモデルがコレクション内にあるかどうかを判断します。
        /// </summary>
        /// <param name="name">検索するビューモデルの名前</param>
        /// <returns>ビューモデルがコレクションに登録されている場合は true。それ以外の場合は false。</returns>
        /// <exception cref="ViewModelException">
        /// 'name'引数がnullです。
        /// </exception>
        public bool Contains( string name ) {
            if ( name == null ) {
                throw new ViewModelException( "'name' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            bool contains;

            lock ( this._collection ) {
                contains = this._collection.ContainsKey( name );
            }

            return ( contains );
        }
        
        /// <summary>
        /// ビューモデルがコレクション内にあるかどうかを判断します。
        /// </summary>
        /// <param name="viewModel">検索するビューモデル</param>
        /// <returns>ビューモデルがコレクションに登録されている場合は true。それ以外の場合は false。</returns>
        /// <exception cref="ViewModelException">
        /// 'viewModel'引数がnullです。
        /// </exception>
        public bool Contains( IViewModel viewModel ) {
            if ( viewModel == null ) {
                throw new ViewModelException( "'viewModel' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            // This is true when any model with the same name is registered, not only this
            // instance.
            return ( Contains( viewModel.Name ) );
        }

        /// <summary>
        /// 指定したビューモデルがコレクション内にあるかどうかを判定し、存在する場合はそのビューモデルを返します。
        /// </summary>
        /// <param name="name">検索するビューモデルの名前</param>
        /// <param name="viewModel">存在する場合は返すビューモデルです。見つからない場合は、nullが返されます。</param>
        /// <returns>ビューモデルがコレクションに登録されている場合は true。それ以外の場合は false。</returns>
        /// <exception cref="ViewModelException">
        /// 'name'引数がnullです。
        /// </exception>
        public bool TryGet( string name, out IViewModel viewModel ) {
            if ( name == null ) {
                throw new ViewModelException( "'name' argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException() );
            }

            bool result;

            lock ( this._collection ) {
                // When the name is absent, viewModel comes back null and the result is false.
                result = this._collection.TryGetValue( name, out viewModel );
            }

            return ( result );
        }

        /// <summary>
        /// ビューモデルのコレクションを反復処理する列挙子を返します。
        /// </summary>
        /// <returns>コレクションを反復処理するために使用できる列挙子として動作するオブジェクト</returns>
        public IEnumerator GetEnumerator() {
            // foreach over a ViewModelCollection variable binds to this public method, whose
            // enumerator yields object. Typed IViewModel items come through the explicit
            // IEnumerable<IViewModel> implementation, which this method and the non-generic one
            // both forward to.
            return ( (IEnumerable<IViewModel>)this ).GetEnumerator();
        }

        /// <summary>
        /// ビューモデルのコレクションを反復処理する列挙子を返します。
        /// </summary>
        /// <returns>コレクションを反復処理するために使用できる列挙子として動作するオブジェクト</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            return ( (IEnumerable<IViewModel>)this ).GetEnumerator();
        }

        /// <summary>
        /// ビューモデルのコレクションを反復処理する列挙子を返します。
        /// </summary>
        /// <returns>コレクションを反復処理するために使用できる列挙子として動作するオブジェクト</returns>
        IEnumerator<IViewModel> IEnumerable<IViewModel>.GetEnumerator() {
            List<IViewModel> list;
            IEnumerator<IViewModel> result;

            // The values are copied into a new list while the lock is held, so the returned
            // enumerator walks a snapshot. Later Add, Remove or Clear calls neither show up in it
            // nor break an iteration in progress.
            lock ( this._collection ) {
                list = new List<IViewModel>( this._collection.Count );

                foreach ( KeyValuePair<string, IViewModel> pair in this._collection ) {
                    list.Add( pair.Value );
                }

                result = list.GetEnumerator();
            }

            return ( result );
        }

    }

}
