/*
 * Shows five bonus event objects once the game data passes thresholds, and remembers which ones
 * were claimed. Each click handler adds a reward to dataControl, saves it, sets its flag to 2 and
 * writes all five flags to PlayerPrefs. LoadEvent restores the flags at Start. EventObjControl
 * runs every frame and hides any claimed event, even while its threshold still holds.
 */
using UnityEngine;

public class EventControl : MonoBehaviour
{
    public dataControl dataControl;

    public GameObject ToyEventObj;
    public GameObject SnackEventObj;
    public GameObject HouseEventObj;
    public GameObject GoldEventObj;
    public GameObject AttentionEventObj;

    /// <summary>
    /// Each flag is 0 by default and 2 once claimed; no other value is written.
    /// </summary>
    public int isToyEvent;
    public int isSnackEvent;
    public int isHouseEvent;
    public int isGoldEvent;
    public int isAttentionEvent;

    public void Start()
    {
        LoadEvent();
    }

    public void SaveEvent()
    {
        PlayerPrefs.SetInt("isToyEvent", isToyEvent);
        PlayerPrefs.SetInt("isSnackEvent", isSnackEvent);
        PlayerPrefs.SetInt("isHouseEvent", isHouseEvent);
        PlayerPrefs.SetInt("isGoldEvent", isGoldEvent);
        PlayerPrefs.SetInt("isAttentionEvent", isAttentionEvent);
    }

    public void LoadEvent()
    {
        isToyEvent = PlayerPrefs.GetInt("isToyEvent", 0);
        isSnackEvent = PlayerPrefs.GetInt("isSnackEvent", 0);
        isHouseEvent = PlayerPrefs.GetInt("isHouseEvent", 0);
        isGoldEvent = PlayerPrefs.GetInt("isGoldEvent", 0);
        isAttentionEvent = PlayerPrefs.GetInt("isAttentionEvent", 0);
    }

    public void ClickToyEvent()
    {
        dataControl.AttentionEarnCount += 10;
        dataControl.Attention += 10;
        dataControl.Save();
        isToyEvent = 2;
        SaveEvent();
    }

    public void ClickSnackEvent()
    {
        dataControl.AttentionEarnCount += 15;
        dataControl.Attention += 15;
        dataControl.Save();
        isSnackEvent = 2;
        SaveEvent();
    }

    public void ClickHouseEvent()
    {
        dataControl.AttentionEarnCount += 20;
        dataControl.Attention += 20;
        dataControl.Save();
        isHouseEvent = 2;
        SaveEvent();
    }

    public void ClickGoldEvent()
    {
        dataControl.AttentionEarnCount += 25;
        dataControl.Attention += 25;
        dataControl.Save();
        isGoldEvent = 2;
        SaveEvent();
    }

    /// <summary>
    /// This handler pays 50 gold rather than attention.
    /// </summary>
    public void ClickAttentionEvent()
    {
        dataControl.GoldEarnCount += 50;
        dataControl.Gold += 50;
        dataControl.Save();
        isAttentionEvent = 2;
        SaveEvent();
    }

    /// <summary>
    /// Showing comes before hiding, so a claimed event switched on by its threshold is switched off
    /// again in the same frame. An object once shown stays active if its value later falls back,
    /// for example Gold dropping from 150 to 100. Toy needs 3 or more, and House must be exactly 2.
    /// Each threshold that is met rewrites the unchanged flags.
    /// </summary>
    public void EventObjControl()
    {
        if (dataControl.Toy > 2) { ToyEventObj.SetActive(true);  SaveEvent(); }
        if (dataControl.SneckItem >= 10) { SnackEventObj.SetActive(true); SaveEvent(); }
        if (dataControl.House == 2) { HouseEventObj.SetActive(true);  SaveEvent(); }
        if (dataControl.Gold >= 150) { GoldEventObj.SetActive(true); SaveEvent(); }
        if (dataControl.Attention >= 30) { AttentionEventObj.SetActive(true); SaveEvent(); }

        if (isToyEvent == 2) { ToyEventObj.SetActive(false); }
        if (isSnackEvent == 2) { SnackEventObj.SetActive(false); }
        if (isHouseEvent == 2) { HouseEventObj.SetActive(false); }
        if (isGoldEvent == 2) { GoldEventObj.SetActive(false); }
        if (isAttentionEvent == 2) { AttentionEventObj.SetActive(false); }
    }

    public void Update()
    {
        EventObjControl();
    }
}
