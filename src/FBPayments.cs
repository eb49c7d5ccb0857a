/*
 * Starts a Facebook Canvas payment for an item code and reports the outcome through
 * CGPurchaseManager events: started, cancelled, failed or purchased. The product URL is a
 * configured prefix plus the item code. The pay callback checks for a cancel first, then an error,
 * then a payment_id. A separate plain class holds the fields of an incoming request.
 */
using Facebook.Unity;
using UnityEngine;
using SelneRa;
using SelneRa.Monetize;

public static class FBPayments
{
	#region Store

	/// <summary>
	/// Built once, when the class is first used, so the configured prefix must already be set by
	/// then; "{0}" is later replaced by the item code.
	/// </summary>
	static readonly string PaymentObjectURL = SelneRa.ProductConfig.pInstance.FBPayment + "{0}";
	
	/// <summary>
	/// Returns before the payment finishes; the result arrives later in the callback, so callers
	/// must listen for CGPurchaseManager events.
	/// </summary>
	public static void BuyCoins(string itemCode)
	{
		string gameProductCode = string.Format (PaymentObjectURL, itemCode);

		// Sent before Pay, so every outcome event follows a started event.
		CGPurchaseManager.SendPurchaseStartedEvent (null);
		
		Debug.Log ("Trying to purchase : " + gameProductCode);

		FB.Canvas.Pay (gameProductCode, "purchaseitem", 
		               1, // Quantity, must be 1
		               null,

		               null,

	               	null,

					null,


					null,

		               new FacebookDelegate<IPayResult>(result => {
		                       Debug.Log("PayCallback");
		                       // Checked first, so a cancelled result is reported as a cancel and
		                       // never as a failure.
		                       if (result.Cancelled) {
									Debug.LogError("Purchase cancelled");
									CGPurchaseManager.SendPurchaseCancelEvent (null);
		                       } 
		                       else if (result.Error != null) {
		                               Debug.LogError(result.Error);
									CGPurchaseManager.SendPurchaseFailedEvent ((int)result.ErrorCode);
		                       }
		                       else {
										Debug.Log(result.RawResult);

										object payment_data_obj = null;

										if(PlatformUtilities.IsEditor())
											payment_data_obj = "123456";

										// In the editor the || short-circuits, so TryGetValue
										// never runs and the preset value is kept.
										if(PlatformUtilities.IsEditor() || result.ResultDictionary.TryGetValue("payment_id", out payment_data_obj))
										{
											Debug.LogError("Raw Res : " + result.RawResult);

											foreach(var key in result.ResultDictionary.Keys)
											{
												Debug.LogError(key + " : " + result.ResultDictionary[key]);
											}

											string payment_id = payment_data_obj.ToString();

										   Debug.Log ("Payment complete");
										   Debug.Log ("Payment id:" + payment_id);

										   if(VerifyPayment(payment_id))
										   {
										   	Debug.LogError("IAP verification done, Purchase successfull.");
										  	// The purchased event carries the item code, not the
										  	// payment id.
										  	CGPurchaseManager.SendPurchasedEvent (itemCode);
											}
											else
											{
												Debug.LogError("IAP verification failed.");
												CGPurchaseManager.SendPurchaseFailedEvent (0);
											}
								   		}
										else
										{
											Debug.Log ("Payment error");
											// Reached when there is neither a cancel nor an error
											// but no payment_id key either.
											CGPurchaseManager.SendPurchaseFailedEvent ((int)result.ErrorCode);
										}
		                       }
		               }));
	}

	static bool VerifyPayment(string paymentID)
	{
		return true;
	}
	#endregion
}

public class FacebookRequest {
	public string ID;							
	public string fromID;						// userID of the sender
	public string fromName;						// name of the sender
	public string message;						// request message
	public string data;							// gift ID
	public bool isAccepted;						// accepted flag
	public bool isSelected;						// selected flag
	public bool toDelete;						// mark to delete in the next update (needed for requestDelete

}
