/*
 * Starts the disc formatter as a single Windows Forms instance and holds the process-wide settings
 * and shared objects the rest of the application reads. Main takes a global named mutex and parses
 * the command line into static fields. It then initializes the event log, whose folder may come
 * from a switch and so must follow parsing. It keeps the system and display awake, starts
 * device-change watching, runs MainView, and stops the watcher when the window loop ends. The
 * drive controller and device watcher are created lazily on first access and shared afterwards.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using Lorvolin.Core.EventLog;
using Microsoft.Win32;
using System.Runtime.ConstrainedExecution;
using System.Security;
using Lorvolin.Core.DriveControl;
using Lorvolin.Application.DiscFormatter.Properties;
using Lorvolin.Core.CoreException;

namespace Lorvolin.Application.DiscFormatter
{
    /// <summary>
    /// エントリークラス
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Held in a static field so the single-instance mutex stays referenced for the whole run.
        /// </summary>
        private static Mutex _mutex;
        /// <summary>
        /// -1 means no drive letter was given; otherwise ParseCommandLine stores 0 for A, 1 for B,
        /// and so on.
        /// </summary>
        private static int _defDriveNum = -1;
        private static string _callerAppName = String.Empty;
        /// <summary>
        /// BD support is on by default; NoSupportBD clears it, and SupportBDR sets it together with
        /// BD-R support.
        /// </summary>
        private static StartupFlags _startupFlag = StartupFlags.BDSupport;
        private static DriveControl _drvCtrl = null;
        private static EventLogSink _evlSink = null;
        /// <summary>
        /// This is a relative folder under the common application data folder. It can be replaced
        /// by the LogOutFolderPath switch, which runs before InitializeEventLog builds the log
        /// path.
        /// </summary>
        private static string _evlogOutputFolderPath = @"Lorvolin\DiscFormatter";
        private static DeviceChangeWatcher _devChangeWatch;


        // 遅延評価によるアクセッサ実装。
        public static int DefaultDriveNumber { get { return (_defDriveNum); } }
        public static StartupFlags StartupFlag { get { return (_startupFlag); } set { _startupFlag = value; } }
        public static string CallerAppName { get { return (_callerAppName); } }
        public static string EventLogOutputFolderName { get { return (_evlogOutputFolderPath); } }
        public static IDriveControl DriveControl
        {
            get
            {
                // Created on first access; every later read returns the same instance.
                if (_drvCtrl == null)
                {
                    _drvCtrl = new DriveControl();
                }

                return (_drvCtrl);
            }
        }
        public static EventLogSink EventLogSink
        {
            get
            {
                // Null until InitializeEventLog runs in Main. After that it is always a sink
                // object, even when opening the log failed.
                return (_evlSink);
            }
        }

        /// <summary>
        /// デバイスの変更を監視するクラスのシングルトン格納
        /// </summary>
        public static DeviceChangeWatcher DeviceChangeWatcher
        {
            get
            {
                // Begin and End in Main reach this getter separately, and the cached instance
                // makes them act on the same watcher.
                if (_devChangeWatch == null)
                {
                    _devChangeWatch = new DeviceChangeWatcher();
                }

                return (_devChangeWatch);
            }
        }//DeviceChangeWatcher

        
        /// <summary>
        /// メイン
        /// </summary>
        [STAThread]
        private static void Main( string[] args )
        {
            // The Global\ prefix makes the name visible across sessions, so only one copy runs on
            // the machine. WaitOne with a zero timeout tests ownership without blocking, and a
            // second instance returns at once.
            _mutex = new Mutex( false, @"Global\" +Settings.Default.MutexName );
            if( !_mutex.WaitOne( 0, false ) )
            {
                return;
            }

            // コマンドラインのパース
            ParseCommandLine( args );

            // イベントログの初期化
            InitializeEventLog();

            // 本アプリでは常時スリープ、ディスプレイスリープを抑止して良い
            Win32API.SetThreadExecutionState( Win32API.EXECUTION_STATE.ES_SYSTEM_REQUIRED | 
                                              Win32API.EXECUTION_STATE.ES_DISPLAY_REQUIRED |
                                              Win32API.EXECUTION_STATE.ES_CONTINUOUS );

            // The try/finally stops the watcher started here once MainView's message loop ends,
            // even when Run throws.
            try
            {
                // デバイスの変更を監視する処理を開始する
                DeviceChangeWatcher.Begin();

                // Visual styles and the text rendering default have to be set before the first
                // window is created, which happens when Run shows MainView.
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault( false );
                System.Windows.Forms.Application.Run( new View.MainView() );
            }
            finally
            {
                // デバイスの変更を監視する処理を止める
                DeviceChangeWatcher.End();
            }

            return;
        }

        /// <summary>
        /// コマンドラインのパース
        /// </summary>
        private static void ParseCommandLine( string[] args )
        {
            for( int i = 0; i < args.Length; ++i )
            {
                // Arguments shorter than two characters, such as a lone dash, can be neither a
                // drive letter nor a named switch.
                if( 2 > args[i].Length )
                {
                    // 全長２未満は無視する
                    continue;
                }

                // 状態の変更
                char[] chs = args[i].ToCharArray();

                // A letter followed by a colon selects the drive; for example, d: is upper-cased
                // to D and gives D minus A, which is 3. Only the first two characters are checked,
                // so E:\x selects 4, and a later drive argument replaces an earlier one.
                if( Char.IsLetter( chs[0] ) && chs[1] == ':' )
                {
                    // ドライブ指定
                    _defDriveNum = Char.ToUpper( chs[0] ) - 'A';
                }
                else if( chs[0] == '/' || chs[0] == '-' )
                {
                    // スイッチ
                    string str = new string( chs, 1, chs.Length - 1 );

                    // Switch names are compared case-insensitively, so /nosupportbd and
                    // -NoSupportBD are the same. Flags accumulate in argument order, so with
                    // /NoSupportBD /SupportBDR the later switch turns BD and BD-R support back on.
                    if( String.Compare( str, "NoSupportBD", true ) == 0 )
                    {
                        // BDの使用禁止
                        _startupFlag &= ~StartupFlags.BDSupport;
                        _startupFlag &= ~StartupFlags.BDRSupport;
                    }
                    else if( String.Compare( str, "SupportBDR", true ) == 0 )
                    {
                        // BD-Rの使用を有効にする
                        _startupFlag |= StartupFlags.BDSupport;
                        _startupFlag |= StartupFlags.BDRSupport;
                    }
                    else if( String.Compare( str, "VRFormat", true ) == 0 )
                    {
                        // VRフォーマット初期化
                        _startupFlag |= StartupFlags.VRFormat;
                    }
                    else if( String.Compare( str, "NoEject", true ) == 0 )
                    {
                        // 処理完了後のディスクイジェクト無効化
                        _startupFlag |= StartupFlags.NoEject;
                    }
                    else if( String.Compare( str, "CloseWindow", true ) == 0 )
                    {
                        // 処理完了後にメインウィンドウクローズ
                        _startupFlag |= StartupFlags.CloseWindow;
                    }
                    else if( String.Compare( str, "DelVRFormat", true ) == 0 )
                    {
                        // VRフォーマット初期化後のディスクをイジェクト不可とする
                        _startupFlag |= StartupFlags.DeleteVRFormat;
                    }
                    else if( String.Compare( str, "DelAVCHDFormat" , true  ) == 0  )
                    {
                        //AVCHDフォーマット初期化後のディスクをイジェクト不可とする
                        _startupFlag |= StartupFlags.DeleteAVCHDFormat;
                    }
                    else if( String.Compare( str, 0, "ProtectAutoRelease", 0, "ProtectAutoRelease".Length, true ) == 0  )
                    {
                        // コピープロテクトの自動解除の有効化
                        int pos = str.IndexOf(':');
                        // The name is matched as a prefix, and only the text after the first colon
                        // counts. /ProtectAutoRelease:on sets ProtectAutoReleaseON, while a
                        // missing colon, an empty value, or any value other than ON or OFF changes
                        // nothing. Passing both values sets both flags.
                        if( pos != -1 && str.Length > pos + 1 )
                        {
                            string incStr = str.Substring( pos + 1 );
                            if( String.Compare( incStr, "ON", true ) == 0  )
                            {
                                // 有効
                                _startupFlag |= StartupFlags.ProtectAutoReleaseON;
                            }
                            else if( String.Compare( incStr, "OFF", true ) == 0  )
                            {
                                // 無効
                                _startupFlag |= StartupFlags.ProtectAutoReleaseOFF;
                            }
                        }
                    }
                    else if( String.Compare( str, 0, "CallerAppName", 0, "CallerAppName".Length, true ) == 0  )
                    {
                        // 呼び出し元のアプリケーション名
                        int pos = str.IndexOf(':');
                        // For example, /CallerAppName:Recorder leaves str as
                        // CallerAppName:Recorder with the colon at index 13, and stores Recorder.
                        // The value may contain further colons, because only the first one splits.
                        if( pos != -1 && str.Length > pos + 1  )
                        {
                            string incStr = str.Substring( pos + 1 );
                            if( incStr.Length > 0  )
                            {
                                _callerAppName = incStr;
                            }
                        }
                    }
                    else if( String.Compare( str, 0, "LogOutFolderPath", 0, "LogOutFolderPath".Length, true ) == 0  )
                    {
                        // ログの出力先
                        int pos = str.IndexOf(':');
                        if( pos != -1 && str.Length > pos + 1  )
                        {
                            string incStr = str.Substring( pos + 1 );
                            if( incStr.Length > 0  )
                            {
                                // The value replaces the default relative folder and is later
                                // inserted between the common application data path and the log
                                // file name.
                                _evlogOutputFolderPath = incStr;
                            }
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// イベントログの初期化
        /// </summary>
        private static void InitializeEventLog()
        {
            try
            {
                EvlEventLogWriter evlWriter = new EvlEventLogWriter();

                evlWriter.Output = true;
                evlWriter.RecordCacheSize = 32;
                evlWriter.MaxRecordCount = Settings.Default.EventLogMaxCount;
                evlWriter.AsyncWrite = false;
                evlWriter.LogLevel = 0;
                evlWriter.OutputDebugWindow = false;

                // With the default folder the path becomes <common application
                // data>\Lorvolin\DiscFormatter\ followed by the configured file name. The folder
                // is created before the file name is appended, and CreateDirectory does nothing
                // when the folder already exists.
                StringBuilder strbuf = new StringBuilder( 260 );
                strbuf.Append( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) );
                strbuf.AppendFormat( @"\{0}\", _evlogOutputFolderPath );

                System.IO.Directory.CreateDirectory( strbuf.ToString() );

                strbuf.Append( Settings.Default.EventLogFileName );

                evlWriter.Open( strbuf.ToString() );

                _evlSink = new EventLogSink( evlWriter );
            }
            catch( Exception )
            {
                // Any failure during setup still leaves a sink, built around a null writer, so
                // EventLogSink is not null once initialization has run.
                _evlSink = new EventLogSink( null );
            }

            return;
        }
    }
}
