/// <summary>
/// PlayerPrefs keys shared by the scripts.
/// </summary>
public class GameEnums {
	public const string TotalUnlockedMissions = "TotalUnlockedMissions";
	public const string unlockdGuns = "unlockdGuns";
}
