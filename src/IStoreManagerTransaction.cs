/// <summary>
/// Minimal view of a store transaction that exposes only its product name.
/// </summary>
public interface IStoreManagerTransaction {

    string getProductName();
}
