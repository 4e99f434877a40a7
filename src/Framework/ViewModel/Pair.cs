namespace Framework.ViewModel {
    /// <summary>
    /// A pair of values. A struct, so a failed dictionary lookup still yields a usable copy.
    /// </summary>
    public struct Pair<TFirst, TSecond> {
        public TFirst First;
        public TSecond Second;
    }
}
