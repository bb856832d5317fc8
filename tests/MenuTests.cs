/*
 * Plays the main menu, the level select pages and the loading screen through Player commands. The
 * tests check consent, sign-in, store and leaderboard actions, and level unlocking stored in
 * PlayerPrefs. Run is the helper both test classes share: it passes each command to Player.Run in
 * order and joins the returned text, which the tests search for logged calls and drawn items.
 * Parallel test runs are turned off for the assembly because the tests share the static Player,
 * GameVars and PlayerPrefs state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menu scenes, played through the player's own scenes and commands.
public class MenuTests {
  /// <summary>
  /// The static GameVars fields outlive any single test, so they are reset before Player.Start for
  /// every instance xUnit creates.
  /// </summary>
  public MenuTests() {
    GameVars.isLoggedIn = false;
    GameVars.level_name = null;
    Player.Start();
  }

  /// <summary>
  /// string.Concat enumerates the lazy Select in order, so commands run one after another and their
  /// outputs join in the same order.
  /// </summary>
  internal static string Run(params string[] commands) => string.Concat(commands.Select(Player.Run));

  [Fact]
  public void ConsentShowsTheMenuAndIsRememberedForTheNextStart() {
    // Until the policy is accepted, the screen draws nothing.
    Assert.Equal("", Run("screen"));
    // Accepting starts the ad and sign-in services, stores the consent, hides the policy text and
    // shows the menu.
    var log = Run("send Menu acceptPolicy", "frames 1");
    Assert.Contains("Advertisement.Initialize", log);
    Assert.Contains("Chartboost.showInterstitial MainMenu", log);
    Assert.Contains("PlayGamesPlatform.Activate", log);
    Assert.Equal(1, PlayerPrefs.GetInt("acceptPolicy"));
    Assert.False(Player.Find("TextHolder").activeSelf);
    Assert.Contains("button startGameBtn", Run("screen"));
    Assert.Contains("OpenURL http://www.studio-games.example/privacy-policy.html", Run("send Menu leanMorePolicy"));

    // A reloaded menu skips consent because the stored flag is already set.
    log = Run("load MainMenu", "frames 1");
    Assert.Contains("Chartboost.showInterstitial MainMenu", log);
    Assert.Contains("button startGameBtn", Run("screen"));
  }

  [Fact]
  public void FailedAutomaticSignInIsStoredAndNotRetried() {
    // Accepting also tries an automatic sign-in; when it fails, socialSignIn is set to 1 and later
    // accepts no longer try.
    Assert.Contains("Social.localUser.Authenticate -> False", Run("send Menu acceptPolicy"));
    Assert.Equal(1, PlayerPrefs.GetInt("socialSignIn"));
    Assert.DoesNotContain("Authenticate", Run("send Menu acceptPolicy"));
  }

  [Fact]
  public void MenuButtonsRateSignInShowTheLeaderboardAndPlay() {
    Run("send Menu acceptPolicy");
    Assert.Contains("OpenURL market://details?id=com.zalmeren.loaderconstructionparking", Run("click 700 650"));
    // The button at 50,50 signs in; a failed attempt leaves the player logged out, while a
    // successful one logs in and clears socialSignIn.
    Run("click 50 50");
    Assert.False(GameVars.isLoggedIn);
    Assert.Equal(1, PlayerPrefs.GetInt("socialSignIn"));
    Assert.Contains("Authenticate -> True", Run("signin true", "click 50 50"));
    Assert.True(GameVars.isLoggedIn);
    Assert.Equal(0, PlayerPrefs.GetInt("socialSignIn"));
    // Once logged in, the same button shows the leaderboard instead.
    Assert.Contains("Social.ShowLeaderboardUI", Run("click 50 50"));

    Run("click 500 650");
    Assert.False(Player.Find("Menu").activeSelf);
    Assert.True(Player.Find("LevelGrid").activeSelf);
  }

  [Fact]
  public void MenuGridIgnoresLockedLevelsOpensUnlockedOnesAndGoesBack() {
    Run("send Menu acceptPolicy", "click 500 650");
    // Level 2 starts locked, and clicking it neither selects a level nor leaves the menu.
    Assert.Contains("button levelLockedBtn at 330,110", Run("screen"));
    Run("click 400 170", "frames 5");
    Assert.Equal("MainMenu", Application.loadedLevelName);
    Assert.Null(GameVars.level_name);

    Run("click 850 620");
    Assert.True(Player.Find("Menu").activeSelf);
    Assert.False(Player.Find("LevelGrid").activeSelf);

    // After Level 2 is unlocked, clicking it stores its name and opens the loading screen.
    PlayerPrefs.SetInt("Level 2", 1);
    Run("click 500 650", "click 400 170");
    Assert.Equal("Level 2", GameVars.level_name);
    Assert.Contains("scene loadingScreen", Run("frames 4"));
  }

  [Fact]
  public void LevelSelectSceneOpensLevelTwentyWhenUnlockedAndGoesBack() {
    // The levelSelect scene stays put for a locked Level 20 and opens the loading screen once
    // Level 20 is unlocked.
    Run("load levelSelect", "click 400 650", "frames 5");
    Assert.Equal("levelSelect", Application.loadedLevelName);
    Assert.Contains("scene MainMenu", Run("click 850 620"));

    PlayerPrefs.SetInt("Level 20", 1);
    Run("load levelSelect", "click 400 650");
    Assert.Equal("Level 20", GameVars.level_name);
    Assert.Contains("scene loadingScreen", Run("frames 4"));
  }

  [Fact]
  public void PageTwoLoadsLevelTwentyThreeDirectlyAndGoesBack() {
    // Page two loads Level 23 straight away, without the loading screen.
    Assert.Contains("scene Level 23", Run("load levelSelect2", "click 250 170", "frames 3"));
    Assert.Contains("scene levelSelect", Run("load levelSelect2", "click 100 400"));
  }

  [Fact]
  public void LoadingScreenGrowsItsBarThenRunsTheLevel() {
    GameVars.level_name = "Level 3";
    Run("load loadingScreen", "frames 2");
    // The bar grows from 320 to 640 pixels wide over one frame, and then the level named in
    // GameVars loads.
    Assert.Contains("texture progressBar at 0,769 size 320x31", Run("screen"));
    Run("frames 1");
    Assert.Contains("texture progressBar at 0,769 size 640x31", Run("screen"));
    Assert.Contains("scene Level 3", Run("frames 2"));
  }
}
