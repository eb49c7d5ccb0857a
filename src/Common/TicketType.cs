/// <summary>
/// Ticket tiers; ItemListData.idString may hold one of these names.
/// </summary>
public enum TicketType
{
	Bronze,
	Silver,
	Gold
}
