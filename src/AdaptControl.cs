/*
 * Lets the player adopt six dogs by spending the Attention value held in dataControl. The costs
 * rise as 0, 60, 80, 120, 180 and 250. Each click handler checks the cost and the matching Have
 * flag, then plays the completion sound, adds one to AdaptCount, deducts the cost (Mix deducts
 * nothing), sets the flag to 1 and calls dataControl.Save. Update calls ButtonControl every frame,
 * so each adopt button's interactable state and label follow the current Attention and flags. All
 * game state lives in dataControl; this component only holds scene references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdaptControl : MonoBehaviour
{
    /// <summary>
    /// Its AdaptCompleteSound object must carry an AudioSource, or every handler throws on the Play
    /// call before any data changes.
    /// </summary>
    public SoundControl soundControl;
    /// <summary>
    /// Shared game state: Attention, the Have flags (0 = not owned, 1 = owned) and AdaptCount are
    /// read and written through it.
    /// </summary>
    public dataControl dataControl;
    /// <summary>
    /// One adopt button per dog; each needs a Button component, because ButtonControl fetches it
    /// every frame.
    /// </summary>
    public GameObject MixTakeB, MartiseTakeB, BigleTakeB, PomeTakeB, JindoTakeB, WelciTakeB;
    /// <summary>
    /// Labels paired with the buttons above; ButtonControl overwrites them every frame.
    /// </summary>
    public Text MixTakeTxt, MartiseTakeTxt, BigleTakeTxt, PomeTakeTxt, JindoTakeTxt, WelciTakeTxt;

    // Start is called before the first frame update
    public void Start()
    {
    }

    /// <summary>
    /// Mix needs only non-negative Attention and no prior ownership, and it takes nothing from
    /// Attention.
    /// </summary>
    public void ClickTakeMix()
    {
        if (dataControl.Attention >= 0 && dataControl.HaveMix == 0)
        {
            soundControl.AdaptCompleteSound.GetComponent<AudioSource>().Play();
            // AdaptCount is the counter that CollectControl.SliderControl shows on its adoption
            // slider.
            dataControl.AdaptCount += 1;
            dataControl.HaveMix = 1;
            // Save runs after every field has changed, so it stores the finished adoption in one
            // call.
            dataControl.Save();
        }
        else if (dataControl.Attention < 0 || dataControl.HaveMix == 1)
        {

        }
    }
    /// <summary>
    /// Costs 60 Attention. With Attention 75 and HaveMartise 0, Attention drops to 15, AdaptCount
    /// rises by one and HaveMartise becomes 1. A second click then fails the flag check and changes
    /// nothing.
    /// </summary>
    public void ClickTakeMartise()
    {
        if (dataControl.Attention >= 60 && dataControl.HaveMartise == 0)
        {
            soundControl.AdaptCompleteSound.GetComponent<AudioSource>().Play();
            dataControl.AdaptCount += 1;
            dataControl.Attention -= 60;
            dataControl.HaveMartise = 1;
            dataControl.Save();
        }
        else if (dataControl.Attention < 60 || dataControl.HaveMartise == 1)
        {

        }
    }
    /// <summary>
    /// Costs 80 Attention; otherwise it follows the same steps as ClickTakeMartise.
    /// </summary>
    public void ClickTakeBigle()
    {
        if (dataControl.Attention >= 80 && dataControl.HaveBigle == 0)
        {
            soundControl.AdaptCompleteSound.GetComponent<AudioSource>().Play();
            dataControl.AdaptCount += 1;
            dataControl.Attention -= 80;
            dataControl.HaveBigle = 1;
            dataControl.Save();
        }
        else if (dataControl.Attention < 80 || dataControl.HaveMartise == 1)
        {

        }
    }
    /// <summary>
    /// Costs 120 Attention and flips HavePome.
    /// </summary>
    public void ClickTakePome()
    {
        if (dataControl.Attention >= 120 && dataControl.HavePome == 0)
        {
            soundControl.AdaptCompleteSound.GetComponent<AudioSource>().Play();
            dataControl.AdaptCount += 1;
            dataControl.Attention -= 120;
            dataControl.HavePome = 1;
            dataControl.Save();
        }
        else if (dataControl.Attention < 120 || dataControl.HavePome == 1)
        {

        }
    }
    /// <summary>
    /// Costs 180 Attention and flips HaveJindo.
    /// </summary>
    public void ClickTakeJindo()
    {
        if (dataControl.Attention >= 180 && dataControl.HaveJindo == 0)
        {
            soundControl.AdaptCompleteSound.GetComponent<AudioSource>().Play();
            dataControl.AdaptCount += 1;
            dataControl.Attention -= 180;
            dataControl.HaveJindo = 1;
            dataControl.Save();
        }
        else if (dataControl.Attention < 180 || dataControl.HaveJindo == 1)
        {

        }
    }
    /// <summary>
    /// The most expensive dog at 250; with exactly 250 Attention the purchase succeeds and leaves
    /// Attention at 0.
    /// </summary>
    public void ClickTakeWelci()
    {
        if (dataControl.Attention >= 250 && dataControl.HaveWelci == 0)
        {
            soundControl.AdaptCompleteSound.GetComponent<AudioSource>().Play();
            dataControl.AdaptCount += 1;
            dataControl.Attention -= 250;
            dataControl.HaveWelci = 1;
            dataControl.Save();
        }
        else if (dataControl.Attention < 180 || dataControl.HaveWelci == 1)
        {

        }
    }

    /// <summary>
    /// For each dog, independent if blocks test ownership first and then Attention against the same
    /// cost the click handler uses. Because owned and unowned cases exclude each other, at most one
    /// block fires per dog. For example, with Attention 100 and nothing owned, Beagle's button is
    /// enabled (100 &gt;= 80) while Pome's is disabled with the shortage label (100 &lt; 120). An
    /// owned dog is always disabled with the adopted label.
    /// </summary>
    public void ButtonControl()
    {
        if (dataControl.HaveMix == 1)
        {
            MixTakeB.GetComponent<Button>().interactable = false;
            MixTakeTxt.text = "입양완료!";
        }
        // Mix has no shortage block; below zero Attention neither block runs, so the button keeps
        // its last state.
        if (dataControl.Attention >= 0 && dataControl.HaveMix == 0)
        {
            MixTakeB.GetComponent<Button>().interactable = true;
            MixTakeTxt.text = "데려오기!";
        }

        if (dataControl.HaveMartise == 1)
        {
            MartiseTakeB.GetComponent<Button>().interactable = false;
            MartiseTakeTxt.text = "입양완료!";
        }
        if (dataControl.Attention >= 60 && dataControl.HaveMartise == 0)
        {
            MartiseTakeB.GetComponent<Button>().interactable = true;
            MartiseTakeTxt.text = "데려오기!";
        }
        if (dataControl.Attention < 60 && dataControl.HaveMartise == 0)
        {
            MartiseTakeB.GetComponent<Button>().interactable = false;
            MartiseTakeTxt.text = "관심도부족!";
        }

        if (dataControl.HaveBigle == 1)
        {
            BigleTakeB.GetComponent<Button>().interactable = false;
            BigleTakeTxt.text = "입양완료!";
        }
        if (dataControl.Attention >= 80 && dataControl.HaveBigle == 0)
        {
            BigleTakeB.GetComponent<Button>().interactable = true;
            BigleTakeTxt.text = "데려오기!";
        }
        if (dataControl.Attention < 80 && dataControl.HaveBigle == 0)
        {
            BigleTakeB.GetComponent<Button>().interactable = false;
            BigleTakeTxt.text = "관심도부족!";
        }

        if (dataControl.HavePome == 1)
        {
            PomeTakeB.GetComponent<Button>().interactable = false;
            PomeTakeTxt.text = "입양완료!";
        }
        if (dataControl.Attention >= 120 && dataControl.HavePome == 0)
        {
            PomeTakeB.GetComponent<Button>().interactable = true;
            PomeTakeTxt.text = "데려오기!";
        }
        if (dataControl.Attention < 120 && dataControl.HavePome == 0)
        {
            PomeTakeB.GetComponent<Button>().interactable = false;
            PomeTakeTxt.text = "관심도부족!";
        }

        if (dataControl.HaveJindo == 1)
        {
            JindoTakeB.GetComponent<Button>().interactable = false;
            JindoTakeTxt.text = "입양완료!";
        }
        if (dataControl.Attention >= 180 && dataControl.HaveJindo == 0)
        {
            JindoTakeB.GetComponent<Button>().interactable = true;
            JindoTakeTxt.text = "데려오기!";
        }
        if (dataControl.Attention < 180 && dataControl.HaveJindo == 0)
        {
            JindoTakeB.GetComponent<Button>().interactable = false;
            JindoTakeTxt.text = "관심도부족!";
        }

        if (dataControl.HaveWelci == 1)
        {
            WelciTakeB.GetComponent<Button>().interactable = false;
            WelciTakeTxt.text = "입양완료!";
        }
        if (dataControl.Attention >= 250 && dataControl.HaveWelci == 0)
        {
            WelciTakeB.GetComponent<Button>().interactable = true;
            WelciTakeTxt.text = "데려오기!";
        }
        if (dataControl.Attention < 250 && dataControl.HaveWelci == 0)
        {
            WelciTakeB.GetComponent<Button>().interactable = false;
            WelciTakeTxt.text = "관심도부족!";
        }
    }

    // Update is called once per frame
    public void Update()
    {
        // Running every frame lets labels react at once to Attention changes made elsewhere, such
        // as rewards paid by CollectControl.
        ButtonControl();
    }
}
