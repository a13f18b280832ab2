/*
 * Tracks thirteen achievements. Each one pairs a progress counter in dataControl with a slider, a
 * label, a reward button and a persisted claim flag. Start loads the flags from PlayerPrefs. Each
 * frame, Update runs SliderControl, ButtonControl and TextControl in that order, because
 * ButtonControl compares the slider values SliderControl has just set. Clicking a reward pays
 * Attention, Gold or items into dataControl, sets that flag to 1, then saves dataControl and all
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectControl : MonoBehaviour
{
    /// <summary>
    /// Supplies the progress counters that drive the sliders and receives every reward payout.
    /// </summary>
    public dataControl dataControl;
    /// <summary>
    /// Reward buttons, one per achievement; each must carry a Button component, because
    /// ButtonControl fetches it every frame.
    /// </summary>
    public GameObject DungClickCountB, GoldEarnCountB, AttentionEarnCountB, SnackBuyCountB, ShampooBuyCountB, ShampooUseCountB, SnackUseCountB, EyeillUseCountB, ParasiteUseCountB, BruiseUseCountB, SkinkillUseCountB, FeverUseCountB, AdaptCountB;

    /// <summary>
    /// Claim flags: 0 means unclaimed and 1 means the reward was taken. Only the value 1 is tested,
    /// and each flag is stored in PlayerPrefs under a key spelled exactly like its field.
    /// </summary>
    public int DungClear, GoldEarnClear, AttentionClear, SnackBuyClear, ShampooBuyClear, ShampooUseClear, SnackUseClear, EyeillClear, ParasiteUseClear, BruiseUseClear, SkinillClear, FeverClear, AdaptClear;

    /// <summary>
    /// SliderControl rewrites the range and value of every slider each frame, so limits set in the
    /// editor do not last.
    /// </summary>
    public Slider DungSlider, GoldEarnSlider, AttentionEarnSlider, SnackBuySlider, ShampooBuySlider, ShampooUseSlider, SnackUseSlider, EyeillUseSlider, ParasiteSlider, BruiseUseSlider, SkinillUseSlider, FeverUseSlider, AdaptSlider;
    /// <summary>
    /// Labels showing "name:current/target", rebuilt each frame from the slider values.
    /// </summary>
    public Text DungTxt, GoldEarnTxt, AttentionEarnTxt, SnackBuyTxt, ShampooBuyTxt, ShampooUseTxt, SnackUseTxt, EyeillUseTxt, ParasiteTxt, BruiseTxt, SkinillTxt, FeverTxt, AdaptTxt;

    /// <summary>
    /// Writes all thirteen flags even when only one changed. PlayerPrefs.Save is not called here,
    /// so the values reach disk when Unity flushes PlayerPrefs, for example on quit.
    /// </summary>
    public void SaveCollect()
    {
        PlayerPrefs.SetInt("DungClear", DungClear);
        PlayerPrefs.SetInt("GoldEarnClear", GoldEarnClear);
        PlayerPrefs.SetInt("AttentionClear", AttentionClear);
        PlayerPrefs.SetInt("SnackBuyClear", SnackBuyClear);
        PlayerPrefs.SetInt("ShampooBuyClear", ShampooBuyClear);
        PlayerPrefs.SetInt("ShampooUseClear", ShampooUseClear);
        PlayerPrefs.SetInt("SnackUseClear", SnackUseClear);
        PlayerPrefs.SetInt("EyeillClear", EyeillClear);
        PlayerPrefs.SetInt("ParasiteUseClear", ParasiteUseClear);
        PlayerPrefs.SetInt("BruiseUseClear", BruiseUseClear);
        PlayerPrefs.SetInt("SkinillClear", SkinillClear);
        PlayerPrefs.SetInt("FeverClear", FeverClear);
        PlayerPrefs.SetInt("AdaptClear", AdaptClear);
    }

    /// <summary>
    /// A missing key reads as 0, so a first launch starts with every reward unclaimed.
    /// </summary>
    public void LoadCollect()
    {
        DungClear = PlayerPrefs.GetInt("DungClear", 0);
        GoldEarnClear = PlayerPrefs.GetInt("GoldEarnClear", 0);
        AttentionClear = PlayerPrefs.GetInt("AttentionClear", 0);
        SnackBuyClear = PlayerPrefs.GetInt("SnackBuyClear", 0);
        ShampooBuyClear = PlayerPrefs.GetInt("ShampooBuyClear", 0);
        ShampooUseClear = PlayerPrefs.GetInt("ShampooUseClear", 0);
        SnackUseClear = PlayerPrefs.GetInt("SnackUseClear", 0);
        EyeillClear = PlayerPrefs.GetInt("EyeillClear", 0);
        ParasiteUseClear = PlayerPrefs.GetInt("ParasiteUseClear", 0);
        BruiseUseClear = PlayerPrefs.GetInt("BruiseUseClear", 0);
        SkinillClear = PlayerPrefs.GetInt("SkinillClear", 0);
        FeverClear = PlayerPrefs.GetInt("FeverClear", 0);
        AdaptClear = PlayerPrefs.GetInt("AdaptClear", 0);
    }


    /// <summary>
    /// None of the reward handlers checks progress or the flag. Only ButtonControl keeping the
    /// button non-interactable stops an early or repeated claim. This one pays 15 Attention.
    /// </summary>
    public void ClickDungB()
    {
        dataControl.Attention += 15;
        DungClear = 1;
        dataControl.Save();
        // dataControl is saved before the flags, so the payout and the claim are stored back to
        // back in the same click.
        SaveCollect();
    }

    public void ClickGoldEarnB()
    {
        // Pays 15 Attention, like the dung reward.
        dataControl.Attention += 15;
        GoldEarnClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    public void ClickAttentionEarnB()
    {
        // Pays 15 Attention as well.
        dataControl.Attention += 15;
        AttentionClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    public void ClickSnackBuyB()
    {
        // Pays 5 snack items into the SneckItem counter rather than currency.
        dataControl.SneckItem += 5;
        SnackBuyClear = 1;
        dataControl.Save();
        SaveCollect();
    }
    public void ClickShampooBuyB()
    {
        // Pays 15 Gold.
        dataControl.Gold += 15;
        ShampooBuyClear = 1;
        dataControl.Save();
        SaveCollect();
    }
    public void ClickShampooUseCountB()
    {
        // Pays 5 shampoo items.
        dataControl.ShampooItem += 5;
        ShampooUseClear =1;
        dataControl.Save();
        SaveCollect();
    }
    public void ClickSnackUseB()
    {
        // Pays 15 Attention.
        dataControl.Attention += 15;
        SnackUseClear =1;
        dataControl.Save();
        SaveCollect();
    }
    public void ClickEyeillUse()
    {
        // From here to the end, each treatment reward and the adoption reward pays 15 Gold.
        dataControl.Gold += 15;
        EyeillClear = 1;
        dataControl.Save();
        SaveCollect();
    }
    public void ClickParasite()
    {
        dataControl.Gold += 15;
        ParasiteUseClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    public void ClickBruiseB()
    {
        dataControl.Gold += 15;
        BruiseUseClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    public void ClickSkinillB()
    {
        dataControl.Gold += 15;
        SkinillClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    public void ClickFeverB()
    {
        dataControl.Gold += 15;
        FeverClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    public void ClickAdaptB()
    {
        // The progress for this reward is AdaptCount, which AdaptControl's click handlers
        // increment.
        dataControl.Gold += 15;
        AdaptClear = 1;
        dataControl.Save();
        SaveCollect();
    }

    /// <summary>
    /// Each achievement has two if blocks. The second runs after the first and overrides it
    /// whenever progress is short or the flag is 1. The button ends up enabled only when the slider
    /// value has reached maxValue and the flag is 0. For example, at 100/100 with DungClear 0 the
    /// button is enabled; after the claim sets DungClear to 1 it is disabled, even though the value
    /// stays at 100.
    /// </summary>
    public void ButtonControl()
    {
        // Slider.value is clamped to the slider range, so a count past the target, such as 130 of
        // 100, compares as exactly 100 and still passes.
        if (DungSlider.value >= DungSlider.maxValue)
        {
            DungClickCountB.GetComponent<Button>().interactable = true;
        }
        if (DungSlider.value < DungSlider.maxValue || DungClear == 1)
        {
            DungClickCountB.GetComponent<Button>().interactable = false;
        }

        if(GoldEarnSlider.value >= GoldEarnSlider.maxValue)
        {
            GoldEarnCountB.GetComponent<Button>().interactable = true;
        }
        if (GoldEarnSlider.value < GoldEarnSlider.maxValue || GoldEarnClear == 1)
        {
            GoldEarnCountB.GetComponent<Button>().interactable = false;
        }

        if (AttentionEarnSlider.value >= AttentionEarnSlider.maxValue)
        {
            AttentionEarnCountB.GetComponent<Button>().interactable = true;
        }
        if (AttentionEarnSlider.value < AttentionEarnSlider.maxValue || AttentionClear == 1)
        {
            AttentionEarnCountB.GetComponent<Button>().interactable = false;
        }

        if(SnackBuySlider.value >= SnackBuySlider.maxValue)
        {
            SnackBuyCountB.GetComponent<Button>().interactable = true;
        }
         if (SnackBuySlider.value < SnackBuySlider.maxValue || SnackBuyClear == 1)
        {
            SnackBuyCountB.GetComponent<Button>().interactable = false;
        }

        if(ShampooBuySlider.value >= ShampooBuySlider.maxValue)
        {
            ShampooBuyCountB.GetComponent<Button>().interactable = true;
        }
         if (ShampooBuySlider.value < ShampooBuySlider.maxValue || ShampooBuyClear == 1)
        {
            ShampooBuyCountB.GetComponent<Button>().interactable = false;
        }

        if (ShampooUseSlider.value >= ShampooUseSlider.maxValue)
        {
            ShampooUseCountB.GetComponent<Button>().interactable = true;
        }
         if (ShampooUseSlider.value < ShampooUseSlider.maxValue || ShampooUseClear == 1)
        {
            ShampooUseCountB.GetComponent<Button>().interactable = false;
        }

        if(SnackUseSlider.value >= SnackUseSlider.maxValue)
        {
            SnackUseCountB.GetComponent<Button>().interactable = true;
        }
         if (SnackUseSlider.value < SnackUseSlider.maxValue || SnackUseClear == 1)
        {
            SnackUseCountB.GetComponent<Button>().interactable = false;
        }

        if(EyeillUseSlider.value >= EyeillUseSlider.maxValue)
        {
            EyeillUseCountB.GetComponent<Button>().interactable = true;
        }
         if (EyeillUseSlider.value < EyeillUseSlider.maxValue || EyeillClear ==1)
        {
            EyeillUseCountB.GetComponent<Button>().interactable = false;
        }

        if(ParasiteSlider.value >= ParasiteSlider.maxValue)
        {
            ParasiteUseCountB.GetComponent<Button>().interactable = true;
        }
         if (ParasiteSlider.value < ParasiteSlider.maxValue || ParasiteUseClear == 1)
        {
            ParasiteUseCountB.GetComponent<Button>().interactable = false;
        }

        if (BruiseUseSlider.value >= BruiseUseSlider.maxValue)
        {
            BruiseUseCountB.GetComponent<Button>().interactable = true;
        }
         if (BruiseUseSlider.value < BruiseUseSlider.maxValue || BruiseUseClear == 1)
        {
            BruiseUseCountB.GetComponent<Button>().interactable = false;
        }

        if (SkinillUseSlider.value >= SkinillUseSlider.maxValue)
        {
            // The button field is spelled SkinkillUseCountB while the slider and flag use Skinill;
            // all three belong to the same achievement.
            SkinkillUseCountB.GetComponent<Button>().interactable = true;
        }
         if (SkinillUseSlider.value < SkinillUseSlider.maxValue || SkinillClear == 1)
        {
            SkinkillUseCountB.GetComponent<Button>().interactable = false;
        }

        if (FeverUseSlider.value >= FeverUseSlider.maxValue)
        {
            FeverUseCountB.GetComponent<Button>().interactable = true;
        }
         if (FeverUseSlider.value < FeverUseSlider.maxValue || FeverClear == 1)
        {
            FeverUseCountB.GetComponent<Button>().interactable = false;
        }

        if (AdaptSlider.value >= AdaptSlider.maxValue)
        {
            AdaptCountB.GetComponent<Button>().interactable = true;
        }
         if (AdaptSlider.value < AdaptSlider.maxValue || AdaptClear == 1)
        {
            AdaptCountB.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Child lookups follow the path &lt;name&gt;/RewardB/Text under this object. The child names
    /// are not the flag names: GoldEarnClear finds "Gold" and SkinillClear finds "Skin". If a child
    /// is renamed, Find returns null and the chained call throws. The label is only ever set to the
    /// done text and never reset, which matches flags that only move from 0 to 1.
    /// </summary>
    public void TextControl()
    {
        if (DungClear == 1)
        {
            transform.Find("Dung").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (GoldEarnClear == 1)
        {
            transform.Find("Gold").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (AttentionClear == 1)
        {
            transform.Find("Attention").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (SnackBuyClear == 1)
        {
            transform.Find("SnackBuy").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (ShampooBuyClear == 1)
        {
            transform.Find("ShampooBuy").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (ShampooUseClear == 1)
        {
            transform.Find("ShampooUse").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (SnackUseClear == 1)
        {
            transform.Find("SnackUse").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (EyeillClear == 1)
        {
            transform.Find("Eyeill").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (ParasiteUseClear == 1)
        {
            transform.Find("Parasite").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (BruiseUseClear == 1)
        {
            transform.Find("Bruise").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (SkinillClear == 1)
        {
            transform.Find("Skin").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (FeverClear == 1)
        {
            transform.Find("Fever").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
        if (AdaptClear == 1)
        {
            transform.Find("Adapt").transform.Find("RewardB").transform.Find("Text").GetComponent<Text>().text = "완료!";
        }
    }

    /// <summary>
    /// Each block pins the minimum at 0, copies the counter from dataControl and fixes the target.
    /// The targets are 100 dung clicks, 150 gold earnings, 250 attention uses, 80 purchases of each
    /// item, 60 uses of each item, 20 of each treatment and 10 adoptions.
    /// </summary>
    public void SliderControl()
    {

        DungSlider.minValue = 0;
        // The value is assigned before maxValue, so it is clamped by the range left from the
        // previous frame. From the second frame on that range is already 0 to 100.
        DungSlider.value = dataControl.DungClickCount;
        DungSlider.maxValue = 100;
        // The slider value is a float. A count of 42 prints as "42", so the label reads
        // name:42/100.
        DungTxt.text = "똥치우기:" + DungSlider.value + "/" + DungSlider.maxValue;

        GoldEarnSlider.minValue = 0;
        GoldEarnSlider.value = dataControl.GoldEarnCount;
        GoldEarnSlider.maxValue = 150;
        GoldEarnTxt.text = "골드얻기:" + GoldEarnSlider.value + "/" + GoldEarnSlider.maxValue;

        AttentionEarnSlider.minValue = 0;
        AttentionEarnSlider.value = dataControl.AttentionEarnCount;
        AttentionEarnSlider.maxValue = 250;
        AttentionEarnTxt.text = "관심도사용:" + AttentionEarnSlider.value + "/" + AttentionEarnSlider.maxValue;

        SnackBuySlider.minValue = 0;
        SnackBuySlider.value = dataControl.SnackBuyCount;
        SnackBuySlider.maxValue = 80;
        SnackBuyTxt.text = "간식구매:" + SnackBuySlider.value + "/" + SnackBuySlider.maxValue;

        ShampooBuySlider.minValue = 0;
        ShampooBuySlider.value = dataControl.ShampooBuyCount;
        ShampooBuySlider.maxValue = 80;
        ShampooBuyTxt.text = "샴푸구매:" + ShampooBuySlider.value + "/" + ShampooBuySlider.maxValue;

        ShampooUseSlider.minValue = 0;
        ShampooUseSlider.value = dataControl.ShampooUseCount;
        ShampooUseSlider.maxValue = 60;
        ShampooUseTxt.text = "샴푸사용:" + ShampooUseSlider.value + "/" + ShampooUseSlider.maxValue;

        SnackUseSlider.minValue = 0;
        SnackUseSlider.value = dataControl.SnackUseCount;
        SnackUseSlider.maxValue = 60;
        SnackUseTxt.text = "간식사용:" + SnackUseSlider.value + "/" + SnackUseSlider.maxValue;

        EyeillUseSlider.minValue = 0;
        EyeillUseSlider.value = dataControl.EyeillUseCount;
        EyeillUseSlider.maxValue = 20;
        EyeillUseTxt.text = "눈병치료:" + EyeillUseSlider.value + "/" + EyeillUseSlider.maxValue;

        ParasiteSlider.minValue = 0;
        ParasiteSlider.value = dataControl.ParasiteUseCount;
        ParasiteSlider.maxValue = 20;
        ParasiteTxt.text = "사상충치료:" + ParasiteSlider.value + "/" + ParasiteSlider.maxValue;

        BruiseUseSlider.minValue = 0;
        BruiseUseSlider.value = dataControl.BruiseUseCount;
        BruiseUseSlider.maxValue = 20;
        BruiseTxt.text = "멍치료:" + BruiseUseSlider.value + "/" + BruiseUseSlider.maxValue;

        SkinillUseSlider.minValue = 0;
        // The counter read here is dataControl.SkinkillUseCount, spelled with the extra k.
        SkinillUseSlider.value = dataControl.SkinkillUseCount;
        SkinillUseSlider.maxValue = 20;
        SkinillTxt.text = "피부병치료:" + SkinillUseSlider.value + "/" + SkinillUseSlider.maxValue;

        FeverUseSlider.minValue = 0;
        FeverUseSlider.value = dataControl.FeverUseCount;
        FeverUseSlider.maxValue = 20;
        FeverTxt.text = "고열치료:" + FeverUseSlider.value + "/" + FeverUseSlider.maxValue;

        AdaptSlider.minValue = 0;
        // The count includes the free Mix adoption, because ClickTakeMix also increments
        // AdaptCount.
        AdaptSlider.value = dataControl.AdaptCount;
        AdaptSlider.maxValue = 10;
        AdaptTxt.text = "입양:" + AdaptSlider.value + "/" + AdaptSlider.maxValue;
    }

    void Start()
    {
        // Flags are loaded before the first Update, so claimed rewards show as disabled and done
        // from the first frame.
        LoadCollect();
    }

    void Update()
    {
        // SliderControl must run first: ButtonControl reads the slider values it sets, and
        // TextControl only relabels buttons whose flags are already 1.
        SliderControl();
        ButtonControl();
        TextControl();
    }
}
