/*
 * Drives the main menu scene through its player-facing jobs and checks the outcome in saved
 * progress (PlayerPrefs), in the UI objects' state and in the logged output. Every test starts by
 * loading the menu with Menu(). Tests that need particular saved values use MenuAfter, which loads
 * the menu, edits the values and then loads it again so the scene reads them. Buttons are pressed
 * through Click with the handler name the button must carry and the argument it passes. Host.Frame
 * advances one frame for work the scene does per frame or after a delay.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu jobs M1-M15, then the rules they rest on.</summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// Maps and Cars end in a name prefix, so an index is appended directly (Map1, Car4). Videos,
    /// Parts and Buttons end in a slash, so a child name is appended.
    /// </summary>
    const string Maps = "Canvas/Panels/Maps/ScrollRect/Content/Map";
    const string Videos = "Canvas/Panels/BonusPanel/ScollRect/List/";
    const string Cars = "Canvas/Panels/TuningPanel/ScollRectCars/Content/Car";
    const string Parts = "Canvas/Panels/TuningPanel/Details/Parts/";
    const string Buttons = "Canvas/MenuList/Buttons/";

    /// <summary>Seeds the saved progress, lets the test change it, then loads the menu again.</summary>
    static void MenuAfter(Action change)
    {
        // The first load seeds default progress, so change edits real keys rather than creating
        // them on an empty store.
        Menu();
        change();
        // The second load makes the scene read the edited values. A change that sets isFirstLoad
        // turns this load into the day's first load.
        Menu();
    }

    static bool Interactable(string path)
    {
        // Reads the Button's own flag, so a button can count as disabled while its GameObject is
        // still active.
        return Get<Button>(path).interactable;
    }

    [Fact]
    public void M1_FirstLaunchSeedsSavedProgress()
    {
        Menu();

        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("Dollars"));
        Assert.True(PlayerPrefs.HasKey("Car"));
        // Tuning strings hold six part levels separated by f, so a new car starts with every part
        // at level 0.
        Assert.Equal("0f0f0f0f0f0", PlayerPrefs.GetString("Tuning0"));
        // Car 4's third part starts at 5, which M11 uses as the cap.
        Assert.Equal("4f3f5f2f3f3", PlayerPrefs.GetString("Tuning4"));
        Assert.Equal("01/01/2000", PlayerPrefs.GetString("LastTimePlayed"));
        Assert.Equal("0.0.0.0.0", PlayerPrefs.GetString("Reward"));
        Assert.Equal("01/01/2000", PlayerPrefs.GetString("MovieC3"));
        Assert.Equal("01/01/2000", PlayerPrefs.GetString("MovieD"));
        // Only levels 2 to 6 get an IsLevel key. M10 reads a missing IsLevel2Opened as 0.
        for (int i = 2; i < 7; i++)
            Assert.True(PlayerPrefs.HasKey("IsLevel" + i + "Opened"));
        // The saved file is expected to hold a tab-separated type, key and value line for each
        // entry.
        Assert.Contains("string\tTuning1\t1f2f3f1f1f1", File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void M2_FirstMenuLoadOfTheDayPaysTheFirstDay()
    {
        MenuScript.isFirstLoad = true;
        Menu();

        Assert.True(Host.Find("Canvas/Panels/RewardPanel").activeSelf);
        Assert.False(Host.Find("Canvas/MenuList").activeSelf);
        // The first day pays 100 coins: 200 seeded plus 100.
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        // Reward keeps one flag per day of a five-day streak. The first flag marks day 1 as paid.
        Assert.Equal("1.0.0.0.0", PlayerPrefs.GetString("Reward"));
        // Paid days show green and the next day to be paid shows yellow.
        Assert.Equal(Color.green, Get<Image>("Canvas/Panels/RewardPanel/Days/Day1").color);
        Assert.Equal(Color.yellow, Get<Image>("Canvas/Panels/RewardPanel/Days/Day2").color);

        // OK closes the reward panel and brings back the menu list that it hid.
        Click("Canvas/Panels/RewardPanel/OK", "MenuScript.RewardOk");
        Assert.False(Host.Find("Canvas/Panels/RewardPanel").activeSelf);
        Assert.True(Host.Find("Canvas/MenuList").activeSelf);

        // Launched again the same day, without the quit that saves the time.
        MenuScript.isFirstLoad = true;
        Menu();
        Assert.False(Host.Find("Canvas/Panels/RewardPanel").activeSelf);
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void M2_SameDayGivesNothing()
    {
        // Stamping the current time as the last play makes this load fall on the same day as the
        // previous one.
        MenuAfter(() => { PlayerPrefs.SetString("LastTimePlayed", DateTime.Now.ToString()); MenuScript.isFirstLoad = true; });

        Assert.False(Host.Find("Canvas/Panels/RewardPanel").activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void M2_NextDayPaysTheSecondDayInDollars()
    {
        MenuAfter(() =>
        {
            // Yesterday's stamp with day 1 paid continues the streak. The second day pays 1
            // dollar, so 5 becomes 6.
            PlayerPrefs.SetString("LastTimePlayed", DateTime.Now.AddDays(-1).ToString());
            PlayerPrefs.SetString("Reward", "1.0.0.0.0");
            MenuScript.isFirstLoad = true;
        });

        Assert.Equal(6, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal("1.1.0.0.0", PlayerPrefs.GetString("Reward"));
    }

    [Fact]
    public void M2_MissedDayRestartsTheStreak()
    {
        MenuAfter(() =>
        {
            // A stamp two days old breaks the streak. Although two days were paid, the payout and
            // flags fall back to day 1: 100 coins and only the first flag set.
            PlayerPrefs.SetString("LastTimePlayed", DateTime.Now.AddDays(-2).ToString());
            PlayerPrefs.SetString("Reward", "1.1.1.0.0");
            MenuScript.isFirstLoad = true;
        });

        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("1.0.0.0.0", PlayerPrefs.GetString("Reward"));
    }

    [Fact]
    public void M2_FifthDayPaysDollarsAndResetsTheStreak()
    {
        MenuAfter(() =>
        {
            // With four days paid, the fifth pays 3 dollars (5 to 8). All flags are then cleared
            // so the next streak starts at day 1, while Day5 still shows green.
            PlayerPrefs.SetString("LastTimePlayed", DateTime.Now.AddDays(-1).ToString());
            PlayerPrefs.SetString("Reward", "1.1.1.1.0");
            MenuScript.isFirstLoad = true;
        });

        Assert.Equal(8, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal("0.0.0.0.0", PlayerPrefs.GetString("Reward"));
        Assert.Equal(Color.green, Get<Image>("Canvas/Panels/RewardPanel/Days/Day5").color);
    }

    [Fact]
    public void M3_CoinVideosPayAndUnlockTheDollarVideo()
    {
        MenuAfter(() => { });
        // The Bonus button passes item 3, which opens the panel holding the video list.
        Click(Buttons + "Bonus", "MenuScript.OnClickMenuButton", 3);

        Click(Videos + "CoinVideo1", "MenuScript.RewardsVideoPlay", 0);
        // Each coin video pays 200 coins, so the first takes 200 to 400, and its button is
        // disabled once watched.
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.False(Interactable(Videos + "CoinVideo1"));
        // The watch time is saved under a per-video key and must be within a minute of the current
        // time.
        Assert.InRange((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("MovieC1"))).TotalSeconds, 0, 60);
        // The dollar video refuses clicks until all three coin videos have been watched.
        Assert.Equal(Videos + "DollarVideo: can't be clicked", Host.Click(Videos + "DollarVideo", "MenuScript.RewardsVideoPlay", 3));

        Click(Videos + "CoinVideo2", "MenuScript.RewardsVideoPlay", 1);
        Click(Videos + "CoinVideo3", "MenuScript.RewardsVideoPlay", 2);
        // Three coin videos pay 3 × 200 on top of the seeded 200, giving 800, and hide the LOCKED
        // overlay.
        Assert.Equal(800, PlayerPrefs.GetInt("Coins"));
        Assert.False(Host.Find(Videos + "DollarVideo/LOCKED").activeSelf);

        Click(Videos + "DollarVideo", "MenuScript.RewardsVideoPlay", 3);
        Assert.Equal(6, PlayerPrefs.GetInt("Dollars"));
        // The dollar video pays 1 dollar and leaves the coins alone.
        Assert.Equal(800, PlayerPrefs.GetInt("Coins"));
        Assert.False(Interactable(Videos + "DollarVideo"));
    }

    [Fact]
    public void M4_VideoWatchedWithinTheCooldownIsDisabledUntil180MinutesHavePassed()
    {
        DateTime now = DateTime.Now;
        MenuAfter(() =>
        {
            // The cooldown boundary is exact: 179 minutes ago keeps the button disabled, 180
            // minutes ago enables it, and a stamp a day old enables it as well.
            PlayerPrefs.SetString("MovieC1", now.AddMinutes(-179).ToString());
            PlayerPrefs.SetString("MovieC2", now.AddMinutes(-180).ToString());
            PlayerPrefs.SetString("MovieC3", now.AddDays(-1).ToString());
        });

        Assert.False(Interactable(Videos + "CoinVideo1"));
        Assert.True(Interactable(Videos + "CoinVideo2"));
        Assert.True(Interactable(Videos + "CoinVideo3"));
    }

    [Fact]
    public void M5_MenuButtonsShowOnlyTheirPanel()
    {
        Menu();
        string[] panels = { "Maps", "TuningPanel", "ShopPanel", "BonusPanel" };
        // Walking the items from 3 down to 0 means each click must hide the panel the previous
        // click showed, not only show its own.
        for (int item = 3; item >= 0; item--)
        {
            Click(Buttons + new[] { "Maps", "Garage", "Shop", "Bonus" }[item], "MenuScript.OnClickMenuButton", item);
            for (int p = 0; p < panels.Length; p++)
                Assert.Equal(p == item, Host.Find("Canvas/Panels/" + panels[p]).activeSelf);
        }
        // Reopening the garage shows the car list and hides the details panel left open by a
        // previous tuning visit.
        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);
        Assert.False(Host.Find("Canvas/Panels/TuningPanel/Details").activeSelf);
        Assert.True(Host.Find("Canvas/Panels/TuningPanel/ScollRectCars").activeSelf);

        // Exit is item 4. It stamps today as the last play and writes the store to disk, which is
        // what makes the next day's reward work.
        Click(Buttons + "Exit", "MenuScript.OnClickMenuButton", 4);
        Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(PlayerPrefs.GetString("LastTimePlayed")).Date);
        Assert.Contains("LastTimePlayed", File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void M6_CountersFollowSavedValuesAndDWipesThem()
    {
        Menu();
        PlayerPrefs.SetInt("Coins", 777);
        PlayerPrefs.SetInt("Dollars", 9);
        // The counters are refreshed from saved values each frame, so one frame is enough for them
        // to show 777 and 9.
        Host.Frame();
        Assert.Equal("777", TextOf("Canvas/Money/Coins"));
        Assert.Equal("9", TextOf("Canvas/Money/Dollars"));

        // The D key deletes the saved progress, so the Coins key no longer exists.
        Host.Execute("key D");
        Assert.False(PlayerPrefs.HasKey("Coins"));
    }

    [Fact]
    public void M7_SoundToggleStopsAndPlaysTheMusic()
    {
        Menu();
        AudioSource music = Get<AudioSource>("Main Camera");

        Click("Canvas/MenuList/Sound", "MenuScript.SetSound");
        Assert.False(music.isPlaying);
        // Muting dims the button to alpha 100/255, and unmuting restores full alpha.
        Assert.Equal(100 / 255f, Get<Image>("Canvas/MenuList/Sound").color.a);

        Click("Canvas/MenuList/Sound", "MenuScript.SetSound");
        Assert.True(music.isPlaying);
        Assert.Equal(1f, Get<Image>("Canvas/MenuList/Sound").color.a);
    }

    [Fact]
    public void M8_ShopTradesDollarsForCoins()
    {
        Menu();
        Click(Buttons + "Shop", "MenuScript.OnClickMenuButton", 2);

        // Pack 1 costs 2 dollars and gives 2500 coins: 5 dollars become 3 and 200 coins become
        // 2700.
        Click("Canvas/Panels/ShopPanel/ScrollRect/View/Items/Pack1", "MenuScript.TryToBuyCoins", 1);
        Assert.Equal(3, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal(2700, PlayerPrefs.GetInt("Coins"));

        // Pack 4 changes nothing with 3 dollars left: both counts stay as they were.
        Click("Canvas/Panels/ShopPanel/ScrollRect/View/Items/Pack4", "MenuScript.TryToBuyCoins", 4);
        Assert.Equal(3, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal(2700, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void M9_LevelButtonLoadsTheLevel()
    {
        Menu();
        GameObject menuList = Host.Find("Canvas/MenuList");

        Click(Maps + "1", "MenuScript.levelBttns", 1);
        // The first frame hides the menu list, shows the loading screen and records level 1. The
        // second frame replaces the menu with the level, so Canvas no longer exists.
        Host.Frame();

        Assert.False(menuList.activeSelf);
        Assert.True(Host.Find("Canvas/Loading").activeInHierarchy);
        Assert.Equal(1, Interface.LevelNumber);
        Host.Frame();
        Assert.Null(GameObject.Find("Canvas"));
        Assert.True(Host.Find("LEVELS/Level1").activeSelf);
    }

    [Fact]
    public void M10_MapListShowsRecordsStarsAndLocks()
    {
        MenuAfter(() =>
        {
            PlayerPrefs.SetInt("Level1Record", 42);
            // Level1 holds the star count. With 2 stars, Star2 is drawn at full red and Star3 is
            // dimmed to 0.3.
            PlayerPrefs.SetInt("Level1", 2);
            PlayerPrefs.SetInt("IsLevel2Opened", 1);
            // 6100 coins make level 3 affordable: opening it costs 5500, leaving 600.
            PlayerPrefs.SetInt("Coins", 6100);
        });

        Assert.Equal("Рекорд: 42", TextOf(Maps + "1/record"));
        Assert.Equal(1f, Get<Image>(Maps + "1/Star2").color.r);
        Assert.Equal(0.3f, Get<Image>(Maps + "1/Star3").color.r);
        Assert.True(Interactable(Maps + "2"));
        Assert.False(Host.Find(Maps + "2/howToOpen").activeSelf);
        // A locked map hides its record and keeps its button disabled until it is opened.
        Assert.False(Interactable(Maps + "3"));
        Assert.False(Host.Find(Maps + "3/record").activeSelf);

        Click(Maps + "3/howToOpen", "StarsDisplay.OpenPerCoins");
        Assert.Equal(600, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsLevel3Opened"));
        // Buying level 3 saves its opened flag and enables the button in the same click, with no
        // reload.
        Assert.True(Interactable(Maps + "3"));
        Assert.True(Host.Find(Maps + "3/record").activeSelf);
    }

    [Fact]
    public void M10_TooFewCoinsLeavesTheMapLocked()
    {
        Menu();

        // With only the seeded 200 coins, opening level 2 logs Nomoney and changes no saved value.
        Assert.Contains("Nomoney", Output(() => Click(Maps + "2/howToOpen", "StarsDisplay.OpenPerCoins")));
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsLevel2Opened"));
        Assert.False(Interactable(Maps + "2"));
    }

    [Fact]
    public void M11_GarageTunesAndSelectsCars()
    {
        MenuAfter(() => PlayerPrefs.SetInt("Coins", 5000));
        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);
        // The current car's TAKE button is labelled as current and disabled, so the selected car
        // can't be selected again.
        Assert.Equal("Текущая", TextOf(Cars + "0/TAKE/Text"));
        Assert.False(Interactable(Cars + "0/TAKE"));

        Click(Cars + "1/Upgrade", "Tuning.OpenTuningPanel", 1);
        Assert.True(Host.Find("Canvas/Panels/TuningPanel/Details").activeSelf);
        // A part's fill is its level divided by 5: car 1's motor level 1 shows 0.2 and its
        // transmission level 2 shows 0.4.
        Assert.Equal(0.2f, Get<Image>(Parts + "Motor/Fill").fillAmount);
        Assert.Equal(0.4f, Get<Image>(Parts + "transmission/Fill").fillAmount);
        Assert.Equal("1100", TextOf(Parts + "Motor/Price"));

        // Buying the motor raises its level from 1 to 2 in Tuning1 and charges the shown 1100
        // (5000 to 3900). The next level is priced at 1750.
        Click(Parts + "Motor", "Tuning.TuningCar", 0);
        Assert.Equal("2f2f3f1f1f1", PlayerPrefs.GetString("Tuning1"));
        Assert.Equal(3900, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0.4f, Get<Image>(Parts + "Motor/Fill").fillAmount);
        Assert.Equal("1750", TextOf(Parts + "Motor/Price"));

        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);
        // Selecting car 2 saves it as Car, relabels both buttons and re-enables car 0's button.
        Click(Cars + "2/TAKE", "Tuning.ChangeCar", 2);
        Assert.Equal(2, PlayerPrefs.GetInt("Car"));
        Assert.Equal("Текущая", TextOf(Cars + "2/TAKE/Text"));
        Assert.Equal("Выбрать", TextOf(Cars + "0/TAKE/Text"));
        Assert.True(Interactable(Cars + "0/TAKE"));
    }

    [Fact]
    public void M11_PartAtTheCapShowsMaxAndIsNotBought()
    {
        MenuAfter(() => PlayerPrefs.SetInt("Coins", 9000));
        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);
        Click(Cars + "4/Upgrade", "Tuning.OpenTuningPanel", 4);
        // Car 4's brake is at level 5, so its price reads as the max label.
        Assert.Equal("Макс.", TextOf(Parts + "brake/Price"));

        // Clicking a part at the cap keeps both the tuning string and the coins unchanged.
        Click(Parts + "brake", "Tuning.TuningCar", 2);
        Assert.Equal("4f3f5f2f3f3", PlayerPrefs.GetString("Tuning4"));
        Assert.Equal(9000, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void M12_EnglishRelabelsTheMenu()
    {
        // The UI culture is set before loading because the labels are chosen when the menu loads.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Menu();
        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);

        Assert.Equal("Maps", TextOf(Buttons + "Maps/Text"));
        Assert.Equal("Mountain 1", TextOf(Maps + "1/title"));
        Assert.Equal("Record: 0", TextOf(Maps + "1/record"));
        Assert.Equal("Selected", TextOf(Cars + "0/TAKE/Text"));
        Assert.Equal("Select", TextOf(Cars + "1/TAKE/Text"));
        Assert.Equal("Loading...", TextOf("Canvas/Loading"));
    }

    [Fact]
    public void M12_UkrainianRelabelsTheMenuAndTheCarButtons()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("uk-UA");
        Menu();
        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);

        Assert.Equal("Мапи", TextOf(Buttons + "Maps/Text"));
        Assert.Equal("Рекорд: 0", TextOf(Maps + "1/record"));
        Assert.Equal("Поточна", TextOf(Cars + "0/TAKE/Text"));
        Assert.Equal("Обрати", TextOf(Cars + "1/TAKE/Text"));
    }

    [Fact]
    public void M12_RussianKeepsTheScenesText()
    {
        // With no culture set, the scene's own Russian text is expected to stay on the labels.
        Menu();

        Assert.Equal("Карты", TextOf(Buttons + "Maps/Text"));
        Assert.Equal("Горы 1", TextOf(Maps + "1/title"));
    }

    [Fact]
    public void M13_LoadingShowsATipInThePlayersLanguage()
    {
        Menu();
        Click(Maps + "1", "MenuScript.levelBttns", 1);
        Host.Frame();

        // The Russian tip list is a private field of Tips, so it is read by reflection from the
        // loading screen's component. The shown tip must be one of its entries.
        string[] russian = (string[])typeof(Tips).GetField("tipsListRu", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Get<Tips>("Canvas/Loading"));
        Assert.Contains(TextOf("Canvas/Loading/Tip"), russian);
    }

    [Fact]
    public void M14_MenuEntryIsLogged()
    {
        // Output captures everything logged while the menu loads, including the session start and
        // the menu events for both analytics services.
        string output = Output(Menu);

        Assert.Contains("Flurry: session started", output);
        Assert.Contains("Flurry: event Main menu", output);
        Assert.Contains("GoogleAnalytics: event Меню игры / Пользователь в меню", output);
        Assert.Contains("GoogleAnalytics: screen Пользователь вошёл в меню игры", output);
    }

    [Fact]
    public void M15_ScrollListsNeverRestAtAnEndAndWheelsFollowTheirCar()
    {
        Menu();
        Scrollbar scrollbar = Get<Scrollbar>("Canvas/Panels/Maps/ScrollRect/Scrollbar");
        // The map scrollbar is pulled back off its ends within a frame: 1 becomes 0.99 and 0
        // becomes 0.01.
        scrollbar.value = 1f;
        Host.Frame();
        Assert.Equal(0.99f, scrollbar.value);
        scrollbar.value = 0f;
        Host.Frame();
        Assert.Equal(0.01f, scrollbar.value);

        Click(Buttons + "Garage", "MenuScript.OnClickMenuButton", 1);
        Host.Frame();
        // A car image's colour is copied to its wheel on the next frame, so changing the image
        // colour also changes the wheel.
        Get<Image>(Cars + "1/Image").color = Color.red;
        Host.Frame();
        Assert.Equal(Color.red, Get<Image>(Cars + "1/Image/Wheel").color);
    }
}
