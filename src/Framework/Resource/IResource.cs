/*
 * Declares a resource that exposes its entries as one property collection.
 */
namespace Framework.Resource {
    /// <summary>
    /// リソースのインターフェイスです。
    /// </summary>
    public interface IResource {
        PropertyCollection Properties { get; }
    }
}
