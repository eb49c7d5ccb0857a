/// <summary>
/// Player outfit articles, as in MultiplayerUserData.
/// </summary>
public enum ArticleType
{
	Skin,
	Hair,
	Shirt,
	Shorts,
	Socks,
	Shoes
}
