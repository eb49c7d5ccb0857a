/// <summary>
/// An item the player receives: its kind, its id (e.g. a TicketType name) and how many.
/// </summary>
[System.Serializable]
public class ItemListData
{
	public string idString;
	public ItemListType itemType;
	public int quantity;
	public bool isNew;
}
