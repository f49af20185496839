using System.Linq;
using UnityEngine.Purchasing;

// A store that takes the money: every purchase goes through ProcessPurchase. It lives among the tests alone.
public class PaidStore : IStoreController, IExtensionProvider
{
    private readonly IStoreListener _listener;

    public PaidStore(IStoreListener listener, bool owned)
    {
        _listener = listener;
        products = new ProductCollection(new[] { "maid", "bunny", "binil", "bikini", "king" }
            .Select(id => new Product(new ProductDefinition(id), owned)));
    }

    public ProductCollection products { get; }
    public bool AskedForExtension { get; private set; }

    public void InitiatePurchase(Product product) => _listener.ProcessPurchase(new PurchaseEventArgs(product));

    public T GetExtension<T>() where T : IStoreExtension
    {
        AskedForExtension = true;
        return default;
    }
}
