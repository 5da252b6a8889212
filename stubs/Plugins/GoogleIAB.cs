// Stand-in for the Android in-app billing plug-in: the calls the game makes.
public class GoogleIAB
{
	public static void init(string publicKey)
	{
	}

	public static void purchaseProduct(string sku)
	{
	}

	public static void queryInventory(string[] skus)
	{
	}

	public static void consumeProduct(string sku)
	{
	}
}
