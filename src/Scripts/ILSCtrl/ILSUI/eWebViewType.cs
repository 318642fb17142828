/// <summary>
/// Three web view kinds, valued 0 to 2 in order: Event, Community, Signup.
/// </summary>
public enum eWebViewType
{
	Event,
	Community,
	Signup
}
