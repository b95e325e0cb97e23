/*
 * Read-only contract for per-player statistics: session counts and lengths, purchase counts, days
 * since last play, percentiles, and spend or churn estimates.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
		float getAverageSessionLength();

		float getChurnProbability();

		
		int getDaysSinceLastPlayed();

		
		int getNumberOfPurchases();

		
		int getNumberOfSessions();

		float getSessionPercentile();

		float getSpendPercentile();

		float getSpendProbability();

		float getHighSpenderProbability();

		float getTotalSpendNext28Days();
	}
}
