/// <summary>
/// Leaderboard view that can show a loading state or be locked.
/// </summary>
public interface ILeaderboardView
{
    void SetLeaderboardAsLoading();
    void SetLeaderboardLocked(bool locked);
}
