/*
 * Loads localized strings from an XML file beside the executable into two in-memory dictionaries,
 * one keyed by the id attribute and one keyed by group plus element, and serves lookups from them.
 * The constructor locates the file, using the Language subfolder when it exists and the en folder
 * otherwise. It reads every pfs.string element once and unescapes its string attribute through
 * ReplaceEscapeSequence. The GetString overloads only read the dictionaries afterwards and return
 * String.Empty for a missing key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Framework.Resource
{
    public class ResourceReader
    {
        private string _xmlFile = null;
        private Dictionary<string, string> _dictID = null;
        private Dictionary<string, string> _dictGroupID = null;

        /// <summary>
        /// エスケープ文字変換用の構造体
        /// （XMLv1.0で別途定義されている文字のみ対象、それ以外は文字コードを使用することが望ましい
        /// </summary>
        private struct ReplaceChars
        {
            /// <summary>
            /// 置換ターゲット文字
            /// </summary>
            public char target;
            /// <summary>
            /// 置き換える文字列
            /// </summary>
            public string replace;

            public ReplaceChars(char _target, string _replace)
            {
                target  = _target;
                replace = _replace;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pathName">リソースフォルダ名</param>
        /// <param name="fileName">リソースファイル名(短い名前)</param>
        public ResourceReader(string pathName, string fileName)
        {
            //実行ファイルはEXEのあるフォルダなのでEXEのフォルダパスにパスを追加
            pathName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), pathName);

            //MUIフォルダがない場合は、enフォルダを指定する
            string language = "Language";
            // For example, pathName Resource and fileName Strings.xml give <exe
            // folder>\Resource\Language\Strings.xml when the Language folder exists, and <exe
            // folder>\Resource\en\Strings.xml otherwise.
            if (!Directory.Exists(Path.Combine(pathName, language)))
            {
                language = "en";
            }

            //xmlファイルフルパス生成
            this._xmlFile = String.Format("{0}\\{1}\\{2}", pathName, language, fileName);
            if (!File.Exists(this._xmlFile))
            {
                //リソースファイルが見つからなかった場合
                FileLoadException ex = new FileLoadException();
                // The exception's default message is kept, and the missing path is appended after
                // a blank line.
                String message = ex.Message + "\n\n{0}";
                message = String.Format(message, this._xmlFile);
                throw new FileLoadException(message);
            }

            //辞書配列を作成
            this._dictID = new Dictionary<string, string>();
            this._dictGroupID = new Dictionary<string, string>();

            // XMLドキュメントのオープン
            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new XmlTextReader(this._xmlFile);
                // With no resolver set, external resources referenced from the XML, such as a DTD,
                // are not fetched.
                xmlReader.XmlResolver = null;
                // Any exception inside this loop is swallowed by the catch below. Reading then
                // stops at that point, the dictionaries keep only the entries stored before it,
                // and the constructor still returns normally.
                while (xmlReader.Read())
                {
                    //要素のみ処理
                    if(xmlReader.NodeType == XmlNodeType.Element
                        && xmlReader.LocalName == "pfs.string")
                    {
                        //ID指定の文字列を辞書配列に格納
                        String id = xmlReader.GetAttribute("id");
                        String str = xmlReader.GetAttribute("string");
                        // A later element with the same id overwrites an earlier one; one without
                        // an id is kept by group and element alone.
                        if (id != null) this._dictID[id] = ReplaceEscapeSequence(str);                        

                        //グループ+エレメント指定の文字列を辞書配列に格納
                        id = xmlReader.GetAttribute("group") + xmlReader.GetAttribute("element");
                        str = xmlReader.GetAttribute("string");
                        // Later elements with the same group plus element key overwrite earlier
                        // ones, as with id.
                        this._dictGroupID[id] = ReplaceEscapeSequence(str);
                    }
                }
            }
            catch ( Exception )
            {
                //読み込みエラーは無視
            }
            finally
            {
                xmlReader.Close();
            }
        }

        /// <summary>
        /// 文字列中のエスケープシーケンスを置換する内部メソッド
        /// </summary>
        /// <param name="str">置換対象文字列</param>
        private String ReplaceEscapeSequence(String str)
        {
            // Only two escapes are recognised: a backslash followed by a backslash becomes one
            // backslash, and a backslash followed by n becomes a newline. Any other pair, such as
            // backslash t, is left unchanged.
            ReplaceChars[] chars = new ReplaceChars[2]
            {
                new ReplaceChars('\\',"\\"),
                new ReplaceChars('n',"\n")
            };

            // Trace for the characters a, \, n, b: a backslash is found at index 1 and the next
            // character n matches. The string becomes a, newline, b, and the scan resumes at 2 and
            // finds nothing more.
            int pos = 0;
            //配列中で'\\'の位置を検索
            while ((pos = str.IndexOf('\\', pos)) >= 0)
            {
                //末尾の場合はエスケープシーケンス解釈が不能->終了
                if (pos >= (str.Length - 1))
                    break;
                for (int i = 0; i < chars.Length; i++)
                {
                    if (str[pos + 1] == chars[i].target)
                    {
                        //置換対象見つかったらエスケープと置換文字を置き換え
                        String before = str.Substring(0, pos);
                        String after = str.Substring(pos + 2, str.Length - pos - 2);
                        str = before + chars[i].replace + after;
                        break;
                    }
                }
                // Advancing past the replacement keeps it from being read again. The characters x,
                // \, \, n become x, \, n, and the scan restarts at index 2, so the remaining
                // backslash-n stays literal instead of turning into a newline.
                pos++;
            }//while

            return str;
        }

        /// <summary>
        /// 指定した文字列IDの文字列を検索して返す
        /// </summary>
        /// <param name="mainPackage">検索対象Mainパッケージ</param>
        /// <param name="id">検索対象ID</param>
        /// <returns>抽出結果文字列</returns>
        public String GetString(String mainPackage, String id)
        {
            // Forwards to the four-argument overload, with Generic as both the sub-package and the
            // type.
            return (GetString(mainPackage, "Generic", "Generic", id));
        }

        /// <summary>
        /// 指定した文字列IDの文字列を検索して返す
        /// </summary>
        /// <param name="mainPackage">検索対象Mainパッケージ</param>
        /// <param name="subPackage">検索対象SubTypeパッケージ</param>
        /// <param name="type">検索対象Typeパッケージ</param>
        /// <param name="id">検索対象ID</param>
        /// <returns>抽出結果文字列</returns>
        public String GetString(String mainPackage, String subPackage, String type, String id)
        {
            // The lookup uses the id alone in the id dictionary. An absent id gives String.Empty,
            // so a caller cannot tell it apart from an entry whose string was empty.
            String str = (this._dictID.ContainsKey(id))
                ? this._dictID[id]
                : String.Empty;
            return (str);
        }

        /// <summary>
        /// 指定した文字列エレメント要素を検索して返す
        /// </summary>
        /// <param name="mainPackage">検索対象Mainパッケージ</param>
        /// <param name="subPackage">検索対象SubTypeパッケージ</param>
        /// <param name="type">検索対象Typeパッケージ</param>
        /// <returns>抽出結果文字列</returns>
        public String GetString(String mainPackage, String subPackage, String type, String group, String element)
        {
            // The key is the same plain concatenation the constructor builds; for example, group
            // Menu and element Open give MenuOpen.
            String id = group + element;
            String str = (this._dictGroupID.ContainsKey(id))
                ? this._dictGroupID[id]
                : String.Empty;
            return (str);
        }//GetString        
    }//ResourceReader
}
