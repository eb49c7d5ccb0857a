using System.Collections.Generic;

/// <summary>
/// A named bundle of items given as a reward.
/// </summary>
[System.Serializable]
public class RewardPackage
{
	public string _Name = string.Empty;
	public List<ItemListData> _Items = new List<ItemListData>();

	public int TotalCrowns
	{
		get
		{
			int crowns = 0;
			foreach (ItemListData item in _Items)
			{
				if (item.itemType == ItemListType.CROWNS)
					crowns += item.quantity;
			}
			return crowns;
		}
	}
}
