/*
 * Tracks the health of a clickable target that has a countdown. Start finds the sound, trash and
 * data controllers in the scene and the child slider. Each ClickDu plays a hit effect and
 * subtracts the player's damage. When health reaches zero, it disables the child button, pays
 * Reward into gold, saves, and removes the object after a short animation. Update keeps the slider
 * and texts in step, and destroys the object without payment when DisCount runs out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Du : MonoBehaviour
{
    public TrashControl trashControl;
    public dataControl dataControl;
    public SoundControl soundControl;

    public float SetDuHealth;
    public float DuHealth;
    public int Reward;

    public Animator GoldOutAni;

    public Sprite DuIdleImage;
    public Image DuImage;
    public Sprite DuAtkImage;

    public float DisCount;
    public Text DisCountTxt;

    public Slider TrashHealthSlider;
    public Text TrashHealthTxt;

    public Text GoldTxt;

    public void Start()
    {
        soundControl = FindObjectOfType<SoundControl>();
        GoldOutAni = gameObject.GetComponent<Animator>();
        trashControl = FindObjectOfType<TrashControl>();
        dataControl = FindObjectOfType<dataControl>();

        TrashHealthSlider = GetComponentInChildren<Slider>();
    }

    /// <summary>
    /// The coroutines are started by name, so renaming AtkDu or TrashDel breaks them without any
    /// compile error. Example: with health 10 and damage 4, clicks leave 6, then 2, then -2. Only
    /// that last click pays, and disabling the child button stops further clicks through it.
    /// </summary>
    public void ClickDu()
    {
        StartCoroutine("AtkDu");
        DuHealth -= trashControl.PlayerDmg;
        if (DuHealth <= 0)
        {
            GetComponentInChildren<Button>().interactable = false;
            GoldTxt.text = string.Empty + Reward;
            dataControl.Gold += Reward;
            dataControl.Save();
            StartCoroutine("TrashDel");
        }
    }

    public IEnumerator AtkDu()
    {
        if (tag == "Du")
        {
            //OuchSound
            soundControl.OuchSound.GetComponent<AudioSource>().Play();
            DuImage.GetComponent<Image>().sprite = DuAtkImage;

            yield return new WaitForSeconds(0.2f);
            DuImage.GetComponent<Image>().sprite = DuIdleImage;
        }

        if (tag == "Trash")
        {
            //TrashSound
            soundControl.TrashSound.GetComponent<AudioSource>().Play();
            transform.Find("Du").GetComponent<RectTransform>().Rotate(0, 0, 20);
            yield return new WaitForSeconds(0.2f);
            transform.Find("Du").GetComponent<RectTransform>().Rotate(0, 0, -20);
        }
    }

    public IEnumerator TrashDel()
    {
        GoldOutAni.SetTrigger("GoldGoldUp");
        //ButtonSound
        soundControl.ButtonSound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);

        Destroy(gameObject);
    }

    public void Slider()
    {
        // Max is set before value so that a value above the old max isn't clamped. A negative
        // DuHealth shows as an empty bar at the minimum of 0.
        TrashHealthSlider.maxValue = SetDuHealth;
        TrashHealthSlider.value = DuHealth;
        TrashHealthSlider.minValue = 0;
    }

    public void Update()
    {
        Slider();
        // DisCount counts down in seconds. The "0" format shows a rounded whole number, for
        // example 2.6 as 3. Destroy takes effect after this frame, so the texts below still
        // update.
        DisCount -= Time.deltaTime;
        if (DisCount < 0) { Destroy(gameObject); }
        DisCountTxt.text = string.Empty + DisCount.ToString("0");
        TrashHealthTxt.text = DuHealth + "/" + SetDuHealth;
    }
}
