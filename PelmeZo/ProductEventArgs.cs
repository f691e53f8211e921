/*
 * Event arguments carrying a store product's title, identifier and localized price string, all set
 * by the constructor; the properties keep public setters, so handlers can also change them.
 */
using System;

namespace PelmeZo
{
    public class ProductEventArgs : EventArgs
    {
        public ProductEventArgs(string title, string productIdentifier, string localizedPrice)
        {
            ProductTitle = title;
            ProductIdentifier = productIdentifier;
            LocalizedPrice = localizedPrice;
        }
        public string ProductTitle { get; set; }
        public string ProductIdentifier { get; set; }
        public string LocalizedPrice { get; set; }
    }
}
