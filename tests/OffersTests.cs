/*
 * Exercises sale promotions, the more-games panel, the device-model reward notice, Facebook
 * payments and purchase-history totals, driving the engine host frame by frame. Setup resets the
 * host, points the reachability probe at a one-shot loopback HTTP listener and instantiates the
 * GUI root. StartSale copies the shipped resources into a new temp directory, writes or deletes
 * SalePromoItems.xml there and starts a SalePromoManager. X, T, Item and Sale build that promo
 * XML, with times relative to now. Dispose puts back dataPath and clears the reachability variable
 * after each test, because both are process-wide and would leak into the next test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Facebook.Unity;
using SelneRa;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static SalePromoManager;
using static SelneRa.CGPurchaseManager;
using static UnityEngine.EngineHost;
using Object = UnityEngine.Object;
using Xperia = UserNotifySonyExperiaReward;

public class OffersTests : IDisposable
{
	/// <summary>
	/// Shipped resources folder next to the test binaries; any test that moves Application.dataPath
	/// elsewhere is restored to this by Dispose.
	/// </summary>
	static string Shipped = AppContext.BaseDirectory + "Resources";
	public void Dispose() { Application.dataPath = Shipped; Environment.SetEnvironmentVariable("REACHABILITY_URL", null); }
	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
	/// <summary>
	/// Fails the test if any logged line starts with "Exception", so errors that are logged rather
	/// than thrown are still caught.
	/// </summary>
	static void NoExceptions() => Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));

	// Online (a local listener answers), GUI root.
	static GuiManager Setup()
	{
		Reset();
		GamePrefabs.Register();
		Application.dataPath = Shipped;
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		// The listener serves exactly one request: it reads up to 4096 bytes, answers 200 with no
		// body and stops, so only the first reachability probe can succeed.
		l.AcceptSocketAsync().ContinueWith(t => { using var s = t.Result; s.Receive(new byte[4096]); s.Send("HTTP/1.1 200 OK\r\n\r\n"u8); l.Stop(); });
		// Port 0 in the listener lets the OS pick a free port, and the URL is built from the port
		// actually bound.
		Environment.SetEnvironmentVariable("REACHABILITY_URL", "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/");
		new GameObject("Net").AddComponent<ConnectivityMonitor>();
		Frame();
		return ((GameObject)Object.Instantiate(Resources.Load("GUI Root"))).GetComponent<GuiManager>();
	}

	/// <summary>
	/// Wraps the value's ToString in a tag without escaping, e.g. X("Discount", 50) gives
	/// "&lt;Discount&gt;50&lt;/Discount&gt;".
	/// </summary>
	static string X(string tag, object v) => "<" + tag + ">" + v + "</" + tag + ">";
	/// <summary>
	/// UTC now shifted by min minutes in 12-hour month-first form; T(-60) is an hour ago, and the
	/// invariant culture keeps the AM/PM text the same on every machine.
	/// </summary>
	static string T(double min) => DateTime.UtcNow.AddMinutes(min).ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);
	/// <summary>
	/// Defaults make an item for All users that runs from an hour ago to an hour ahead and sells
	/// the sale pack; more is appended inside the item for extra fields.
	/// </summary>
	static string Item(string id, string user = "All", string prod = "com.studio.example.salepack", string start = null, string end = null, string more = "")
		=> X("SalePromoItem", X("SaleId", id) + X("TargetUserType", user) + X("StartTime", start ?? T(-60)) + X("EndTime", end ?? T(60)) + X("ProductIdInStore", prod) + more);
	static string Sale(params string[] items) => X("SalePromoData", string.Concat(items));

	static string StartSale(string xml)
	{
		// A fresh temp directory per call keeps each test's XML apart, and Application.dataPath
		// now points at it.
		string dir = Application.dataPath = Directory.CreateTempSubdirectory().FullName, path = dir + "/SalePromoItems.xml";
		// Only top-level files are copied; Replace maps each shipped path onto the temp directory.
		foreach (string f in Directory.GetFiles(Shipped)) File.Copy(f, f.Replace(Shipped, dir));
		// Null removes the XML so the manager starts with no sale file; the second test writes its
		// own file afterwards.
		if (xml == null) File.Delete(path); else File.WriteAllText(path, xml);
		AppStore.Clear();
		new GameObject("Sale").AddComponent<SalePromoManager>();
		Frame();
		return path;
	}

	/// <summary>
	/// Attaches one notify of type T to a new UserNotifyManager, then runs 1.5 s so it has time to
	/// show its panel.
	/// </summary>
	static T Notify<T>() where T : UserNotify
	{
		var go = new GameObject("Notify");
		T n = go.AddComponent<T>();
		go.AddComponent<UserNotifyManager>()._Notifies = new UserNotify[] { n };
		Run(1.5f);
		return n;
	}

	/// <summary>
	/// Losing and regaining focus counts as one focus session; the 1.5 s run lets a panel open or
	/// close.
	/// </summary>
	static void Focus() { Broadcast("OnApplicationFocus", false); Broadcast("OnApplicationFocus", true); Run(1.5f); }

	[Fact]
	public void SaleShowsOnLaunchAndFocusBuyGrants()
	{
		var gui = Setup();
		PlayerPrefs.SetInt("LaunchCount", 2);
		new GameObject("Energy").AddComponent<EnergyManager>();
		// Ten is not shown, but the prices here feed the assertions below: 9.99 at a 50 discount
		// shows "$4.99", and the English title is chosen over the French one.
		string more = X("LaunchSessionsToShowSalePromo", 3) + X("FocusSessionsToShowSalePromo", 2) + X("PriceInDollars", 9.99) + X("Discount", 50) + X("ProductIdInStoreOriginal", "x")
			+ X("IconPath", "ShareImage.bytes") + X("Titles", X("Language", "French") + X("ID", "Soldes")) + X("Titles", X("Language", "English") + X("ID", "Sale!"));
		// The Energy count of 2 is shown as "2hr" and later grants 120 minutes of unlimited
		// energy.
		foreach (var r in new[] { ("Coins", 500), ("Cash", 20), ("Energy", 2) })
			more += X("PromoRewards", X("Type", r.Item1) + X("Count", r.Item2));
		StartSale(Sale(Item("S1", more: more)));
		Notify<UserNotifySalePromo>();
		var p = Find<SalePromoPanel>();
		Assert.Equal(new[] { "Sale!", "$9.99", "$4.99", "50%", "ShareImage" }, new[] { p._Title.text, p._OriginalValue.text, p._DiscountedPrice.text, p._Discount.text, p._PromoItemPic.mainTexture.name });
		Assert.Equal(new[] { "500", "20", "2hr" }, p._Table.GetComponentsInChildren<SalePromoItem>().Select(r => r._Count.text));
		// The item ends an hour after the test starts, so the countdown reads 00:5x minutes.
		Assert.StartsWith("Offer ends in 00:5", p._Timer.text);
		// No paid purchase is queued yet, so buying ends in the purchase_failed popup.
		Click("Button - Buy");
		Assert.Equal(Localization.Get("purchase_failed"), gui.popupPanel._Message.text);
		Click("Button - Close");
		Run(1.5f);
		// With two focus sessions per showing, the first Focus leaves the panel closed and the
		// second reopens it for the Buy below.
		Focus();
		Assert.Null(Find<SalePromoPanel>());
		Focus();
		AppStore.SetNextPurchasePaid(true);
		Click("Button - Buy");
		Run(1.5f);
		Assert.Equal((500, 20), (PlayerIOManager.UserData.pCrowns, PlayerIOManager.UserData.pHardCurrency));
		Assert.Equal(120, Math.Round((EnergyManager.GetInstance().pUnlimitedEnergyEndTime - DateTime.UtcNow).TotalMinutes));
		Assert.Equal("com.studio.example.salepack", CGAnalyticsManager.pIAPRecords.Last().ProductId);
		// A grant records the per-sale purchased key and the in-app purchase flag, closes the
		// panel and clears the exclusive UI.
		Assert.True(AccountManager.HasKey("SalePromoPurchased-S1") && AccountManager.GetInt(UiPurchase.InAppPurchasedKey, 0) == 1
			&& Find<SalePromoPanel>() == null && !SalePromoPanel.pIsShowing && CGUI.pCurrentExclusiveUI == null);
		SendPurchaseFailedEvent(0);
		Assert.Equal(Localization.Get("purchase_success"), gui.popupPanel._Message.text);
		// Opening the panel again after a purchase must not bring up the stall panel.
		SalePromoPanel.ShowSalePromoPanel();
		Frame();
		Assert.False(gui._StallPanel.isShown);
		Click("Button - Close");
		Run(1.5f);
		Assert.Null(Find<SalePromoPanel>());
		NoExceptions();
	}

	[Fact]
	public void SalePicksFittingOfferCountsDownReloads()
	{
		// Items: A is already bought, B sells a different product, C is for paying users, D has
		// not started, E has ended, F is for free users and ends in 2 minutes, G ends in 30
		// minutes; with this setup F is the one picked.
		Reset();
		bool? sale = null;
		// Records the last sale state; null means no event was raised since the last reset.
		OnSaleEvent = b => sale = b;
		AccountManager.AddData("SalePromoPurchased-A", 1);
		// Starting with no file shows that the manager picks up an XML written after it is
		// running, within the 1.1 s run.
		string path = StartSale(null);
		File.WriteAllText(path, Sale(Item("A"), Item("B", prod: "x"), Item("C", "PaidUser"), Item("D", start: T(10)), Item("E", end: T(-10)), Item("F", "FreeUser", end: T(2)), Item("G", end: T(30))));
		Run(1.1f);
		// F ends in 2 minutes, so the remaining time is at most 120 seconds.
		Assert.True(sale == true && pSalePromoItem._SaleId == "F" && pInstance.pTimeRemaining is > 0 and <= 120);
		Run(121, 1f);
		Assert.False(sale);
		AccountManager.AddData(UiPurchase.InAppPurchasedKey, 1);
		// Becoming a paying user makes C eligible; it ends an hour out, so more than 1800 seconds
		// remain.
		Assert.True(IsSalePromoAvailable() && pSalePromoItem._SaleId == "C" && pInstance.pTimeRemaining > 1800);
		SalePromoPurchased("C");
		// Buying C moves the sale to G, which ends within 30 minutes.
		Assert.True(sale == true && pSalePromoItem._SaleId == "G" && pInstance.pTimeRemaining <= 1800);
		// A is bought and G now sells another product, so nothing fits and the sale ends.
		File.WriteAllText(path, Sale(Item("A"), Item("G", prod: "x")));
		Run(1.1f);
		Assert.True(sale == false && pSalePromoItem == null);
		sale = null;
		// "2020-01-01" does not match the expected time format, so loading fails with a log line
		// and no sale event is raised.
		File.WriteAllText(path, Sale(Item("S", start: "2020-01-01")));
		Run(1.1f);
		Assert.True(sale == null && Log.Any(l => l.Contains("Failed to deserialize")));
		NoExceptions();
	}

	static MoreGamesManager MoreGames()
	{
		// The object stays inactive while the button is assigned, so the manager's activation code
		// already sees it.
		var go = new GameObject("MoreGames");
		go.SetActive(false);
		var m = go.AddComponent<MoreGamesManager>();
		(m._MoreGamesButton = new GameObject("Button - More Games")).AddComponent<UITexture>();
		go.SetActive(true);
		return m;
	}

	[Fact]
	public void MoreGamesPanelInstallBackHiddenRefused()
	{
		var gui = Setup();
		// With no packages installed, the promoted game is offered.
		InstalledApps.Packages.Clear();
		var m = MoreGames();
		var b = m._MoreGamesButton;
		Assert.True(b.activeSelf && b.GetComponent<UITexture>().mainTexture != null);
		Click(b.name);
		Frame();
		var p = Find<MoreGamesPanel>();
		Assert.Equal(new[] { "Another Game", "More Games", "Another game from the studio.", "ShareImage" }, new[] { p._NameLabel.text, p._TitleLabel.text, p._Description.text, p._Texture.mainTexture.name });
		Click("Button - Install");
		Run(1.5f);
		// Install closes the panel and opens the store page of the promoted package.
		Assert.True(p == null && Application.OpenedURLs.Single() == "market://details?id=com.studio.example.another");
		Click(b.name);
		Frame();
		Click("Button - Back");
		Run(1.5f);
		Assert.Null(Find<MoreGamesPanel>());
		// Once the promoted game is installed, a focus event hides the button, and a new manager
		// hides its own button from the start.
		InstalledApps.Packages.Add("com.studio.example.another");
		Broadcast("OnApplicationFocus", true);
		Assert.False(b.activeSelf || MoreGames()._MoreGamesButton.activeSelf);
		// While another UI holds exclusive focus, the panel request is ignored.
		CGUI.SetExclusive(gui._TransitionPanel);
		m.ShowMoreGamesPanel();
		Assert.Null(Find<MoreGamesPanel>());
		// SetInternetState(true) marks the connection as down, as the connectivity test shows, so
		// the request brings up the no-internet popup instead.
		ConnectivityMonitor.SetInternetState(true);
		m.ShowMoreGamesPanel();
		Assert.True(gui._NoInternetPopup.isShown);
		NoExceptions();
	}

	[Fact]
	public void XperiaRewardOnListedModelUntilClaimed()
	{
		Setup();
		// A fresh notify that finishes at once without a panel means no reward is offered on this
		// device.
		Func<bool> none = () => Notify<Xperia>().IsDone() && Find<SonyExperiaPanel>() == null;
		Assert.True(none());
		SystemInfo.deviceModel = "Sony Xperia Z5";
		var n = Notify<Xperia>();
		var p = Find<SonyExperiaPanel>();
		Assert.True(p._Silhouette.mainTexture != null && !n.IsDone());
		// A notify shown while the connection is forced down finishes without waiting for the
		// player.
		var offline = new GameObject("Xperia").AddComponent<Xperia>();
		ConnectivityMonitor.SetInternetState(true);
		offline.Show();
		ConnectivityMonitor.SetInternetState(false);
		Assert.True(offline.IsDone());
		Click("Button - Claim");
		Run(1.5f);
		// Claiming stores the awarded key, which keeps the reward from being offered again.
		Assert.True(PlayerPrefs.HasKey(Xperia.AwardedKey) && n.IsDone() && p == null);
		Assert.True(none());
	}

	[Fact]
	public void FacebookPayCancelFailOrPurchase()
	{
		Reset();
		string s = "";
		OnItemPurchaseStarted += p => s += "S";
		OnItemPurchaseCancel += p => s += "C ";
		OnUnexpectedError += c => s += "F" + c + " ";
		OnItemPurchased += (p, id) => s += "P:" + id;
		// The three results trace as: null gives start then cancel ("SC "), a declined result with
		// code 7 gives "SF7 ", and a payment id gives "SP:coins".
		foreach (var r in new[] { null, new FBResult(null, "declined", false, 7), new FBResult("{\"payment_id\":\"42\"}") })
		{
			FB.NextPayResult = r;
			FBPayments.BuyCoins("coins");
		}
		Assert.Equal("SC SF7 SP:coins", s);
	}

	[Fact]
	public void PurchaseHistoryTotals()
	{
		Reset();
		var h = new CGPurchaseHistory();
		var ph = h._PurchaseHistory;
		foreach (double price in new[] { 1.0, 2.0, 4.0 })
			h.AddPurchaseToHistory(new CGMarkeItem { _Price = price });
		// Prices 1, 2 and 4 total 7; the 40-day-old purchase drops out of the 30-day total (6),
		// and the 10-day-old one also drops out of the 7-day total (4).
		ph[0]._TimeOfPurchase = ph[0]._TimeOfPurchase.AddDays(-40);
		ph[1]._TimeOfPurchase = ph[1]._TimeOfPurchase.AddDays(-10);
		Assert.Equal((7f, 6f, 4f), (h._TotalDollarsSpent, h._TotalDollarsSpentInLast30Days, h._TotalDollarsSpentInLast7Days));
		// Paying-user status follows the in-app purchase flag, not the recorded history.
		Assert.False(h.pIsPayingUser);
		AccountManager.AddData(UiPurchase.InAppPurchasedKey, 1);
		Assert.True(h.pIsPayingUser);
	}
}
