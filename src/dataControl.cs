/*
 * Holds the player's saved progress (attention, gold, item levels, owned dogs and usage counters),
 * persists it through PlayerPrefs and reflects it in the scene. Awake loads every value and then
 * activates the toy and furniture objects for the loaded levels. Each frame, Update runs the
 * attention timer, which adds one Attention, plays a sound and animation, and saves whenever
 * MakeLoveTime reaches zero. It then refreshes the slider, the attention and gold text, and the
 * dog objects. Other scripts, such as the ad reward code, change fields directly and then call
 * Save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class dataControl : MonoBehaviour
{
    public SoundControl soundControl;
    public Animator AttentionUpAni;
    /// <summary>
    /// A float so that fractional values can be displayed, although the timer only adds whole
    /// points.
    /// </summary>
    public float Attention;
    public int Gold;

    /// <summary>
    /// Item counts; for the toy, house, cushion and toilet fields the value is a level that sets
    /// how many scene objects the matching Show method activates.
    /// </summary>
    public int HugItem;
    public int RubItem;
    public int SneckItem;
    public int ShampooItem;
    public int BrushItem;
    public int Toy;
    public int Toy2;
    public int Toy4;
    public int Toy5;
    public int Cousion;
    public int Toilet;
    public int House;
    public int House3;

    public GameObject AnnounceTxtObj;
    public Text AnnounceTxt;
    public Animator AnnounceTxtAni;

    public GameObject Mix;
    public GameObject Martise;
    public GameObject Bigle;
    public GameObject Pome;
    public GameObject Jindo;
    public GameObject Welci;

    /// <summary>
    /// Ownership flags; DogsShow treats only the value 1 as owned.
    /// </summary>
    public int HaveMix;
    public int HaveMartise;
    public int HaveBigle;
    public int HavePome;
    public int HaveJindo;
    public int HaveWelci;

    /// <summary>
    /// Timer period in seconds; MakeLoveTime is the time left in the current period and is never
    /// saved.
    /// </summary>
    public float SetMakeLoveTime;
    public float MakeLoveTime;

    public Text AttentionUi;
    public Text GoldUi;
    public GameObject Toy1Obj;
    public GameObject Toy2Obj;
    public GameObject Toy3Obj;
    public GameObject Toy21Obj;
    public GameObject Toy22Obj;
    public GameObject Toy23Obj;
    public GameObject Toy4Obj;
    public GameObject Toy41Obj;
    public GameObject Toy5Obj;
    public GameObject Toy51Obj;
    public GameObject House1Obj;
    public GameObject House2Obj;
    public GameObject House3Obj;
    public GameObject House31Obj;
    public GameObject House32Obj;
    public GameObject Cousion1Obj;
    public GameObject Cousion2Obj;
    public GameObject Cousion3Obj;
    public GameObject ToiletObj;

    public int DungClickCount;
    public int GoldEarnCount;
    public float AttentionEarnCount;
    public int SnackBuyCount;
    public int ShampooBuyCount;
    public int ShampooUseCount;
    public int SnackUseCount;
    public int EyeillUseCount;
    public int ParasiteUseCount;
    public int BruiseUseCount;
    public int SkinkillUseCount;
    public int FeverUseCount;
    public int AdaptCount;

    public Slider AttentionSlider;

    /// <summary>
    /// Adds 10 gold and 10 Attention without calling Save, so the change is kept only if something
    /// saves afterwards.
    /// </summary>
    public void CheatCode()
    {
        Gold = Gold + 10;
        Attention = Attention + 10;

    }

    /// <summary>
    /// Every key written here must match the key read in Load exactly, including the leading space
    /// in the two buy-count keys, or that value reloads as 0.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("DungClickCount", DungClickCount);
        PlayerPrefs.SetInt("GoldEarnCount", GoldEarnCount);
        PlayerPrefs.SetFloat("AttentionEarnCount", AttentionEarnCount);
        PlayerPrefs.SetInt(" SnackBuyCount", SnackBuyCount);
        PlayerPrefs.SetInt(" ShampooBuyCount", ShampooBuyCount);
        PlayerPrefs.SetInt("ShampooUseCount", ShampooUseCount);
        PlayerPrefs.SetInt("SnackUseCount", SnackUseCount);
        PlayerPrefs.SetInt("EyeillUseCount", EyeillUseCount);
        PlayerPrefs.SetInt("ParasiteUseCount", ParasiteUseCount);
        PlayerPrefs.SetInt("BruiseUseCount", BruiseUseCount);
        PlayerPrefs.SetInt("SkinkillUseCount", SkinkillUseCount);
        PlayerPrefs.SetInt("FeverUseCount", FeverUseCount);
        PlayerPrefs.SetInt("AdaptCount", AdaptCount);

        PlayerPrefs.SetInt("HaveMix", HaveMix);
        PlayerPrefs.SetInt("HaveMartise", HaveMartise);
        PlayerPrefs.SetInt("HaveBigle", HaveBigle);
        PlayerPrefs.SetInt("HavePome", HavePome);
        PlayerPrefs.SetInt("HaveJindo", HaveJindo);
        PlayerPrefs.SetInt("HaveWelci", HaveWelci);

        PlayerPrefs.SetFloat("Attention", Attention);
        PlayerPrefs.SetInt("Gold", Gold);

        PlayerPrefs.SetInt("HugItem", HugItem);
        PlayerPrefs.SetInt("RubItem", RubItem);
        PlayerPrefs.SetInt("SneckItem", SneckItem);
        PlayerPrefs.SetInt("ShampooItem", ShampooItem);
        PlayerPrefs.SetInt("BrushItem", BrushItem);
        PlayerPrefs.SetInt("Toy", Toy);
        PlayerPrefs.SetInt("Toy2", Toy2);
        PlayerPrefs.SetInt("Toy4", Toy4);
        PlayerPrefs.SetInt("Toy5", Toy5);
        PlayerPrefs.SetInt("Cousion", Cousion);
        PlayerPrefs.SetInt("Toilet", Toilet);
        PlayerPrefs.SetInt("House", House);
        PlayerPrefs.SetInt("House3", House3);
    }


    /// <summary>
    /// Any missing key falls back to 0, so a first run starts with no gold, no items and no dogs.
    /// </summary>
    public void Load()
    {
        DungClickCount = PlayerPrefs.GetInt("DungClickCount", 0);
        GoldEarnCount = PlayerPrefs.GetInt("GoldEarnCount", 0);
        AttentionEarnCount = PlayerPrefs.GetFloat("AttentionEarnCount", 0);
        SnackBuyCount = PlayerPrefs.GetInt(" SnackBuyCount", 0);
        ShampooBuyCount = PlayerPrefs.GetInt(" ShampooBuyCount", 0);
        ShampooUseCount = PlayerPrefs.GetInt("ShampooUseCount", 0);
        SnackUseCount = PlayerPrefs.GetInt("SnackUseCount", 0);
        EyeillUseCount = PlayerPrefs.GetInt("EyeillUseCount", 0);
        ParasiteUseCount = PlayerPrefs.GetInt("ParasiteUseCount", 0);
        BruiseUseCount = PlayerPrefs.GetInt("BruiseUseCount", 0);
        SkinkillUseCount = PlayerPrefs.GetInt("SkinkillUseCount", 0);
        FeverUseCount = PlayerPrefs.GetInt("FeverUseCount", 0);
        AdaptCount = PlayerPrefs.GetInt("AdaptCount", 0);

        HaveMix = PlayerPrefs.GetInt("HaveMix", 0);
        HaveMartise = PlayerPrefs.GetInt("HaveMartise", 0);
        HaveBigle = PlayerPrefs.GetInt("HaveBigle", 0);
        HavePome = PlayerPrefs.GetInt("HavePome",0);
        HaveJindo = PlayerPrefs.GetInt("HaveJindo", 0);
        HaveWelci = PlayerPrefs.GetInt("HaveWelci", 0);

        Attention = PlayerPrefs.GetFloat("Attention", 0);
        Gold = PlayerPrefs.GetInt("Gold", 0);

        HugItem = PlayerPrefs.GetInt("HugItem", 0);
        RubItem = PlayerPrefs.GetInt("RubItem", 0);
        SneckItem = PlayerPrefs.GetInt("SneckItem", 0);
        ShampooItem = PlayerPrefs.GetInt("ShampooItem", 0);
        BrushItem = PlayerPrefs.GetInt("BrushItem", 0);
        Toy = PlayerPrefs.GetInt("Toy", 0);
        Toy2 = PlayerPrefs.GetInt("Toy2", 0);
        Toy4 = PlayerPrefs.GetInt("Toy4", 0);
        Toy5 = PlayerPrefs.GetInt("Toy5", 0);
        Cousion = PlayerPrefs.GetInt("Cousion", 0);
        Toilet = PlayerPrefs.GetInt("Toilet", 0);
        House = PlayerPrefs.GetInt("House", 0);
        House3 = PlayerPrefs.GetInt("House3", 0);
    }

    /// <summary>
    /// Has the same effect as one timer tick in Update, after waiting MakeLoveTime, and two seconds
    /// later sets the AttentionIdle trigger to return the animation.
    /// </summary>
    IEnumerator MakeLove()
    {
        yield return new WaitForSeconds(MakeLoveTime);
        soundControl.AttentionUpSound.GetComponent<AudioSource>().Play();
        AttentionUpAni.SetTrigger("AttentionUp");
        Attention++;
        Save();
        yield return new WaitForSeconds(2f);
        AttentionUpAni.SetTrigger("AttentionIdle");
    }

    /// <summary>
    /// Levels are cumulative, so Toy 2 activates the first two objects. Only the exact values 1 to
    /// 3 match, so 0 or anything above 3 activates nothing, and these methods never deactivate an
    /// object.
    /// </summary>
    public void ToyItemShow()
    {
        if (Toy == 1)
        {
            Toy1Obj.SetActive(true);
        }

        if (Toy == 2)
        {
            Toy1Obj.SetActive(true);
            Toy2Obj.SetActive(true);
        }

        if (Toy == 3)
        {
            Toy1Obj.SetActive(true);
            Toy2Obj.SetActive(true);
            Toy3Obj.SetActive(true);
        }
    }


    public void Toy2ItemShow()
    {
        if (Toy2 == 1)
        {
            Toy21Obj.SetActive(true);
        }

        if (Toy2 == 2)
        {
            Toy21Obj.SetActive(true);
            Toy22Obj.SetActive(true);
        }

        if (Toy2 == 3)
        {
            Toy21Obj.SetActive(true);
            Toy22Obj.SetActive(true);
            Toy23Obj.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern with two levels; Toy4 values other than 1 or 2 show nothing.
    /// </summary>
    public void Toy4ItemShow()
    {
        if (Toy4 == 1)
        {
            Toy4Obj.SetActive(true);
        }

        if (Toy4 == 2)
        {
            Toy4Obj.SetActive(true);
            Toy41Obj.SetActive(true);
        }
    }

    public void Toy5ItemShow()
    {
        if (Toy5 == 1)
        {
            Toy5Obj.SetActive(true);
        }

        if (Toy5 == 2)
        {
            Toy5Obj.SetActive(true);
            Toy51Obj.SetActive(true);
        }
    }

    public void HouseItemShow()
    {
        if (House == 1)
        {
            House1Obj.SetActive(true);
        }

        if (House == 2)
        {
            House1Obj.SetActive(true);
            House2Obj.SetActive(true);
        }
    }

    public void House3ItemShow()
    {
        if (House3 == 1)
        {
            House3Obj.SetActive(true);
        }

        if (House3 == 2)
        {
            House3Obj.SetActive(true);
            House31Obj.SetActive(true);
        }

        if (House3 == 3)
        {
            House3Obj.SetActive(true);
            House31Obj.SetActive(true);
            House32Obj.SetActive(true);
        }
    }

    public void CousionItemShow()
    {
        if (Cousion == 1)
        {
            Cousion1Obj.SetActive(true);
        }

        if (Cousion == 2)
        {
            Cousion1Obj.SetActive(true);
            Cousion2Obj.SetActive(true);
        }

        if (Cousion == 3)
        {
            Cousion1Obj.SetActive(true);
            Cousion2Obj.SetActive(true);
            Cousion3Obj.SetActive(true);
        }
    }

    /// <summary>
    /// The toilet has a single level, so only Toilet equal to 1 shows it.
    /// </summary>
    public void ToiletShow()
    {
        if(Toilet == 1)
        {
            ToiletObj.SetActive(true);
        }
    }

    /// <summary>
    /// Called from Awake after Load; later changes to the level fields are not reflected unless
    /// ItemShow runs again.
    /// </summary>
    public void ItemShow()
    {
        ToyItemShow();
        Toy2ItemShow();
        Toy4ItemShow();
        Toy5ItemShow();
        HouseItemShow();
        House3ItemShow();
        CousionItemShow();
        ToiletShow();
        
    }

    /// <summary>
    /// Runs every frame from Update, so a dog appears as soon as its flag becomes 1, but clearing
    /// the flag does not hide it.
    /// </summary>
    public void DogsShow()
    {
        if (HaveMix == 1)
        {
            Mix.SetActive(true);
        }
        if (HaveMartise == 1)
        {
            Martise.SetActive(true);
        }
        if (HaveBigle == 1)
        {
            Bigle.SetActive(true);
        }
        if (HavePome == 1)
        {
            Pome.SetActive(true);
        }
        if (HaveJindo == 1)
        {
            Jindo.SetActive(true);
        }
        if (HaveWelci == 1)
        {
            Welci.SetActive(true);
        }
    }

    /// <summary>
    /// Load must run before ItemShow, otherwise every level is still 0 and nothing is shown.
    /// </summary>
    void Awake()
    {
        Load();
        ItemShow();
    }

    public void Slider()
    {
        // maxValue is set before value because a Slider clamps value to its current range.
        AttentionSlider.maxValue = SetMakeLoveTime;
        AttentionSlider.value = MakeLoveTime;
        AttentionSlider.minValue = 0;
    }

    void Update()
    {
        MakeLoveTime = MakeLoveTime - Time.deltaTime; // 실시간 계산하기
        // On reaching zero the period restarts from SetMakeLoveTime and any overshoot is dropped;
        // with SetMakeLoveTime at 0 or less, this branch fires every frame.
        if (MakeLoveTime <= 0)
        {
            MakeLoveTime = SetMakeLoveTime;
            soundControl.AttentionUpSound.GetComponent<AudioSource>().Play();
            AttentionUpAni.SetTrigger("AttentionUp");
            Attention++;
            Save();
        }

        Slider();

        // The three checks run in order and later ones overwrite earlier ones, so values in [0.3,
        // 1) get a stepped label. For example, 0.75 first gets "0.3", then "0.6", and stays "0.6".
        if (Attention >= 0.3 && Attention < 1)
        {
            AttentionUi.text = "0.3";
        }
        if (Attention >= 0.6 && Attention < 1)
        {
            AttentionUi.text = "0.6";
        }
        if (Attention >= 0.9 && Attention < 1)
        {
            AttentionUi.text = "0.9";
        }

        // All other values use two decimals with group separators, so 12 shows "12.00"; separators
        // follow the current culture.
        if (Attention < 0.3 || Attention >= 1)
        {
            AttentionUi.text = "" + Attention.ToString("N2");
        }



        // Gold text and dog objects are refreshed every frame, so changes made by other scripts
        // show up at once.
        GoldUi.text = "" + Gold;
        DogsShow();

    }

}
