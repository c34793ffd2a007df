/// <summary>
/// Mode flag shared across scenes; LSS_Script sets it when a stealth level is chosen.
/// </summary>
public class SniperGamesConstant
{
	public static bool isStealthMode = false;
}
