/*
 * Plain data holder for a store product: identifier, display name, numeric price, a price string
 * already formatted for display, and whether it can be downloaded.
 */
namespace PelmeZo
{
    public class Product
    {
		public Product() { }
        public string ProductIdentifier
        {
            get;
            set;
        }
		public string Name
		{
			get;
			set;
		}
		public double Price
		{
			get;
			set;
		}
        public string PriceLocalized
        {
            get;
            set;
        }
        public bool IsDownloadable
        {
            get;
            set;
        }
    }
}
