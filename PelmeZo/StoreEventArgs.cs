/*
 * Defines the payloads that store events carry: the fetched product ids, a purchased product's id
 * and title, whether the store is connected, and an empty type that only signals restored
 * purchases. Only ProductIdsEventArgs derives from EventArgs; the other three are plain classes.
 */
using System;
using System.Collections.Generic;

namespace PelmeZo
{
    public class ProductIdsEventArgs : EventArgs
    {
        public ProductIdsEventArgs(List<string> productsIds)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to that list
            // show through ProductsIds.
            this.ProductsIds = productsIds;
        }
        public List<String> ProductsIds { get; set; }
    }
    /// <summary>
    /// event args for product purchased
    /// </summary>
    public class ProductPurchasedEventArgs
    {
        public ProductPurchasedEventArgs(string productId, string productTitle)
        {
            ProductId = productId;
            ProductTitle = productTitle;
        }
        /// <summary>
        /// Id of the purchased product
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// Title of the product
        /// </summary>
        public string ProductTitle { get; set; }
    }
    /// <summary>
    /// Carries no data; receiving it is itself the signal that purchases were restored.
    /// </summary>
    public class PurchasesRestoredEventsArgs
    {
        public PurchasesRestoredEventsArgs()
        {
        }
    }
    public class StoreConnectedEventArgs
    {
        public StoreConnectedEventArgs(bool isStoreConnected)
        {
            this.IsStoreConnected = isStoreConnected;
        }
        /// <summary>
        /// True when the store connection succeeded, false otherwise.
        /// </summary>
        public bool IsStoreConnected { get; set; }
    }
}
