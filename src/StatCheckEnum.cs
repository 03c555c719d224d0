/// <summary>
/// The end states of a mission, compared with the int GameStatistics.gameState.
/// </summary>
public static class StatCheckEnum
{
	public const int MissionAccomplishedState = 3;
	public const int MissionFailedState = 4;
}
