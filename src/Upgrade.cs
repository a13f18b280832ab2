/*
 * Runs a ten-level damage upgrade: the player spends gold to raise the level and damage values
 * held by TrashControl, and the price grows after each purchase. The price is kept in PlayerPrefs
 * under "UpgradeCost" and loaded in Start. ClickUpgrade changes the level, damage, gold and price,
 * then saves all three stores at once. Each frame, Update redraws the slider and texts and then
 * turns the upgrade button on or off. The button's interactable state is the only gold check
 * before a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour {

    /// <summary>
    /// Supplies Gold and its own Save; the upgrade subtracts from Gold and saves it after each
    /// purchase.
    /// </summary>
    public dataControl dataControl;
    public TrashControl trashControl;

    public Slider EquipSlider;

    public Text UpgradeCostTxt;
    public Text CurrentDmgTxt;
    public Text SliderTxt;

    //ButtonZone
    public GameObject UpgradeB;
    public Text UpgradeBTxt;

    /// <summary>
    /// Kept as a whole number after the first purchase because of the CeilToInt step, so the int
    /// cast used when subtracting gold drops nothing.
    /// </summary>
    public float UpgradeCost;
    // Use this for initialization
    void Start () {
        LoadUpgradeCost();
	}

    public void SaveUpgradeCost()
    {
        //업그레이드 가격 저장
        PlayerPrefs.SetFloat("UpgradeCost", UpgradeCost);
    }

    public void LoadUpgradeCost()
    {
        //업그레이드 가격 호출
        UpgradeCost = PlayerPrefs.GetFloat("UpgradeCost", 30f);
    }

    /// <summary>
    /// Levels 0 to 9 each run the same steps and return, so one click raises the level by exactly
    /// one; at level 10 or above nothing matches and the click changes nothing. Gold is not checked
    /// here, so a purchase relies on BControl having disabled the button.
    /// </summary>
    public void ClickUpgrade()
    {

        if (trashControl.Lv == 0)
        {
            /*골드차감 */dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            /*강화*/ trashControl.Lv++;
            /*공격력 적용*/ trashControl.PlayerDmg += 0.5f;
            /*가격 변경*/ UpgradeCost = UpgradeCost * 1.35f;
            // Rounds the new price up to a whole number, so 30 becomes 40.5 and then 41, and 41
            // becomes 55.35 and then 56.
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       /*세이브*/ trashControl.Save();
            // Saves the raised price together with the level and damage, so that after a reload
            // all three match the same purchase.
            SaveUpgradeCost();
            /*세이브*/ dataControl.Save();
            Debug.Log("렙1됐다");
            return;
        }
        if (trashControl.Lv == 1)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }
        if (trashControl.Lv == 2)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }

        if (trashControl.Lv == 3)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }

        if (trashControl.Lv == 4)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }

        if (trashControl.Lv == 5)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }
        if (trashControl.Lv == 6)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }

        if (trashControl.Lv == 7)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }

        if (trashControl.Lv == 8)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }

        // The last purchase level; it moves Lv to 10, which the slider, the texts and BControl
        // treat as the cap.
        if (trashControl.Lv == 9)
        {
            //골드차감
            dataControl.Gold = dataControl.Gold - (int)UpgradeCost;
            //강화
            trashControl.Lv += 1;
            //공격력 적용
            trashControl.PlayerDmg += 0.5f;
            //가격 변경
            UpgradeCost = UpgradeCost * 1.35f;
            UpgradeCost = Mathf.CeilToInt(UpgradeCost);
                                                       //세이브
            trashControl.Save();
            SaveUpgradeCost();
            dataControl.Save();
            return;
        }
    }

    public void TxtUpdater()
    {
        // Before the first purchase the label always shows the fixed starting price of 30,
        // whatever UpgradeCost holds.
        if (trashControl.Lv < 1)
        {
            UpgradeCostTxt.text = "" + 30;
        }
        if (trashControl.Lv > 0)
        {
            UpgradeCostTxt.text = "" + UpgradeCost;
        }
        CurrentDmgTxt.text = "현재능력치:" + trashControl.PlayerDmg;
        // From level 10 on, the button text is replaced and the child found by the path Text/Image
        // is hidden; Find returns null if that child is missing.
        if (trashControl.Lv > 9)
        {
            UpgradeBTxt.text = "완료!";
            UpgradeB.transform.Find("Text").Find("Image").gameObject.SetActive(false);
        }
    }

    public void Slider()
    {
        // The maximum is set before the value, so a saved level up to 10 is not clamped to a
        // smaller limit.
        EquipSlider.maxValue = 10;
        EquipSlider.value = trashControl.Lv;
        EquipSlider.minValue = 0;
        SliderTxt.text = "Lv." + trashControl.Lv + "/10";
    }
    public void BControl()
    {
        // The two conditions here and below are exact opposites, so exactly one branch runs each
        // frame.
        if (dataControl.Gold >= UpgradeCost && trashControl.Lv < 10)
        {
            UpgradeB.GetComponent<Button>().interactable = true;
        }
        if (dataControl.Gold < UpgradeCost || trashControl.Lv > 9)
        {
            UpgradeB.GetComponent<Button>().interactable = false;
            // This clears the price that TxtUpdater wrote earlier in the same frame, so the price
            // is shown only while the player can afford the upgrade and the level is below 10.
            UpgradeCostTxt.text = "";
        }
    }
    // Update is called once per frame
    void Update () {
        // The order matters: BControl runs after TxtUpdater so that its cleared price text is not
        // overwritten before the frame is drawn.
        Slider();
        TxtUpdater();
        BControl();
    }
}
