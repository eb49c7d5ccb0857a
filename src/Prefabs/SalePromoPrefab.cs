/*
 * Builds the sale promotion panel in code. A SalePromoPanel sits on an inactive root, and its
 * labels, picture, loading cursor, rewards table, reward-row template and two buttons are created
 * as its children. The root is activated only after every field is assigned, so the panel's Awake
 * finds them all set.
 */
using UnityEngine;

/// <summary>
/// "Panel - SalePromo": the offer's title, prices, discount, reward rows, picture and timer, Buy and
/// Close.
/// </summary>
public static class SalePromoPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - SalePromo");
		SalePromoPanel panel = root.AddComponent<SalePromoPanel>();
		panel._Title = PrefabParts.Child<UILabel>(root, "Label - Title");
		panel._Timer = PrefabParts.Child<UILabel>(root, "Label - Timer");
		panel._Discount = PrefabParts.Child<UILabel>(root, "Label - Discount");
		panel._OriginalPrice = PrefabParts.Child<UILabel>(root, "Label - Original Price");
		panel._OriginalValue = PrefabParts.Child<UILabel>(root, "Label - Original Value");
		panel._DiscountedPrice = PrefabParts.Child<UILabel>(root, "Label - Discounted Price");
		panel._PromoItemPic = PrefabParts.Child<UITexture>(root, "Texture - Promo Item");
		panel._LoadingCursor = PrefabParts.Child(root, "Loading Cursor");
		panel._Table = PrefabParts.Child<UITable>(root, "Table - Rewards");

		// The reward row the panel clones; kept inactive.
		SalePromoItem row = PrefabParts.Child<SalePromoItem>(root, "Reward Template");
		row._Count = PrefabParts.Child<UILabel>(row.gameObject, "Label - Count");
		row._PlusSymbol = PrefabParts.Child<UILabel>(row.gameObject, "Label - Plus");
		row._Icon = PrefabParts.Child<UITexture>(row.gameObject, "Texture - Icon");
		// The template is set inactive while the root is still inactive, so activating the root at
		// the end leaves the template asleep.
		row.gameObject.SetActive(false);
		panel._Template = row;

		panel._BuyButton = PrefabParts.Child<UIButton>(root, "Button - Buy");
		panel._BackButton = PrefabParts.Child<UIButton>(root, "Button - Close");
		root.SetActive(true);
		return root;
	}
}
