// Build index of the live scene (0 is the main scene)
public enum eSCENE
{
	/// <summary>
	/// Must match the live scene's position in the build settings.
	/// </summary>
	Live = 1
}
