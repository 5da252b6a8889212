/*
 * Contract for buying products by name and for converting in both directions between product names
 * and ProductType values. getProductNamePrefix exposes the prefix that product names share.
 */
using UnityEngine;

public interface IStoreManager
{
    void buyProduct(string productName);

    string getProductNameFromProductType(ProductType productType);
    ProductType getProductTypeFromProductName(string prodcutName);

    /// <summary>
    /// It makes easier to recognize own products from products bought by user or a third person.
    /// </summary>
    /// <returns>Product name prefix</returns>
    string getProductNamePrefix();
}
