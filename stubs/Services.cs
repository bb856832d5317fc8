// Stand-ins of the ad and sign-in services that the game calls (Unity Ads, Chartboost, Google Play
// Games and Unity's Social API). They show no ad and sign in nobody: each call is logged, and
// Authenticate answers with what the host or a test has set, false until then.
using System;

namespace UnityEngine.Advertisements {
  public static class Advertisement {
    public static void Initialize(string gameId) => Engine.log.Add("Advertisement.Initialize " + gameId);
  }
}

namespace ChartboostSDK {
  public enum CBLocation { MainMenu }

  public static class Chartboost {
    public static void showInterstitial(CBLocation location) => UnityEngine.Engine.log.Add("Chartboost.showInterstitial " + location);
  }
}

namespace GooglePlayGames {
  public static class PlayGamesPlatform {
    public static void Activate() => UnityEngine.Engine.log.Add("PlayGamesPlatform.Activate");
  }
}

namespace UnityEngine {
  public static class Social {
    /// <summary>What the next Authenticate answers.</summary>
    public static bool signInAnswer;
    public static readonly LocalUser localUser = new LocalUser();
    public static void ShowLeaderboardUI() => Engine.log.Add("Social.ShowLeaderboardUI");
  }

  public class LocalUser {
    public void Authenticate(Action<bool> callback) {
      Engine.log.Add("Social.localUser.Authenticate -> " + Social.signInAnswer);
      callback(Social.signInAnswer);
    }
  }
}
