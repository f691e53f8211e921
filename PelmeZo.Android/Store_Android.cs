/*
 * Implements IStore on Android by starting PurchaseActivity with intent extras and turning the
 * MessagingCenter messages it sends back into IStore events. Results arrive only through the
 * subscriptions made in the constructor, so an instance must exist before PurchaseActivity sends
 * its messages. Purchase state is read separately from AppSettings.
 */
using System;
using System.Collections.Generic;
using PelmeZo.Helpers;
using Xamarin.Forms;
using Android.Content;
using static PelmeZo.Helpers.Settings;

[assembly: Dependency (typeof (PelmeZo.Android.Store_Android))]

namespace PelmeZo.Android
{
	public class Store_Android : IStore
	{
		public Store_Android()
		{
			// Subscriptions are keyed to this instance, so each Store_Android created subscribes
			// again and relays the same message.
			Xamarin.Forms.MessagingCenter.Subscribe<PurchaseActivity,Xamarin.InAppBilling.Product>
			 (this,"OnProductFetched", (sender,product)=>{
				ProductFetched(product);
			} );

			Xamarin.Forms.MessagingCenter.Subscribe<PurchaseActivity,String>
			 (this,"OnProductPurchaseSucceed", (sender,productId)=>{
				ProductPurchaseSucceed(productId);
			} );

			Xamarin.Forms.MessagingCenter.Subscribe<PurchaseActivity,String>
			 (this,"OnProductPurchaseFailed", (sender,productId)=>{
				ProductPurchaseFailed(productId);
			} );

			// A fetch failure is received here but raises no event, so OnProductFetched
			// subscribers hear nothing in that case.
			Xamarin.Forms.MessagingCenter.Subscribe<PurchaseActivity>
			 (this,"OnProductFetchedFailed", (sender)=>{
			} );

			Xamarin.Forms.MessagingCenter.Subscribe<PurchaseActivity>
			 (this,"OnRestoreFailed", (sender)=>{
				ProductRestoreFailed();
			} );

			Xamarin.Forms.MessagingCenter.Subscribe<PurchaseActivity>
			 (this,"OnRestoreSucceed", (sender)=>{
				ProductRestoreSucceed();
			} );

		}

		#region IStoreEventHandlers

		public event ProductsEventHandler OnProductFetched;
		public event ProductPurchasedEventHandler OnProductPurchasedSucceed;
		public event ProductPurchasedEventHandler OnProductPurchasedFailed;
		public event PurchasesRestoredEventHandler OnPurchasesRestoredSucceed;
		public event PurchasesRestoredEventHandler OnPurchasesRestoredFailed;

		#endregion

		#region ProductMethods


		public void FetchProduct(String productIdentifier)
		{
			var intent = new Intent(Forms.Context, typeof(PurchaseActivity));
			// The identifier is lowercased here and in IsProductPurchased, so "Pro_Pack" and
			// "pro_pack" name the same product; a null identifier throws before the activity
			// starts.
			intent.PutExtra("PRODUCT_IDENTIFIER", productIdentifier.ToLower());
			intent.PutExtra("PRODUCT_ACTION_IS_FOR_PURCHASE", false);
			Forms.Context.StartActivity(intent);
		}

		public void PurchaseProduct(String productIdentifier)
		{
			var intent = new Intent(Forms.Context, typeof(PurchaseActivity));
			intent.PutExtra("PRODUCT_IDENTIFIER", productIdentifier.ToLower());
			intent.PutExtra("PRODUCT_ACTION_IS_FOR_PURCHASE", true);
			Forms.Context.StartActivity(intent);
		}

		public void RestorePurchases()
		{
			var intent = new Intent(Forms.Context, typeof(PurchaseActivity));
			// Restore sends no product identifier, only this flag.
			intent.PutExtra("PRODUCT_ACTION_IS_FOR_RESTORE", true);
			Forms.Context.StartActivity(intent);
		}

		static Action<PurchaseActivity> purchaseActivityAction;

		#endregion


		private void ProductFetched(Xamarin.InAppBilling.Product product)
		{
			// An event raised with no handlers attached is dropped, not queued for later
			// subscribers.
			if(OnProductFetched!=null)
			{
				OnProductFetched(this,new ProductEventArgs(product.Title,product.ProductId,product.Price));
			}
		}

		private void ProductPurchaseFailed(String productId)
		{
			if(OnProductPurchasedFailed!=null)
			{
				// The second argument is always null here and in ProductPurchaseSucceed.
				OnProductPurchasedFailed(this, new ProductPurchasedEventArgs(productId, null));
			}
		}

		private void ProductPurchaseSucceed(String productId)
		{
			if(OnProductPurchasedSucceed!=null)
			{
				OnProductPurchasedSucceed(this,new ProductPurchasedEventArgs(productId, null));
			}
		}

		private void ProductRestoreSucceed()
		{
			if(OnPurchasesRestoredSucceed!=null)
			{
				OnPurchasesRestoredSucceed(this,new PurchasesRestoredEventsArgs());
			}
		}

		private void ProductRestoreFailed()
		{
			if(OnPurchasesRestoredFailed!=null)
			{
				OnPurchasesRestoredFailed(this,new PurchasesRestoredEventsArgs());
			}
		}

		public bool IsProductPurchased(string productIdentifier)
		{

			// Any non-empty stored string counts as purchased; for example, a missing key gives
			// null and an empty value gives "", and both return false.
			var isPurchased = AppSettings.GetValueOrDefault<string>(productIdentifier.ToLower(), null);

			if(isPurchased != null && isPurchased != "")
			{
				return true;
			} 
			else
			{
				return false;
			}


		}

		public IStoreDataSource DataSource{ get; set; }

	}
}
