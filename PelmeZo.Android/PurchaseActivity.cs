/*
 * Runs one Google Play billing operation, chosen by intent extras, then closes itself: restore,
 * purchase or product lookup. OnCreate reads the extras and calls Connect, and once the service
 * connects the handlers are wired and the chosen operation starts. Each outcome is announced
 * through a MessagingCenter message such as OnProductPurchaseSucceed, OnProductPurchaseFailed,
 * OnProductFetched, OnProductFetchedFailed, OnRestoreSucceed or OnRestoreFailed. It then ends in
 * Disconnect, which closes the connection and finishes the activity. Fetched products are cached
 * in a static list shared by every instance.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Xamarin.InAppBilling;
using System.Collections.Generic;
using Android.Content;

namespace PelmeZo.Android
{
	using Product = Xamarin.InAppBilling.Product;

	[Activity(
	    Label = "PurchaseActivity",
		Theme = "@style/Theme.Transparent", 
		ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class PurchaseActivity : Activity, IDialogInterfaceOnClickListener
	{
		string ProductIdentifier;
		bool FetchToPurchase;
		bool IsForPurchase;
		bool IsForRestore;

		InAppBillingServiceConnection _serviceConnection;

		/// <summary>
		/// Both flags default to false when the extras are absent, and with neither set the
		/// activity only looks the product up.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			ProductIdentifier = Intent.GetStringExtra ("PRODUCT_IDENTIFIER");
			IsForPurchase = Intent.GetBooleanExtra("PRODUCT_ACTION_IS_FOR_PURCHASE", false);
			IsForRestore = Intent.GetBooleanExtra("PRODUCT_ACTION_IS_FOR_RESTORE", false);

			Connect ();
		}

		/// <summary>
		/// The purchase screen opened by BuyProduct returns here. The result goes to the billing
		/// handler, and the finally block always disconnects and finishes the activity.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// A cancelled result is reported as a failure with no product id before the handler
			// sees it.
			if (resultCode == Result.Canceled) {
				ProductPurchaseFailed ();
			}
			try
			{
				_serviceConnection.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
			}
			catch (Exception)
			{
				ProductPurchaseFailed ();
			}
			finally
			{
				Disconnect ();
			}
		}


		void Disconnect()
		{
			if (_serviceConnection.Connected)
			{
				_serviceConnection.Disconnect();
			}
			Finish ();
		}	

		public event StoreConnectedEventHandler OnStoreConnected;

		public void Connect()
		{

			_serviceConnection = new InAppBillingServiceConnection(this, _publicKey);
			// Handlers are attached only once connected, because BillingHandler is used from this
			// point on. Restore takes precedence over purchase, and purchase takes precedence over
			// a plain fetch.
			_serviceConnection.OnConnected += () =>
			{
				_serviceConnection.BillingHandler.OnProductPurchased += ProductPurchased;
				_serviceConnection.BillingHandler.OnProductPurchasedError += ProductPurchaseFailed;
				_serviceConnection.BillingHandler.OnPurchaseFailedValidation += ProductPurchaseFailed;

				_serviceConnection.BillingHandler.QueryInventoryError += ProductDoesNotExists;
				_serviceConnection.BillingHandler.OnInvalidOwnedItemsBundleReturned += ProductDoesNotExists;
				_serviceConnection.BillingHandler.OnGetProductsError += ProductDoesNotExists;
				_serviceConnection.BillingHandler.OnUserCanceled += UserCandelledPurchase;

				if (IsForRestore) {
					RestorePurchases ();
				} else { 
					if (IsForPurchase) {
						PurchaseProduct (ProductIdentifier);
					} else {
						FetchProduct (ProductIdentifier);
					}
				}


			};

			// Removes exactly the subscriptions made in the OnConnected handler above.
			_serviceConnection.OnDisconnected += () =>
			{
				_serviceConnection.BillingHandler.OnProductPurchased -= ProductPurchased;
				_serviceConnection.BillingHandler.OnProductPurchasedError -= ProductPurchaseFailed;
				_serviceConnection.BillingHandler.OnPurchaseFailedValidation -= ProductPurchaseFailed;

				_serviceConnection.BillingHandler.QueryInventoryError -= ProductDoesNotExists;
				_serviceConnection.BillingHandler.OnInvalidOwnedItemsBundleReturned -= ProductDoesNotExists;
				_serviceConnection.BillingHandler.OnGetProductsError -= ProductDoesNotExists;
				_serviceConnection.BillingHandler.OnUserCanceled -= UserCandelledPurchase;
			};

			// Any connection-level error is reported as a purchase failure with no product id and
			// ends the activity.
			_serviceConnection.OnInAppBillingError += (InAppBillingErrorType error, string message) =>
			{
				ProductPurchaseFailed ();
			};

			_serviceConnection.Connect();
		}

		string _publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		/// <summary>
		/// The id is written to settings before success is announced, so the record exists when
		/// listeners react.
		/// </summary>
		void ProductPurchased(int response, Purchase purchase, string purchaseData, string purchaseSignature)
		{
			RememberPurchasedProduct (purchase.ProductId);
			ProductPurchaseSucceed ();
		}

		void ProductPurchaseSucceed ()
		{
			Xamarin.Forms.MessagingCenter.Send<PurchaseActivity, string>(this, "OnProductPurchaseSucceed", null);
			Disconnect ();
		}

		/// <summary>
		/// This overload and the next adapt the billing handler's error event signatures to the
		/// single string-based failure path.
		/// </summary>
		void ProductPurchaseFailed (int responseCode, string sku)
		{
			ProductPurchaseFailed (sku);
		}	

		void ProductPurchaseFailed (Purchase purchase, string purchaseData, string purchaseSignature)
		{
			ProductPurchaseFailed (purchase.ProductId);
		}	

		void ProductPurchaseFailed (string productId = null)
		{
			Xamarin.Forms.MessagingCenter.Send(this, "OnProductPurchaseFailed", productId);

			Disconnect ();
		}

		/// <summary>
		/// These overloads adapt the inventory and product error events to one
		/// OnProductFetchedFailed message.
		/// </summary>
		void ProductDoesNotExists(global::Android.OS.Bundle ownedItems)
		{
			ProductDoesNotExists ();
		}

		void ProductDoesNotExists(int responseCode, global::Android.OS.Bundle ownedItems)
		{
			ProductDoesNotExists ();
		}

		void ProductDoesNotExists()
		{
			Xamarin.Forms.MessagingCenter.Send(this, "OnProductFetchedFailed");
			Disconnect ();
		}

		void ProductFetched(Product product)
		{
			Xamarin.Forms.MessagingCenter.Send(this, "OnProductFetched", product);
			Disconnect ();
		}
		/// <summary>
		/// A user cancellation only closes the activity, and no message is sent.
		/// </summary>
		void UserCandelledPurchase()
		{ 
			Disconnect ();
		}

		/// <summary>
		/// Looks in the static Products cache first. On a miss it queries the store, and
		/// FetchProduct then pays or reports, depending on IsForPurchase.
		/// </summary>
		public void PurchaseProduct(string productId)
		{
			var product = Products.Where (prod => prod.ProductId == productId).FirstOrDefault ();

			if (product == null) {
				FetchProduct (productId);
			} else { 
				ExecutePayment (product);
			}
		}

		public void FetchProduct(string productIdentifier)
		{
			List<string> moreItems = new List<string>();
			moreItems.Add(productIdentifier);

			// The query names a single id, and its result replaces the whole shared Products
			// cache.
			var result = _serviceConnection.BillingHandler.QueryInventoryAsync (moreItems, ItemType.InApp);

			// The continuation runs off the UI thread, so the dialog is posted back with
			// RunOnUiThread. Any exception inside it ends the activity through Disconnect.
			result.ContinueWith (task => {
				try {
					if (task.IsCompleted) {
						Products = task.Result;
						var product = Products.Where((prod) => prod.ProductId == ProductIdentifier).FirstOrDefault();
						if (product != null)
						{
							if (IsForPurchase) {
								ExecutePayment (product);
							} else {
								ProductFetched (product);
							}
						}
						else
						{
							// Product does not exist on store
							RunOnUiThread(ShowErrorDialog);
						}
					}
					else
					{
						// Error Dialog - Could not fetch products from store
						RunOnUiThread(ShowErrorDialog);
					}
				} catch (Exception) { Disconnect (); }
			});
		}


		/// <summary>
		/// The dialog cannot be cancelled, so the activity stays open until its Ok button reaches
		/// OnClick, which disconnects.
		/// </summary>
		void ShowErrorDialog()
		{
			var alert = new AlertDialog.Builder(this);
			alert.SetCancelable(false);
			alert.SetTitle(App.LocalizedString("Error"));
			alert.SetMessage(App.LocalizedString("NoProductsFoundOnStoreMessage"));
			alert.SetNeutralButton(App.LocalizedString("Ok"), this);
			alert.Show();
		}

		void ExecutePayment(Product product)
		{
			if(product != null)
			{
				// An item the store service already reports as bought counts as success, and no
				// new purchase flow is started.
				var _storeService = Xamarin.Forms.DependencyService.Get<IStore>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);

				if (_storeService.IsProductPurchased(product.ProductId))
				{
					ProductPurchaseSucceed ();
				}
				else
				{
					// Starts the Play purchase flow, whose result comes back through
					// OnActivityResult.
					_serviceConnection.BillingHandler.BuyProduct(product);
				}
			}
			else
			{
				var alert = new AlertDialog.Builder(this);
				alert.SetCancelable(false);
				alert.SetTitle(App.LocalizedString("Error"));
				alert.SetMessage(App.LocalizedString("NoProductsFoundOnStoreMessage"));
				alert.SetNeutralButton(App.LocalizedString("Ok"), this);
				alert.Show();

				ProductPurchaseFailed (product.ProductId);
			}
		}

		/// <summary>
		/// This is the only button on the error dialogs, so any dismissal closes the activity.
		/// </summary>
		public void OnClick(global::Android.Content.IDialogInterface dialog, int which)
		{
			Disconnect ();
		}

		/// <summary>
		/// Because the list is static, products fetched by one activity instance are reused by
		/// later ones.
		/// </summary>
		static IList<Product> Products = new List<Product>();

		/// <summary>
		/// The product id is stored as both the key and the value.
		/// </summary>
		public void RememberPurchasedProduct(string productIdentifier)
		{
			PelmeZo.Helpers.Settings.AppSettings.AddOrUpdateValue(productIdentifier, productIdentifier);
		}

		private void StoreConnected()
		{
			if (OnStoreConnected != null)
				OnStoreConnected (this, new StoreConnectedEventArgs(true));
		}

		/// <summary>
		/// Every owned in-app product id is recorded locally. Restore succeeds if at least one
		/// purchase exists, and an empty list sends OnRestoreFailed.
		/// </summary>
		public void RestorePurchases()
		{
			var allPurchases = _serviceConnection.BillingHandler.GetPurchases(ItemType.InApp);

			foreach (var purchase in allPurchases)
			{
				RememberPurchasedProduct(purchase.ProductId);
			}

			if (allPurchases.Count > 0) {
				Xamarin.Forms.MessagingCenter.Send(this, "OnRestoreSucceed");
			} else {
				Xamarin.Forms.MessagingCenter.Send(this, "OnRestoreFailed");
			}
			Disconnect ();
		}


		public IStoreDataSource DataSource { get; set; }

		/// <summary>
		/// Passes an outside activity result straight to the billing handler. It needs Connect to
		/// have run, because _serviceConnection is assigned there.
		/// </summary>
		public void AndroidActivityHandlePurchaseResult(int requestCode, Result resultCode, Intent data)
		{
			_serviceConnection.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
		}

	}

}
