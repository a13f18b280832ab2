/*
 * Clicking counts the click, adds 0.3 to attention and to its earned total, saves, then fires a
 * trigger and destroys the object after 0.22 seconds.
 */
using System.Collections;
using UnityEngine;

public class Dung : MonoBehaviour
{
    public dataControl dataControl;
    public Animator GoldOutAni;

    public void Start()
    {
        dataControl = FindObjectOfType<dataControl>();
    }

    public void ClickDung()
    {
        dataControl.DungClickCount += 1;

        dataControl.AttentionEarnCount += 0.3f;
        dataControl.Attention += 0.3f;

        StartCoroutine("GoldOut");
        dataControl.Save();
    }

    public IEnumerator GoldOut()
    {
        GoldOutAni.SetTrigger("GoldUp");
        yield return new WaitForSeconds(0.22f);
        Destroy(gameObject);
    }
}
