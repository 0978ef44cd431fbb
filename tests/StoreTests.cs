/*
 * Tests the shop's TruckScript, the Purchaser store and ad requests by running scripted scenes,
 * then checking shown objects, PlayerPrefs, the loaded level and logged text. The tests treat a
 * product as paid only while its key is in UnityPurchasing.paid.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the static store controller and
	/// the paid set before every test; otherwise they would carry over from the previous test.
	/// </summary>
	public StoreTests()
	{
		typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityPurchasing.paid.Clear();
	}

	[Fact]
	public void ShopNextAndPreviousWrapAndShowEachGunsLockPriceAndStats()
	{
		// From G0, next shows the locked G1 at 100000 with a range of 2.
		Run(Shop + "\ncall Shop TruckScript nextBtnScript");
		Assert.True(Find("G1").activeSelf && !Find("G0").activeSelf && Find("Lock").activeSelf);
		Assert.Equal("100000", Find("Price").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(2f, Find("Range").GetComponent<UnityEngine.UI.Slider>().value);
		// Two steps back from G1 pass G0 and wrap to G4; one step forward from G4 wraps to G0,
		// which has no lock or price box.
		Run("call Shop TruckScript preBtnScript\ncall Shop TruckScript preBtnScript");
		Assert.True(Find("G4").activeSelf && !Find("G0").activeSelf);
		Run("call Shop TruckScript nextBtnScript");
		Assert.True(Find("G0").activeSelf && !Find("Lock").activeSelf && !Find("PriceBox").activeSelf);
	}

	[Fact]
	public void ShopBuysWithEnoughCashOpensNoCashOtherwiseAndPlaysOnlyOwnedGuns()
	{
		// With 120000 cash, buying G1 opens a confirmation first; ok grants Gun1 and leaves 120000
		// - 100000 = 20000, shown in the Cash text.
		Run("prefs Cash 120000\n" + Shop + "\ncall Shop TruckScript nextBtnScript\ncall Shop TruckScript buygunscript");
		Assert.True(Find("BuyDialog").activeSelf && !Find("Guns").activeSelf);
		Run("call Shop TruckScript okBtnScript");
		Assert.Equal("yes", PlayerPrefs.GetString("Gun1"));
		Assert.Equal(20000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("20000", Find("Cash").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(!Find("Lock").activeSelf && Find("Guns").activeSelf && !Find("BuyDialog").activeSelf);
		// With 20000 left, G2 can't be bought, so NoCash opens and Gun2 stays unset until cancel
		// returns to the guns.
		Run("call Shop TruckScript nextBtnScript\ncall Shop TruckScript buygunscript\ncall Shop TruckScript okBtnScript");
		Assert.True(Find("NoCash").activeSelf && !Find("Guns").activeSelf);
		Assert.Equal("no", PlayerPrefs.GetString("Gun2", "no"));
		Run("call Shop TruckScript cancelBtnScript");
		Assert.True(!Find("NoCash").activeSelf && Find("Guns").activeSelf);
		// Play on the unowned G2 loads nothing; stepping back to the owned G1 loads level 2 and
		// stores 1 as the chosen gun.
		Run("call Shop TruckScript playBtnScript\nframes 1");
		Assert.Null(Engine.Level);
		Run("call Shop TruckScript preBtnScript\ncall Shop TruckScript playBtnScript\nframes 1");
		Assert.Equal("2", Engine.Level);
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
	}

	[Fact]
	public void ShopEscapeClosesADialogFirstThenGoesToTheMenu()
	{
		// With NoCash open, the first Escape only closes it, and the second loads level 0.
		Run(Shop + "\ncall NoCash GameObject SetActive true\ncall Guns GameObject SetActive false\nkey Escape\nframes 1");
		Assert.True(!Find("NoCash").activeSelf && Find("Guns").activeSelf);
		Assert.Null(Engine.Level);
		Run("key Escape\nframes 1");
		Assert.Equal("0", Engine.Level);
	}

	[Fact]
	public void ShopFollowsTheStoredSoundSetting()
	{
		// The Sound pref is read as True or False text and gives full or no listener volume.
		Run("prefs Sound True\n" + Shop);
		Assert.Equal(1f, AudioListener.volume);
		Run("prefs Sound False\nframes 1\n" + Shop);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void StoreSetsUpAndChecksOnlyProductsWithAReceipt()
	{
		// Only gun2 has a receipt; after the store starts up and PlayerPrefs are wiped, the check
		// restores Gun2 and leaves Gun1 and RemoveAd unset.
		UnityPurchasing.paid.Add(Purchaser.gun2Key);
		Assert.Contains("OnInitialized: PASS", Run("obj Store\nadd Store Purchaser\nframes 1\ncall Store Purchaser BuyGun 2"));
		PlayerPrefs.values.Clear();
		Run("call Store Purchaser checkProductPurchase");
		Assert.Equal("yes", PlayerPrefs.GetString("Gun2"));
		Assert.Equal("", PlayerPrefs.GetString("Gun1") + PlayerPrefs.GetString("RemoveAd"));
	}

	[Fact]
	public void UnpaidPurchasesGrantNothingAndPaidOnesGrantTheirProduct()
	{
		// With nothing paid and G1 selected, getCashFromStore asks for com.fo.gun1; both it and ad
		// removal fail as declined and write no prefs.
		string said = Run("obj Store\nadd Store Purchaser\n" + Shop + "\nset Shop TruckScript store @Store\ncall Shop TruckScript nextBtnScript\ncall Shop TruckScript getCashFromStore\ncall Store Purchaser RemoveAdBtnScript");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.fo.gun1', PurchaseFailureReason: PaymentDeclined", said);
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.fo.remove_ad'", said);
		Assert.Equal("", PlayerPrefs.GetString("Gun1") + PlayerPrefs.GetString("RemoveAd"));
		// Once both keys are paid, the same two calls set Gun1 and RemoveAd to yes.
		UnityPurchasing.paid.Add(Purchaser.gun1Key);
		UnityPurchasing.paid.Add(Purchaser.removeAdKey);
		said = Run("call Shop TruckScript getCashFromStore\ncall Store Purchaser RemoveAdBtnScript");
		Assert.Contains("ProcessPurchase: PASS. Product: 'com.fo.gun1'", said);
		Assert.Equal("yesyes", PlayerPrefs.GetString("Gun1") + PlayerPrefs.GetString("RemoveAd"));
	}

	[Fact]
	public void RestoreIsRefusedOnAndroidAndRestoresNothingOnIPhone()
	{
		// The platform starts as Android, where restoring is refused; switched to IPhonePlayer,
		// the restore goes on.
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Run("obj Store\nadd Store Purchaser\nframes 1\ncall Store Purchaser RestorePurchases"));
		Assert.Contains("RestorePurchases continuing: True. If no further messages", Run("set - Application platform IPhonePlayer\ncall Store Purchaser RestorePurchases"));
	}

	[Fact]
	public void AdsAreAskedForOnlyWhileAdsAreNotRemoved()
	{
		const string ads = "obj AdController\nadd AdController AdController\n";
		// In the HUD, pause, resume, death (health 0, then 180 frames) and the menu button
		// together ask for two video ads and an interstitial.
		string said = Run(ads + Hud + "\ncall Gui GUI_Script pauseBtnScript\ncall Gui GUI_Script resumeBtnScript\nset - Global currentHealth 0\nframes 180\ncall Gui GUI_Script menuBtnScript");
		Assert.Equal(2, said.Split("AdController: video ad").Length - 1);
		Assert.Contains("AdController: interstitial ad", said);
		Engine.Reset();
		// In the shop, play and menu together ask for two interstitials.
		said = Run(ads + Shop + "\ncall Shop TruckScript playBtnScript\ncall Shop TruckScript menuBtnScript");
		Assert.Equal(2, said.Split("AdController: interstitial ad").Length - 1);
		Engine.Reset();
		Global.loadDefluatValue();
		// Defaults are reloaded after the reset; with RemoveAd set to yes, neither the HUD nor the
		// shop reaches AdController, and the main menu hides its remove-ad button.
		said = Run("prefs RemoveAd yes\n" + ads + Hud + "\ncall Gui GUI_Script pauseBtnScript\ncall Gui GUI_Script menuBtnScript\n" + Shop + "\ncall Shop TruckScript playBtnScript\nobj RemoveAd\nobj Menu\nadd Menu AudioSource\nadd Menu MainMenuScript\nset Menu MainMenuScript removeAdBtn @RemoveAd\nframes 1");
		Assert.DoesNotContain("AdController", said);
		Assert.False(Find("RemoveAd").activeSelf);
	}
}
