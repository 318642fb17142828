public enum ePanel
{
	Info = 2		// toggle group of the popup's tabs
}
