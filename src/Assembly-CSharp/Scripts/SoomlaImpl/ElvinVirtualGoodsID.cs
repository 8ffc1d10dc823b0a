/*
 * Store item ids, used through ToString: no_ads and elvin_lvl2 to elvin_lvl10.
 */
namespace Scripts.SoomlaImpl{
	public enum ElvinVirtualGoodsID {
		no_ads, elvin_lvl2, elvin_lvl3, elvin_lvl4, elvin_lvl5, elvin_lvl6, elvin_lvl7, elvin_lvl8, elvin_lvl9, elvin_lvl10
	}
}
