/*
 * Grants a random reward after a rewarded video finishes, then locks the ad button behind a
 * two-minute countdown. Start initializes the Advertisement SDK. ShowRewardedAd plays the video
 * with HandleShowResult as its callback, and a finished view calls WatchCompleteControl, which
 * adds to dataControl, saves and shows the reward popup. ClickRewardB closes the popup and starts
 * TimeSpan at 120, which Update counts down and prints as mm:ss.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Commercial : MonoBehaviour
{
    public dataControl dataControl;
    public GameObject ClickCommercial;
    public GameObject WatchCompleteObj;
    public GameObject CommercialP;
    public Text WatchCompleteTxt;
    /// <summary>
    /// Seconds left before the ad button is enabled again; 0 means ready.
    /// </summary>
    public float TimeSpan;
    public Text EndCommercialtimeTxt;
    public Image RewardImage;
    public Image[] Images = new Image[3];

    public void WatchCompleteControl()
    {
        // Random.Range with ints excludes the upper bound, so the roll is 0..98. 0-30 adds 10
        // Attention, 31-60 adds 5 snacks and 61-98 adds 30 gold, and exactly one branch runs.
        int RandomNumber = Random.Range(0, 99);

        if (RandomNumber>=0&&RandomNumber<=30)
        {
            RewardImage.GetComponent<Image>().sprite = Images[0].GetComponent<Image>().sprite;
            WatchCompleteTxt.text = "보상으로 '관심도+10'을 받으셨습니다!";
            dataControl.Attention += 10;
            dataControl.Save();
            WatchCompleteObj.SetActive(true);

        }

        if (RandomNumber > 30 && RandomNumber <= 60)
        {
            RewardImage.GetComponent<Image>().sprite = Images[1].GetComponent<Image>().sprite;
            WatchCompleteTxt.text = "보상으로 '간식+5'을 받으셨습니다!";
            dataControl.SneckItem += 5;
            dataControl.Save();
            WatchCompleteObj.SetActive(true);
        }

        if (RandomNumber > 60 && RandomNumber <= 99)
        {
            RewardImage.GetComponent<Image>().sprite = Images[2].GetComponent<Image>().sprite;
            WatchCompleteTxt.text = "보상으로 '30G'을 받으셨습니다!";
            dataControl.Gold += 30;
            dataControl.Save();
            WatchCompleteObj.SetActive(true);
        }
    }

    public void ClickRewardB()
    {
        // Starts the 120-second cooldown that Update counts down.
        TimeSpan = 120;
        WatchCompleteObj.SetActive(false);
        CommercialP.SetActive(false);
    }

    public void Update()
    {
        if(TimeSpan > 0)
        {
            TimeSpan -= Time.deltaTime;
            ClickCommercial.GetComponent<Button>().interactable = false;
        }

        // At exactly 0 neither branch touches the button; overshoot below 0 is clamped, so the
        // display never shows negative time.
        if(TimeSpan < 0)
        {
            TimeSpan = 0;
            ClickCommercial.GetComponent<Button>().interactable = true;
        }

        // Example: 75.4 seconds gives 1 minute and 15 seconds, shown as "01:15".
        int TimeSpanToMinute = Mathf.FloorToInt(TimeSpan / 60.0f);
        int TimeSpanToSecond = Mathf.FloorToInt(TimeSpan % 60.0f);

        EndCommercialtimeTxt.text = TimeSpanToMinute.ToString("00") + ":" + TimeSpanToSecond.ToString("00");
    }


    private const string android_game_id = "YOUR_ANDROID_GAME_ID";
    private const string ios_game_id = "YOUR_IOS_GAME_ID";

    void Start()
    {
        TimeSpan = 0;
        Initialize();
    }

    void Initialize()
    {
        Advertisement.Initialize(android_game_id);
    }

    private const string rewarded_video_id = "rewardedVideo"; // 리워드 광고에 쓰이는 ID

    public void ShowRewardedAd()
    {
        // When no video is ready, the call does nothing and no reward follows.
        if (Advertisement.IsReady(rewarded_video_id))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options); // rewarded_video_id 광고 시청 후 options 실행
        }
    }

    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view grants a reward; a skipped or failed view gives nothing.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                WatchCompleteControl();
                

                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:
                break;
        }
    }

}
