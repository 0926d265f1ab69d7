/// <summary>
/// Holds the main-menu state number, which the tests use as an index into the rate-us panel's
/// positions.
/// </summary>
public class eRateUsStates
{
	public const int MAIN_MENU = 0;
}
