/*
 * Exposes the main screen's string resources through one static entry point, creating a
 * MainViewString on first access and returning that same instance afterwards.
 */
using Lorvolin.Application.DiscFormatter.Resource.MainView;

namespace Lorvolin.Application.DiscFormatter.Resource
{
    /// <summary>
    /// リソースコンテナクラス
    /// </summary>
    public static class ResourceContainer
    {
        /// <summary>
        /// メイン画面のリソースインスタンス
        /// </summary>
        private static IMainViewString _mainView;

        /// <summary>
        /// メイン画面のリソースインスタンスを取得する。
        /// </summary>
        public static IMainViewString MainView
        {
            get
            {
                // Later calls reuse the stored instance instead of building a new one.
                if (_mainView == null)
                {
                    _mainView = new MainViewString();
                }

                return _mainView;
            }
        }
    }
}
