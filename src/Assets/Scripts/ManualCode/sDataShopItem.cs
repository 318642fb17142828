// ShopItem row: prefab of a shop goods
public struct sDataShopItem
{
	public int		iID;
	public string	szPrefab;
}
