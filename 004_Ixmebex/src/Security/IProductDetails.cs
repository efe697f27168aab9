/*
 * Contract for holding a licensed Product with its instance number and client reference.
 */
namespace Ixmebex.Security
{
    /// <summary>
    /// Details of a licensed product
    /// </summary>
    public interface IProductDetails
    {
        /// <summary>
        /// Omitted arguments pass bNewProduct as false and sClientRef as an empty string.
        /// </summary>
        void SetProduct(Product activeproduct, bool bNewProduct = false, string sClientRef = "");

        Product GetProduct();

        void SetInstance(int nInstance);

        int GetInstance();

        void RemoveProduct(string sClientRef, int nInstance);

        void ClearNewProductsList();

        bool Modified { get; set; }

        eProductMapType ProductMapType { get; }

        /// <summary>
        /// The instance number is also exposed through SetInstance and GetInstance.
        /// </summary>
        int Instance { get; set; }

        bool CountdownAvailable { get; set; }

        bool RemoteUpdate { get; set; }

        string ClientRef { get; set; }
    }
}
