using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts' jobs, in the start's scene and phone, by its presses.
public class JobTests
{
    const string Server = "http://127.0.0.1:5091/";
    readonly System.IO.StringWriter log = new System.IO.StringWriter();

    static JobTests()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server);
        var listener = GameServer.Listen();
        new Thread(() => GameServer.Serve(listener, new[] { "9774d56d682e549c=7" })) { IsBackground = true }.Start();
    }

    public JobTests()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server);
        Console.SetOut(log);
        GameObject.scene.Clear();
        PlayerPrefs.DeleteAll();
        Host.PlayPhone();
        Host.BuildScene();
    }

    static void Press(params string[] args) => Array.ForEach(args, Host.Press);

    bool Logged(string line) => log.ToString().Contains(line);

    static GameObject Named(string name) => GameObject.scene.Find(g => g.name == name);

    static string Shown(string name) => Named(name).GetComponent<Text>()?.text ?? Named(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void DeviceInfoReadsThePhoneAndItsFirstGmailAccount()
    {
        DeviceInfo info = new DeviceInfo();
        Assert.Equal(new[] { "9774d56d682e549c", "R58N90ABCDE", "02:1a:11:f0:c4:7e", "4.9.112", "player@gmail.com" },
            new[] { info.Android_id, info.Serial, info.Mac_address, info.Kernel, info.Google_account });
    }

    [Fact]
    public void RegistrationIdIsSentUntilTheServerAnswersOneThenStoredIdIsSentAtStartWithThePhone()
    {
        // GCM_URL first lands on the server's gems path, which answers 0
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server + "gems?");
        Press("Menu.Start", "GCMReceiver.Update");
        string id = Uri.EscapeDataString(PlayerPrefs.GetString("gcm_id"));
        Assert.True(Logged("/gems gcm_id=" + id + " -> 200 0") && Logged("SEND GMC_ID SUCCESS"));
        Assert.False(PlayerPrefs.HasKey("isSent"));
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server);
        Press("Menu.Start", "GCMReceiver.Update");
        Assert.Equal(new[] { "[server] /gcm gcm_id=" + id + "&android_id=9774d56d682e549c&mac_address=02%3A1a%3A11%3Af0%3Ac4%3A7e -> 200 1" },
            log.ToString().Split('\n').Where(l => l.Contains("/gcm ")));
        Assert.Equal("1", PlayerPrefs.GetString("isSent"));
    }

    [Fact]
    public void ServerNotAnsweringIsLoggedAndNothingKept()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:5092/");
        PlayerPrefs.SetString("gcm_id", "stored");
        PlayerPrefs.SetString("isOfferWallOpened", "1");
        Press("Menu.Start");
        Assert.True(Logged("SEND GMC_ID ERROR: ") && Logged("GET GEMS ERROR: "));
        Assert.False(PlayerPrefs.HasKey("isSent") || PlayerPrefs.HasKey("Gems"));
    }

    [Fact]
    public void OfferWallGemsAreAddedAtStartAndAskedAgainOnResumeOnly()
    {
        PlayerPrefs.SetString("isOfferWallOpened", "1");
        PlayerPrefs.SetInt("Gems", 3);
        Press("Menu.Start", "Menu.OnApplicationPause:true");
        Assert.False(Logged("DATA:0"));
        Press("Menu.OnApplicationPause:false");
        Assert.True(Logged("GET GEMS SUCCESS DATA:0"));
        Assert.Equal(10, PlayerPrefs.GetInt("Gems"));
    }

    [Fact]
    public void FacebookButtonsHideWhileFacebookIsDisabled()
    {
        LevelManager.THIS.FacebookDisable = false;
        Press("FaceBook.Update");
        Assert.True(Named("FaceBook").activeSelf);
        LevelManager.THIS.FacebookDisable = true;
        Press("FaceBook.Update", "Share.Update", "Menu.Update");
        Assert.Equal(new[] { false, false, true }, new[] { "FaceBook", "Share", "Menu" }.Select(n => Named(n).activeSelf));
    }

    [Fact]
    public void SettingsOpensAndPauseOpensOnlyOnceTheFieldAnimationHasEnded()
    {
        Press("Menu.Settings", "Menu.Pause");
        Assert.Equal(new[] { true, false }, new[] { Named("Settings").activeSelf, Named("MenuPause").activeSelf });
        Press("GameField.EndAnimGamField", "Menu.Pause");
        Assert.True(Named("MenuPause").activeSelf);
        Assert.True(Logged("[sound] click"));
    }

    [Fact]
    public void PlayShowsLoadingAndLoadsGameKeepingTheTargetHolder()
    {
        GameObject loading = Named("Loading");
        Press("TargetHolder.Start", "Menu.Play");
        Assert.True(loading.activeSelf);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(new[] { "TargetHolder" }, GameObject.scene.Select(g => g.name));
    }

    [Fact]
    public void FacebookLoginAndShareAnswersAreLogged()
    {
        Press("FaceBook.FaceBookLogin", "Share.Share");
        Assert.True(Logged("FB LOGIN: cancelled") && Logged("FB SHARE: cancelled"));
    }

    [Fact]
    public void PanelsFillWhenOpenedAndLeaderboardClearsOnClose()
    {
        PlayerPrefs.SetInt("OpenLevel", 3);
        PlayerPrefs.SetInt("Score3", 1500);
        Press("LifeShop", "Offlineleadboard", "Number.Start");
        Assert.Equal(new[] { "15", "1500", "7" }, new[] { Shown("Price"), Shown("Score"), Shown("Number") });
        Press("Offlineleadboard");
        Assert.Equal("", Shown("Score"));
    }

    [Fact]
    public void IconsShowTheChosenSprites()
    {
        Press("Reward.SetIconSprite:2");
        Assert.Equal(new[] { "booster", "moves" }, new[] { Shown("Icon"), Shown("MovesLabel") });
        LevelManager.THIS.limitType = LimitType.Time;
        Press("MovesLabel", "MovesLabel");
        Assert.Equal("time", Shown("MovesLabel"));
    }

    [Fact]
    public void TutorialPagesAreHeldAtBothEnds()
    {
        Press("Tutorial.Back");
        Assert.Equal("tutorial1", Shown("Picture"));
        Press("Tutorial.Next", "Tutorial.Next", "Tutorial.Next");
        Assert.Equal("tutorial3", Shown("Picture"));
        Press("Tutorial.Back");
        Assert.Equal("tutorial2", Shown("Picture"));
    }
}
