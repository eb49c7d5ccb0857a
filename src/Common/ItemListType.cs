/// <summary>
/// Kinds of items a player receives (match tickets, reward crowns).
/// </summary>
public enum ItemListType
{
	TICKETS,
	CROWNS
}
