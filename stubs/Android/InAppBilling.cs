// Stands in for Xamarin.InAppBilling (Google Play billing): a store that knows no products and no purchases unless a test's own call adds them.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.InAppBilling
{
	public class Product
	{
		public string ProductId { get; set; }
		public string Title { get; set; }
		public string Price { get; set; }
	}

	public class Purchase
	{
		public string ProductId { get; set; }
	}

	public static class ItemType
	{
		public const string InApp = "inapp";
	}

	public enum InAppBillingErrorType
	{
	}

	public delegate void OnConnectedDelegate ();
	public delegate void OnDisconnectedDelegate ();
	public delegate void OnInAppBillingErrorDelegate (InAppBillingErrorType error, string message);
	public delegate void OnProductPurchasedDelegate (int response, Purchase purchase, string purchaseData, string purchaseSignature);
	public delegate void InAppBillingProcessingErrorDelegate (int responseCode, string sku);
	public delegate void OnPurchaseFailedValidationDelegate (Purchase purchase, string purchaseData, string purchaseSignature);
	public delegate void QueryInventoryErrorDelegate (int responseCode, Bundle skuDetails);
	public delegate void OnInvalidOwnedItemsBundleReturnedDelegate (Bundle ownedItems);
	public delegate void OnUserCanceledDelegate ();

	/// <summary>What the stand-in store knows. Empty unless a test adds to it; nothing in the app or the launcher does.</summary>
	public static class BillingStandIn
	{
		static readonly List<Product> products = new List<Product> ();
		static readonly List<string> purchases = new List<string> ();

		public static void AddProduct (string productId, string title, string price)
		{
			lock (products)
				products.Add (new Product { ProductId = productId, Title = title, Price = price });
		}

		/// <summary>The account owns that product: restore lists it, and buying it succeeds.</summary>
		public static void AddPurchase (string productId)
		{
			lock (products)
				purchases.Add (productId);
		}

		public static void Clear ()
		{
			lock (products) {
				products.Clear ();
				purchases.Clear ();
			}
		}

		internal static IList<Product> Products (IList<string> ids)
		{
			lock (products)
				return products.Where (p => ids.Contains (p.ProductId)).ToList ();
		}

		internal static IList<Purchase> Purchases ()
		{
			lock (products)
				return purchases.Select (id => new Purchase { ProductId = id }).ToList ();
		}
	}

#pragma warning disable CS0067 // events of the real service that the stand-in store never has cause to raise
	public class InAppBillingServiceConnection
	{
		public InAppBillingServiceConnection (Activity activity, string publicKey)
		{
			BillingHandler = new InAppBillingHandler ();
		}

		public event OnConnectedDelegate OnConnected;
		public event OnDisconnectedDelegate OnDisconnected;
		public event OnInAppBillingErrorDelegate OnInAppBillingError;

		public bool Connected { get; private set; }

		public InAppBillingHandler BillingHandler { get; }

		public void Connect ()
		{
			Connected = true;
			OnConnected?.Invoke ();
		}

		public void Disconnect ()
		{
			Connected = false;
			OnDisconnected?.Invoke ();
		}
	}

	public class InAppBillingHandler
	{
		public const int BillingResponseResultOk = 0;
		public const int BillingResponseResultItemUnavailable = 4;

		public event OnProductPurchasedDelegate OnProductPurchased;
		public event InAppBillingProcessingErrorDelegate OnProductPurchasedError;
		public event OnPurchaseFailedValidationDelegate OnPurchaseFailedValidation;
		public event QueryInventoryErrorDelegate QueryInventoryError;
		public event OnInvalidOwnedItemsBundleReturnedDelegate OnInvalidOwnedItemsBundleReturned;
		public event QueryInventoryErrorDelegate OnGetProductsError;
		public event OnUserCanceledDelegate OnUserCanceled;

		/// <summary>The products of the list that the store knows, found on another thread as the real service does.</summary>
		public Task<IList<Product>> QueryInventoryAsync (IList<string> skuList, string itemType) => Task.Run (() => BillingStandIn.Products (skuList));

		/// <summary>Succeeds only for a product the account owns (BillingStandIn.AddPurchase); otherwise the purchase fails.</summary>
		public void BuyProduct (Product product)
		{
			var purchase = BillingStandIn.Purchases ().FirstOrDefault (p => p.ProductId == product.ProductId);
			if (purchase != null)
				OnProductPurchased?.Invoke (BillingResponseResultOk, purchase, "", "");
			else
				OnProductPurchasedError?.Invoke (BillingResponseResultItemUnavailable, product.ProductId);
		}

		public IList<Purchase> GetPurchases (string itemType) => BillingStandIn.Purchases ();

		/// <summary>The stand-in store answers within BuyProduct, so no result is ever pending.</summary>
		public void HandleActivityResult (int requestCode, Result resultCode, Intent data)
		{
		}
	}
}
#pragma warning restore CS0067
