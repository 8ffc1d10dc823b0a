// Stand-in for Soomla Store, which no registry serves: the goods of the store assets and the player's
// balances. Billing is not rebuilt: a purchase is asked and answers unpaid, so no balance changes.
using System.Collections.Generic;
using Soomla.Levelup;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class VirtualCurrency {}
	public class VirtualCurrencyPack {}
	public class VirtualCategory {}

	public abstract class PurchaseType {}

	public class MarketItem {
		public string ProductId;
		public double Price;
		// The market's own texts: empty here, where there is no market.
		public string MarketTitle = "", MarketDescription = "", MarketPriceAndCurrency = "";

		public MarketItem (string productId, double price) {
			ProductId = productId;
			Price = price;
		}
	}

	public class PurchaseWithMarket : PurchaseType {
		public MarketItem MarketItem;

		public PurchaseWithMarket (MarketItem marketItem) { MarketItem = marketItem; }
	}

	public class PurchasableVirtualItem {
		public string Name, Description, ItemId;
		public PurchaseType PurchaseType;
	}

	public class VirtualGood : PurchasableVirtualItem {}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) {
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public static class SoomlaStore {
		// The product ids the player asked to buy.
		public static List<string> purchasesAsked = new List<string>();

		public static void Initialize (IStoreAssets assets) { StoreInfo.goods = new List<VirtualGood>(assets.GetGoods()); }

		public static void StartIabServiceInBg () {}

		public static void BuyMarketItem (string productId, string payload) { purchasesAsked.Add(productId); }
	}

	public static class StoreInfo {
		internal static List<VirtualGood> goods = new List<VirtualGood>();

		public static List<VirtualGood> Goods { get { return goods; } }

		public static PurchasableVirtualItem GetPurchasableItemWithProductId (string productId) {
			return goods.Find(g => ((PurchaseWithMarket)g.PurchaseType).MarketItem.ProductId == productId);
		}
	}

	public static class StoreInventory {
		static Dictionary<string, int> balances = new Dictionary<string, int>();

		public static int GetItemBalance (string itemId) {
			int balance;
			balances.TryGetValue(itemId, out balance);
			return balance;
		}

		public static void GiveItem (string itemId, int amount) {
			balances[itemId] = GetItemBalance(itemId) + amount;
			Gate.OpenNew();
		}
	}
}

namespace Grow.Highway {
	// The Grow cloud service is not rebuilt: there is nothing to connect to.
	public static class GrowHighway {
		public static void Initialize () {}
	}
}
