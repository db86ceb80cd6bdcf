/*
 * Holds string identifiers for two achievements and one leaderboard as constants shared across the
 * game.
 */
using UnityEngine;

public static class EndlessRunnerServices
{
    public const string achievement_colete_100_peixes = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_faa_uma_corrida = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string leaderboard_ranking = "LEADERBOARD_ID_PLACEHOLDER";
}
