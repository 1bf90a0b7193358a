/*
 * Runs the main menu. On wake it seeds first-run PlayerPrefs, shows the daily reward once per app
 * launch, and disables bonus-video buttons still inside their three-hour cooldown. The
 * video-finished callback credits coins or dollars using the index that RewardsVideoPlay stored
 * just before the ad was shown. PlayerPrefs hold all shared state, and Update copies both balances
 * into the UI every frame. Button handlers switch panels, buy coins for dollars, toggle sound and
 * load the level scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class MenuScript : MonoBehaviour, INonSkippableVideoAdListener
{
    /// <summary>
    /// The field is static, so it keeps its value when the scene reloads. The daily reward check
    /// therefore runs once per app launch, not on every return to the menu.
    /// </summary>
    public static bool isFirstLoad = true;
    public GameObject MenuList;
    public GameObject Panels;
    public GameObject levelChanger;
    public GameObject TuningPanel;
    public GameObject RewardPanel;
    public GameObject ShopPanel;
    public GameObject BonusPanel;
    public GameObject LoadingMessage;
    public Text coinText;
    public Text dollarsCount;
    public Image SoundButton;
    public string[] levels;
    public AudioClip buySound;

    string appKey = "YOUR_APP_KEY";
    /// <summary>
    /// Records which of the three coin videos have finished. The array is not saved, so the dollar
    /// video unlocks only when all three finish during one stay in the menu.
    /// </summary>
    bool[] isLook = new bool[3];
    /// <summary>
    /// Nothing here clears this flag. Once it is set, every later finished video in the same menu
    /// stay is credited as the dollar video.
    /// </summary>
    bool isDollarVideo = false;
    public static bool isInternetConnections;
    GameObject blockedMovie;
    int numOfVideo;

    void Awake()
    {

        Analytics.FlurryAndroid.SetLogEnabled(true);
        Analytics.Flurry.Instance.StartSession("YOUR_FLURRY_API_KEY", "YOUR_FLURRY_API_KEY");
        Analytics.Flurry.Instance.LogEvent("Main menu");
        Appodeal.setNonSkippableVideoCallbacks(this);
        Appodeal.initialize(appKey, Appodeal.NON_SKIPPABLE_VIDEO);
        // A missing Coins key marks a first run. In that case the default balances, tuning
        // strings, reward streak and video times are each written once.
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 200);
            PlayerPrefs.SetInt("Dollars", 5);
            PlayerPrefs.SetInt("Car", 0);
            PlayerPrefs.SetString("Tuning0", "0f0f0f0f0f0");
            PlayerPrefs.SetString("Tuning1", "1f2f3f1f1f1");
            PlayerPrefs.SetString("Tuning2", "2f4f2f0f2f2");
            PlayerPrefs.SetString("Tuning3", "3f4f4f2f0f1");
            PlayerPrefs.SetString("Tuning4", "4f3f5f2f3f3");
            PlayerPrefs.SetString("LastTimePlayed", "01/01/2000");
            // Holds five daily reward slots, each 0 (not taken) or 1 (taken), separated by dots.
            PlayerPrefs.SetString("Reward", "0.0.0.0.0");

            // When each bonus video was last watched; a date far in the past leaves them all free.
            PlayerPrefs.SetString("MovieC1", "01/01/2000");
            PlayerPrefs.SetString("MovieC2", "01/01/2000");
            PlayerPrefs.SetString("MovieC3", "01/01/2000");
            PlayerPrefs.SetString("MovieD", "01/01/2000");

            Save();
        }

        // A flag is added only where none exists yet, so levels already bought through
        // StarsDisplay stay open.
        for (int i = 2; i < 7; i++)
        {
            if (!PlayerPrefs.HasKey("IsLevel" + i + "Opened"))
                PlayerPrefs.SetInt("IsLevel" + i + "Opened", 0);
        }

        if (isFirstLoad)
        {
            print("FirstLoad");
            CheckDate();
            isFirstLoad = false;

        }
        else
            print("MOVIE");

        // Follows a fixed path through the Canvas. The parent of LOCKED is the dollar video
        // button, which is child 0 of its grandparent. Children 1 to 3 of that grandparent are the
        // coin-video buttons.
        blockedMovie = GameObject.Find("Canvas").transform.FindChild("Panels").FindChild("BonusPanel").
            FindChild("ScollRect").GetChild(0).GetChild(0).FindChild("LOCKED").gameObject;

        CheckDateForBonusVideo();

    }

    public void onNonSkippableVideoLoaded()
    {
        print("Video loaded");
    }

    public void onNonSkippableVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onNonSkippableVideoShown()
    {

        print("Video shown");
    }

    public void onNonSkippableVideoClosed()
    {

        print("Video closed");

    }

    public void onNonSkippableVideoFinished()
    {
        // Date and time, in the current culture, as CheckDateForBonusVideo reads them back.
        string timeFromClick = DateTime.Now.ToString();

        // A coin video n adds 200 coins, disables button n + 1 and saves the time under MovieC(n +
        // 1). For example, video 0 uses button 1 and MovieC1.
        if(!isDollarVideo)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 200);
            blockedMovie.transform.parent.parent.GetChild(numOfVideo + 1).GetComponent<Button>().interactable = false;
            PlayerPrefs.SetString("MovieC" + (numOfVideo + 1), timeFromClick);
        }
        else
        {
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") + 1);
            blockedMovie.transform.parent.GetComponent<Button>().interactable = false;
            PlayerPrefs.SetString("MovieD", timeFromClick);
        }

        if (numOfVideo < isLook.Length)
        isLook[numOfVideo] = true;

        // When the third coin video finishes, the dollar button is re-enabled and its lock overlay
        // is hidden. The isDollarVideo test stops this from running a second time.
        if (isLook[0] && isLook[1] && isLook[2] && !isDollarVideo)
        {
            isDollarVideo = true;
            blockedMovie.transform.parent.GetComponent<Button>().interactable = true;
            blockedMovie.gameObject.SetActive(false);
        }

        print("onNonSkippableVideoFinished");
    }

    bool CheckForInternetConnection()
    {
        try
        {
            using (var client = new System.Net.WebClient())

            using (client.OpenRead("http://www.google.com"))
            {
                return true;
            }
        }

        catch
        {
            return false;
        }
    }

    public void LookAdvert()
    {
        Appodeal.show(Appodeal.NON_SKIPPABLE_VIDEO);
    }

    /// <summary>
    /// Disables each bonus button whose saved watch time is within 180 minutes of now, in either
    /// direction. Example: a video watched at 10:00 keeps its button off at 12:30 (150 minutes) but
    /// not at 13:30 (210 minutes).
    /// </summary>
    void CheckDateForBonusVideo()
    {
        DateTime date = DateTime.Now;

        print(date);

        DateTime c1End = Convert.ToDateTime(PlayerPrefs.GetString("MovieC1"));

        DateTime c2End = Convert.ToDateTime(PlayerPrefs.GetString("MovieC2"));

        DateTime c3End = Convert.ToDateTime(PlayerPrefs.GetString("MovieC3"));


        DateTime dEnd = Convert.ToDateTime(PlayerPrefs.GetString("MovieD"));


        // Whole dates are compared, so a watch on an earlier day at the same hour does not count.
        if (Math.Abs((date - c1End).TotalMinutes) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(1).GetComponent<Button>().interactable = false;
        }

        if (Math.Abs((date - c2End).TotalMinutes) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(2).GetComponent<Button>().interactable = false;
        }

        if (Math.Abs((date - c3End).TotalMinutes) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(3).GetComponent<Button>().interactable = false;
        }

        if (Math.Abs((date - dEnd).TotalMinutes) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(0).GetComponent<Button>().interactable = false;
        }


    }


    /// <summary>
    /// The index must be stored before the ad is shown, because the finish callback reads
    /// numOfVideo to choose the reward.
    /// </summary>
    public void RewardsVideoPlay(int numVideo)
    {
        numOfVideo = numVideo;
        LookAdvert();
    }

    /// <summary>
    /// Decides whether today's daily reward is due, advances the five-slot streak, pays the reward
    /// and shows the reward panel in place of the menu.
    /// </summary>
    void CheckDate()
    {
        bool isTime = false;

        DateTime nowDate = DateTime.Now;
        DateTime lastTimeDate = Convert.ToDateTime(PlayerPrefs.GetString("LastTimePlayed"));

        // The reward is due when the year or month differs, or when the day is later in the same
        // month. VideoLooks is set to 5 only in the later-day case.
        if (nowDate.Year == lastTimeDate.Year)
        {
            if (nowDate.Month == lastTimeDate.Month)
            {
                if (nowDate.Day > lastTimeDate.Day)
                {
                    isTime = true;
                    PlayerPrefs.SetInt("VideoLooks", 5);
                }

            }
            else
            {
                isTime = true;
            }
        }
        else
        {
            isTime = true;
        }


        // Calendar dates are subtracted here. Example: last played on the 3rd and now the 5th
        // gives a gap of 2 days, so every slot is cleared before one is opened.
        if ((nowDate.Date - lastTimeDate.Date).TotalDays > 1)
        {
            PlayerPrefs.SetString("Reward", "0.0.0.0.0");
        }

        string[] stringsOfIntegers = PlayerPrefs.GetString("Reward").Split('.');

        if (isTime)
        {
            // The new time is saved only when a reward is paid. A later launch on the same day
            // therefore finds isTime false.
            PlayerPrefs.SetString("LastTimePlayed", nowDate.ToString());
            levelChanger.gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(false);
            coinText.transform.parent.gameObject.SetActive(false);
            RewardPanel.gameObject.SetActive(true);
            int numOfOpen = 0;



            // Opens the first untaken slot. Filling the fifth slot saves all zeros so the next day
            // starts again at slot 0, but the local array keeps the 1 so today's stars still show.
            // Example: 1.1.0.0.0 becomes 1.1.1.0.0 and numOfOpen is 2.
            for (int i = 0; i < 5; i++)
            {
                if (int.Parse(stringsOfIntegers[i]) == 0)
                {
                    stringsOfIntegers[i] = "1";
                    numOfOpen = i;
                    if (i == 4)
                        PlayerPrefs.SetString("Reward", "0.0.0.0.0");
                    else
                    PlayerPrefs.SetString("Reward", stringsOfIntegers[0] + "." + stringsOfIntegers[1] + "." + stringsOfIntegers[2] + "." + stringsOfIntegers[3] + "." + stringsOfIntegers[4]);
                    break;
                }
            }



            Image[] stars = new Image[5];
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i] = RewardPanel.transform.GetChild(1).GetChild(i).GetComponent<Image>();
            }

            
            // Slots 1 and 4 pay dollars and the other slots pay coins. The amount is parsed from
            // the text under that slot's panel item.
            if (numOfOpen == 1 || numOfOpen == 4)
                PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") + int.Parse(RewardPanel.transform.GetChild(1)
                    .GetChild(numOfOpen).GetChild(1).GetComponent<Text>().text));
            else
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + int.Parse(RewardPanel.transform.GetChild(1)
                    .GetChild(numOfOpen).GetChild(1).GetComponent<Text>().text));


            for (int i = 0; i < 5; i++)
            {
                if (int.Parse(stringsOfIntegers[i]) == 1)
                    stars[i].color = Color.green;
                else
                    stars[i].color = Color.yellow;
            }
        }
    }

    public void RewardOk()
    {
        levelChanger.gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(true);
        coinText.transform.parent.gameObject.SetActive(true);
        RewardPanel.gameObject.SetActive(false);
    }

    void Update()
    {
        
        // Balances are read from PlayerPrefs every frame, so a change made by any method shows up
        // on the next frame.
        coinText.text = PlayerPrefs.GetInt("Coins").ToString();
        dollarsCount.text = PlayerPrefs.GetInt("Dollars").ToString();
        
        if(Input.GetKeyDown(KeyCode.D))
        {
            print("deleted");
            PlayerPrefs.DeleteAll();
        }
         
    }

    void Save()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each case shows one panel and hides the other three: 0 is the level list, 1 tuning, 2 shop,
    /// 3 bonus. Case 4 quits, and any other value does nothing.
    /// </summary>
    public void OnClickMenuButton(int menuItem)
    {
        switch (menuItem)
        {
            case 0:

                if (levelChanger.gameObject.activeInHierarchy == false)
                    levelChanger.gameObject.SetActive(true);

                if (TuningPanel.gameObject.activeInHierarchy == true)
                    TuningPanel.gameObject.SetActive(false);

                if (ShopPanel.gameObject.activeInHierarchy == true)
                    ShopPanel.gameObject.SetActive(false);

                if (BonusPanel.gameObject.activeInHierarchy == true)
                    BonusPanel.gameObject.SetActive(false);

                break;

            case 1:

                if (levelChanger.gameObject.activeInHierarchy == true)
                    levelChanger.gameObject.SetActive(false);

                if (TuningPanel.gameObject.activeInHierarchy == false)
                    TuningPanel.gameObject.SetActive(true);

                if (ShopPanel.gameObject.activeInHierarchy == true)
                    ShopPanel.gameObject.SetActive(false);

                if (BonusPanel.gameObject.activeInHierarchy == true)
                    BonusPanel.gameObject.SetActive(false);

                TuningPanel.transform.GetChild(0).gameObject.SetActive(false);
                TuningPanel.transform.GetChild(1).gameObject.SetActive(true);

                break;

            case 2:

                if (levelChanger.gameObject.activeInHierarchy == true)
                    levelChanger.gameObject.SetActive(false);

                if (TuningPanel.gameObject.activeInHierarchy == true)
                    TuningPanel.gameObject.SetActive(false);

                if (BonusPanel.gameObject.activeInHierarchy == true)
                    BonusPanel.gameObject.SetActive(false);

                if (ShopPanel.gameObject.activeInHierarchy == false)
                    ShopPanel.gameObject.SetActive(true);


                break;

            case 3:

                if (levelChanger.gameObject.activeInHierarchy == true)
                    levelChanger.gameObject.SetActive(false);

                if (TuningPanel.gameObject.activeInHierarchy == true)
                    TuningPanel.gameObject.SetActive(false);

                if (BonusPanel.gameObject.activeInHierarchy == false)
                    BonusPanel.gameObject.SetActive(true);

                if (ShopPanel.gameObject.activeInHierarchy == true)
                    ShopPanel.gameObject.SetActive(false);

                break;

            case 4:
                Application.Quit();
                break;

        }
    }
    public void OnClickExit()
    {

    }


    /// <summary>
    /// The level is passed to Interface before LoadScene, so it is already set when objects in the
    /// next scene wake.
    /// </summary>
    public void levelBttns(int level)
    {
        MenuList.gameObject.SetActive(false);
        Panels.gameObject.SetActive(false);
        LoadingMessage.gameObject.SetActive(true);
        Interface.SetLevel (level);
		SceneManager.LoadScene (1);

    }

    /// <summary>
    /// Sound.Enabled is static, so the choice lasts across scenes. While sound is off, the button
    /// is drawn at alpha 100 out of 255.
    /// </summary>
    public void SetSound()
    {
		if (Sound.Enabled)
		{
			Sound.Enabled = false;
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Stop();
			SoundButton.color = new Color32 (255, 255, 255, 100);
		}
		else
		{
			Sound.Enabled = true;
			GameObject.Find ("Main Camera").GetComponent<AudioSource>().Play();
			SoundButton.color = new Color32 (255, 255, 255, 255);
		}

    }

    /// <summary>
    /// Stores the quit time so that CheckDate on the next launch compares against it. Save writes
    /// PlayerPrefs to disk.
    /// </summary>
    void OnApplicationQuit()
    {
        DateTime nowDate = DateTime.Now;
        PlayerPrefs.SetString("LastTimePlayed", nowDate.ToString());

        Save();

    }

    /// <summary>
    /// Reads the coin amount and dollar price from the texts of shop item numberOfOrder. Example:
    /// 500 coins for 3 dollars, with 5 dollars held, leaves 2 dollars and adds 500 coins. With only
    /// 2 dollars, nothing changes.
    /// </summary>
    public void TryToBuyCoins(int numberOfOrder)
    {
        Transform shopItems = GameObject.Find("Canvas").transform.FindChild("Panels").GetChild(2).GetChild(1).GetChild(0).GetChild(1);
        int coins = int.Parse(shopItems.GetChild(numberOfOrder).GetChild(0).GetChild(0).GetComponent<Text>().text);
        int dollars = int.Parse(shopItems.GetChild(numberOfOrder).GetChild(1).GetChild(0).GetComponent<Text>().text);
        if (dollars <= PlayerPrefs.GetInt("Dollars"))
        {
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - dollars);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coins);
        }
    }

}

public class Sound
{
	public static bool Enabled = true;
}
