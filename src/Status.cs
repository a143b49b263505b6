/// <summary>
/// The level being played; each level sets it.
/// </summary>
public class Status {
	public static int currentlevel = 1;
}
