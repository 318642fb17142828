// Popup handles of ILSCtrlPopupWelvatixShopExchange
public enum eCtrlWelvatixShopPopupType
{
	ExchangeCash
}
