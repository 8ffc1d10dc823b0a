/*
 * Defines the game's Soomla store economy. There are ten lifetime goods: nine level-gate items for
 * levels 2 to 10 and one no-ads item. Each is bought through the platform market, and its item ID
 * and market product ID are the same ElvinVirtualGoodsID name. There are no currencies, currency
 * packs or categories. GetItemDataById turns a product ID into an ItemData for display, preferring
 * the market's localized price text.
 */
using Soomla.Levelup;
using Soomla;
using Soomla.Store;
using System.Globalization;

namespace Scripts.SoomlaImpl{
	/// <summary>
	/// This class defines our game's economy, which includes virtual goods, virtual currencies
	/// , etc.
	/// </summary>
	public class ElvinStoreAssets : IStoreAssets {
		
		/// <summary>
		/// Soomla reads this as the version of the store-asset definitions below.
		/// </summary>
		public int GetVersion() {
			return 4;
		}
		
		/// <summary>
		/// The constructor arguments are name, description, item ID and purchase type. The
		/// MarketItem price is the fallback that GetItemDataById formats when the market supplies
		/// no price string.
		/// </summary>
		public static LifetimeVG NO_AD  = new LifetimeVG(
			"No Ads",
			"Buy this item to remove adds",
			ElvinVirtualGoodsID.no_ads.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.no_ads.ToString(), 1.99)));

		public static LifetimeVG LVL2_ITEM  = new LifetimeVG(
			"LVL2",
			"Buy this item to open the level 2 gate",
			ElvinVirtualGoodsID.elvin_lvl2.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl2.ToString(), .99)));

		public static LifetimeVG LVL3_ITEM  = new LifetimeVG(
			"LVL3",
			"Buy this item to open the level 3 gate",
			ElvinVirtualGoodsID.elvin_lvl3.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl3.ToString(), .99)));

		public static LifetimeVG LVL4_ITEM  = new LifetimeVG(
			"lvl4",
			"Buy this item to open the level 4 gate",
			ElvinVirtualGoodsID.elvin_lvl4.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl4.ToString(), .99)));

		public static LifetimeVG LVL5_ITEM  = new LifetimeVG(
			"LVL5",
			"Buy this item to open the level 5 gate",
			ElvinVirtualGoodsID.elvin_lvl5.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl5.ToString(), .99)));

		public static LifetimeVG LVL6_ITEM  = new LifetimeVG(
			"LVL6",
			"Buy this item to open the level 6 gate",
			ElvinVirtualGoodsID.elvin_lvl6.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl6.ToString(), .99)));

		public static LifetimeVG LVL7_ITEM  = new LifetimeVG(
			"LVL7",
			"Buy this item to open the level 7 gate",
			ElvinVirtualGoodsID.elvin_lvl7.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl7.ToString(), .99)));

		public static LifetimeVG LVL8_ITEM  = new LifetimeVG(
			"LVL8",
			"Buy this item to open the level 8 gate",
			ElvinVirtualGoodsID.elvin_lvl8.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl8.ToString(), .99)));

		public static LifetimeVG LVL9_ITEM  = new LifetimeVG(
			"LVL9",
			"Buy this item to open the level 9 gate",
			ElvinVirtualGoodsID.elvin_lvl9.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl9.ToString(), .99)));

		public static LifetimeVG LVL10_ITEM  = new LifetimeVG(
			"LVL10",
			"Buy this item to open the level 10 gate",
			ElvinVirtualGoodsID.elvin_lvl10.ToString(),
			new PurchaseWithMarket(new MarketItem(ElvinVirtualGoodsID.elvin_lvl10.ToString(), .99)));
		
		public VirtualCurrency[] GetCurrencies() 
		{
			return new VirtualCurrency[]{};
		}
		
		/// <summary>
		/// The array holds the nine level gates in order, followed by the no-ads item.
		/// </summary>
		public VirtualGood[] GetGoods() 
		{
			return new VirtualGood[]{LVL2_ITEM, LVL3_ITEM, LVL4_ITEM, LVL5_ITEM, LVL6_ITEM, LVL7_ITEM, LVL8_ITEM, LVL9_ITEM, LVL10_ITEM, NO_AD};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() 
		{
			return new VirtualCurrencyPack[]{};
		}
		
		public VirtualCategory[] GetCategories(){
			return new VirtualCategory[]{};
		}

		/// <summary>
		/// The lookup is by market product ID. If no purchasable item matches, a new ItemData is
		/// returned with every field null.
		/// </summary>
		public static ItemData GetItemDataById(string id){


			ItemData data = new ItemData ();

			PurchasableVirtualItem item = StoreInfo.GetPurchasableItemWithProductId(id);


			if (item != null)
			{

				// This cast holds for every good defined here; an item bought another way would
				// throw InvalidCastException.
				PurchaseWithMarket pvi = (PurchaseWithMarket)(item.PurchaseType);
				MarketItem mi = pvi.MarketItem;


				data.Id = id;
				data.Title = mi.MarketTitle;
				data.Description = mi.MarketDescription;

				data.Price = mi.MarketPriceAndCurrency;

				// If the market has not filled the localized price, the default price is formatted
				// as currency for the current culture. For example, 0.99 under en-US becomes
				// "$0.99".
				if(string.IsNullOrEmpty(data.Price))
				{
					data.Price = mi.Price.ToString("C", CultureInfo.CurrentCulture);
				}


			}

			return data;
		}

	}
}
