// Item row: item and shop goods
public struct sDataItem
{
	/// <summary>
	/// Callers of GetItem treat iID 0 as no item, and RewardItemString then shows an empty name.
	/// </summary>
	public int		iID;
	public int		iType;
	public string	szKeyType;
	/// <summary>
	/// Key into the "item" strings, as RewardItemString reads it.
	/// </summary>
	public string	szKeyName;
	public string	szKeyDes1;
	public string	szKeyDes2;
	public int		nShopCategory;
	public int		nShopIndex;
	public string	szKeyPay;
	public int		iPrice;
	public float	fPriceUSD;
	public int		iPriceTWD;
	public int		iPriceIRI;
	public int		G1;
	public int		G2;
	public int		G3;
	public int		G4;
	public int		G5;
	public int		G6;
}
