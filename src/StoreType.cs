/// <summary>
/// UPGRADE and MORE_COINS are cast to the swiper position (the item store is -1).
/// </summary>
public enum StoreType
{
	UPGRADE = 0,
	MORE_COINS = 1,
	MORE_COINS_DIALOG = 2
}
