using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAP : MonoBehaviour, IStoreListener {
	public static string kDoar1 = "colaborar1";
	public static string kDoar2 = "colaborar2";
	public static string kDoar3 = "colaborar3";
	public static string kDoar4 = "colaborar4";
	public static string kDoar5 = "colaborar5";
	public static string kDoarTeste = "teste";
	public static string kDoarEarlyAccessAndroid = "earlyaccess";
	public static string kDoarAnual2019 = "yearlypass2019";
	public static string kDoarAnual2020 = "yearlypass2020";

	private static IAP instanciaIAP;

	// The Unity Purchasing system.
	public static IStoreController m_StoreController;
	// The store-specific Purchasing subsystems.
	private static IExtensionProvider m_StoreExtensionProvider;

	void Awake() {
		if (instanciaIAP == null) {
			instanciaIAP = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
			return;
		}

		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null) {
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
	}

	//We pass in all the products that are configured for purchase
	//We pass in instances that implement the two interfaces, IStoreListener and IExtensionProvider
	//which allow Unity IAP to talk back to this script.
	public void InitializePurchasing()
	{
		// If we have already connected to Purchasing ...
		if (IsInitialized()){
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Add a product to sell / restore by way of its identifier.
		builder.AddProduct (kDoar1, ProductType.NonConsumable);
		builder.AddProduct (kDoar2, ProductType.NonConsumable);
		builder.AddProduct (kDoar3, ProductType.NonConsumable);
		builder.AddProduct (kDoar4, ProductType.NonConsumable);
		builder.AddProduct (kDoar5, ProductType.NonConsumable);
		builder.AddProduct (kDoarTeste, ProductType.NonConsumable);

		// Continue adding the non-consumable product.
		builder.AddProduct (kDoarEarlyAccessAndroid, ProductType.NonConsumable);
		builder.AddProduct (kDoarAnual2019, ProductType.NonConsumable);
		builder.AddProduct (kDoarAnual2020, ProductType.NonConsumable);

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	public static bool IsInitialized(){
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public bool ChecaPruduto(string id) {
		if (IsInitialized ()) {
			return m_StoreController.products.WithID (id).hasReceipt;
		}
		return false;
	}

	public bool ChecaColaborador() {
		try {
			if (IsInitialized ()) {
				return m_StoreController.products.WithID (kDoarAnual2020).hasReceipt || m_StoreController.products.WithID (kDoarAnual2019).hasReceipt || m_StoreController.products.WithID (kDoarEarlyAccessAndroid).hasReceipt || m_StoreController.products.WithID (kDoarTeste).hasReceipt || m_StoreController.products.WithID (kDoar1).hasReceipt || m_StoreController.products.WithID (kDoar2).hasReceipt || m_StoreController.products.WithID (kDoar3).hasReceipt || m_StoreController.products.WithID (kDoar4).hasReceipt || m_StoreController.products.WithID (kDoar5).hasReceipt;
			}
		} catch {
		}
		return false;
	}

	public bool ChecaColaboradorPremium() {
		try {
			if (IsInitialized ()) {
				return m_StoreController.products.WithID (kDoar1).hasReceipt || m_StoreController.products.WithID (kDoar2).hasReceipt || m_StoreController.products.WithID (kDoar3).hasReceipt || m_StoreController.products.WithID (kDoar4).hasReceipt || m_StoreController.products.WithID (kDoar5).hasReceipt;
			}
		} catch {
		}
		return false;
	}

	public bool ChecaColaboradorEarlyAccess() {
		try {
			if (IsInitialized ()) {
				return m_StoreController.products.WithID (kDoarEarlyAccessAndroid).hasReceipt;
			}
		} catch {
		}
		return false;
	}

	public bool ChecaColaboradorAnual2019() {
		try {
			if (IsInitialized ()) {
				return m_StoreController.products.WithID (kDoarAnual2019).hasReceipt;
			}
		} catch {
		}
		return false;
	}

	public bool ChecaColaboradorAnual2020() {
		try {
			if (IsInitialized ()) {
				return m_StoreController.products.WithID (kDoarAnual2020).hasReceipt;
			}
		} catch {
		}
		return false;
	}

	public bool ChecaColaborador2() {
		bool eh = false;
		try {
			return eh;
		} catch {
			eh = false;
			return false;
		}
	}

	public static void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				if (Zebug.Zebugar) {
					Zebug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));
				}
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				// ... report the product look-up failure situation 
				if (Zebug.Zebugar) {
					Zebug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}
			}
		}
		// Otherwise ...
		else {
			if (Zebug.Zebugar) {
				Zebug.Log ("BuyProductID FAIL. Not initialized.");
			}
		}
	}

	// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
	// Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
	public void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			if (Zebug.Zebugar) {
				Zebug.Log ("RestorePurchases FAIL. Not initialized.");
			}
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			if (Zebug.Zebugar) {
				Zebug.Log ("RestorePurchases started ...");
			}

			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				if (Zebug.Zebugar) {
					Zebug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				}
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			if (Zebug.Zebugar) {
				Zebug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			}
		}
	}


	// --- IStoreListener

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		if (Zebug.Zebugar) {
			Zebug.Log ("OnInitialized: PASS");
		}

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;

		RestauraItensComprados ();
	}

	public void MostraMsgTeste(int id) {
		try {
			if (CYVEVIACanvasStart.instance != null) {
				CYVEVIACanvasStart.instance.MostraMsgPraPedirASenha (id);
			}
		} catch {
		}
	}

	public void RestauraItensComprados() {
			if (ChecaColaborador ()) {
				SalvaDoador ();
			}
			if (ChecaColaboradorEarlyAccess ()) {
				SalvaDoadorEarlyAccessAndroid ();
				MostraMsgTeste (2);
			}
			if (ChecaColaboradorAnual2019 ()) {
				SalvaDoadorAnual2019 ();
			}
			if (ChecaColaboradorAnual2020 ()) {
				SalvaDoadorAnual2020 ();
			}
			if (ChecaColaboradorPremium ()) {
				SalvaDoadorPremium ();
				MostraMsgTeste (3);
			}

		try {
			if (CYVEVIACanvasStart.instance != null) {
				CYVEVIACanvasStart.instance.AtualizaTextoColaboradorEntrada ();
			}
		} catch {
		}
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		if (Zebug.Zebugar) {
			Zebug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
		}
	}

	void SalvaDoador() {
		ProtonConstantes.SalvaUsuarioSemAds (true);
	}

	void SalvaDoadorEarlyAccessAndroid() {
		ProtonConstantes.SalvaUsuarioEarlyAccessAndroid (true);
	}

	void SalvaDoadorAnual2019() {
		ProtonConstantes.SalvaUsuarioAnual2019 (true);
	}

	void SalvaDoadorAnual2020() {
		ProtonConstantes.SalvaUsuarioAnual2020 (true);
	}

	void SalvaDoadorPremium() {
		ProtonConstantes.SalvaUsuarioCompleto (true);
	}

	void MsgObrigado(string txt) {
		try {
			GameObject loja = GameObject.Find ("/IAPcenaComprar");
			if (loja) {
				loja.GetComponent<IAPComprar> ().MsgObrigadoIAPComprou (txt);
			}
		} catch {
		}
	}

	void MsgErro(string txt) {
		try {
			GameObject loja = GameObject.Find ("/IAPcenaComprar");
			if (loja) {
				loja.GetComponent<IAPComprar> ().MsgObrigadoIAPErro (txt);
			}
		} catch {
		}
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
		if (String.Equals (args.purchasedProduct.definition.id, kDoar1, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorPremium ();
			MsgObrigado ("1");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou 1");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoar2, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorPremium ();
			MsgObrigado ("2");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou 2");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoar3, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorPremium ();
			MsgObrigado ("3");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou 3");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoar4, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorPremium ();
			MsgObrigado ("4");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou 4");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoar5, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorPremium ();
			MsgObrigado ("5");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou 5");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoarTeste, StringComparison.Ordinal)) {
			SalvaDoador ();
			MsgObrigado ("T");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou teste");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoarEarlyAccessAndroid, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorEarlyAccessAndroid ();
			MsgObrigado ("EA");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou early access Android");
			}
		} else if (String.Equals (args.purchasedProduct.definition.id, kDoarAnual2020, StringComparison.Ordinal)) {
			SalvaDoador ();
			SalvaDoadorAnual2020 ();
			MsgObrigado ("A20");
			if (Zebug.Zebugar) {
				Zebug.LogWarning ("Doou yearly 2020 Android");
			}
		} else {
			MsgErro ("Unrecognized product: " + args.purchasedProduct.definition.id);
			if (Zebug.Zebugar) {
				Zebug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
			}
		}
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		MsgErro ("FAIL. Product: " + product.definition.storeSpecificId);
		if (Zebug.Zebugar) {
			Zebug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		}
	}	 
}
