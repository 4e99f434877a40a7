using System;

namespace Framework.ViewModel {
    /// <summary>
    /// コマンドの実行結果を提供するイベントデータを格納するクラスです。
    /// </summary>
    public class CommandExecutedEventArgs : EventArgs {

        /// <summary>
        /// 例外オブジェクト
        /// </summary>
        private Exception _error;

        /// <summary>
        /// 例外が処理済みかどうかを格納
        /// </summary>
        /// <remarks>
        /// これに true が代入されると他のエラーリスナには通知されません。
        /// </remarks>
        private bool _handled;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CommandExecutedEventArgs() {

        }
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="error">例外オブジェクト</param>
        public CommandExecutedEventArgs( Exception error ) {
            this._error = error;
        }

        /// <summary>
        /// 発生した例外を取得します。
        /// </summary>
        public Exception Error {
            get { return ( this._error ); }
            // Only derived classes can replace the error after construction.
            protected set { this._error = value; }
        }

        /// <summary>
        /// 例外が処理済みかどうかを取得または設定します。
        /// </summary>
        /// <remarks>
        /// これに true が代入されると他のエラーリスナには通知されません。
        /// </remarks>
        public bool ErrorHandled {
            get { return (this._handled); }
            set { this._handled = value; }
        }//ErrorHandled

    }

}
