#if (UNITY_ANDROID || UNITY_IPHONE) && !NO_GPGS
public static class GPGSIds
{
    public const string leaderboard_ranking = "LEADERBOARD_ID_PLACEHOLDER";
}
#endif
