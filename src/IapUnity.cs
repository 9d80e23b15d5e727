/*
 * Connects the buy buttons to Unity IAP. Start registers twelve consumable products, coin1–4,
 * diamond1–4 and offer1–4, and initializes the store, which hands back the controller through
 * OnInitialized. A buy made with no controller, or a failed purchase, is reported to Manager as a
 * cancel of the product's kind. A completed purchase passes the product's number to Manager's
 * success method for that kind.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IapUnity : MonoBehaviour, IStoreListener {
	public static IapUnity Instance;
	IStoreController controller;

	void Awake(){
		Instance = this;
	}

	void Start(){
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		for (int i = 1; i <= 4; i++) {
			builder.AddProduct ("coin" + i, ProductType.Consumable);
			builder.AddProduct ("diamond" + i, ProductType.Consumable);
			builder.AddProduct ("offer" + i, ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}

	public void OnClick_BuyCoin(int index){
		Buy ("coin" + index);
	}
	public void OnClick_BuyDiamond(int index){
		Buy ("diamond" + index);
	}
	public void OnClick_BuyOffer(int index){
		Buy ("offer" + index);
	}

	void Buy(string id){
		if (controller == null) {
			// With no store yet, because initialization has not finished or has failed, the buy is
			// cancelled at once rather than kept for later.
			Cancel (id);
		} else {
			controller.InitiatePurchase (id);
		}
	}

	void Cancel(string id){
		if (id.StartsWith ("coin")) {
			Manager.Instance.TestBuyCoinCancel ();
		} else if (id.StartsWith ("diamond")) {
			Manager.Instance.TestBuyDiamondCancel ();
		} else if (id.StartsWith ("offer")) {
			Manager.Instance.TestBuyOfferCancel ();
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		this.controller = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error){
		controller = null;
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e){
		string id = e.purchasedProduct.definition.id;
		if (id.StartsWith ("coin")) {
			// The number after the prefix is the index: "diamond3" takes Substring(7) and gives 3.
			Manager.Instance.TestBuyCoinSuccses (int.Parse (id.Substring (4)));
		} else if (id.StartsWith ("diamond")) {
			Manager.Instance.TestBuyDiamondSuccses (int.Parse (id.Substring (7)));
		} else if (id.StartsWith ("offer")) {
			Manager.Instance.TestBuyOfferSuccses (int.Parse (id.Substring (5)));
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p){
		Cancel (i.definition.id);
	}
}
