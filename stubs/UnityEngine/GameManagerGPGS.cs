// Stand-in for the Google Play Games sign-in service: each call prints what it did.
using System;

public class GameManagerGPGS
{
    public static GameManagerGPGS Instance { get; } = new GameManagerGPGS();

    public void Authenticate() => Console.WriteLine("Play Games: signed in");

    public void ShowLeaderboardUI() => Console.WriteLine("Play Games: leaderboard shown");

    public void ShowAchievementsUI() => Console.WriteLine("Play Games: achievements shown");

    public void PostToLeaderboard() => Console.WriteLine("Play Games: score posted");

    public void UnlockAchievement(string id) => Console.WriteLine("Play Games: achievement " + id + " unlocked");
}
