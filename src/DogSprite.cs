/*
 * Chooses a dog's sprites from its breed key and love value, and writes a matching status line.
 * Start reads the Dog component on this object or a parent and copies its key once, so later
 * changes to that key are not seen here. Update calls DogSprStat every frame. DogSprStat sorts
 * HaveLove into three bands (0 to 30, above 30 to 80, above 80) and puts sprite index 0, 1 or 2 on
 * the part renderers. DogMind uses the same bands to pick one of three lines per breed for
 * DogStatusTxt, but it runs only when something calls it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DogSprite : MonoBehaviour
{
    /// <summary>
    /// Filled in Start by searching this object and its parents. If no Dog component is found,
    /// reading dog.key in Start throws a null reference, and so does every later band test on
    /// HaveLove.
    /// </summary>
    public Dog dog;

    /// <summary>
    /// Child objects whose SpriteRenderer receives the chosen sprite. Each one needs a
    /// SpriteRenderer, because GetComponent returns null otherwise and setting .sprite then throws.
    /// </summary>
    public GameObject HeadSpr;
    public GameObject Head2Spr;
    public GameObject BodySpr;
    public GameObject SitBodySpr;
    public GameObject TailSpr;
    public GameObject BFLegSpr;
    public GameObject BBLegSpr;
    public GameObject LFLegSpr;
    public GameObject FBLegSpr;

    /// <summary>
    /// Breed key copied from the Dog in Start. Both methods compare it case-sensitively against six
    /// fixed spellings, and any other value leaves the sprites and text as they are.
    /// </summary>
    public string Key;

    /// <summary>
    /// Indexed by mood band, and only entries 0, 1 and 2 are read: 0 is the 0 to 30 look, 1 the
    /// above-30-to-80 look and 2 the above-80 look. The size set in the inspector replaces the
    /// length of 5 here, and each array that is read needs at least three entries, or the top band
    /// throws out of range.
    /// </summary>
    public Sprite[] Head = new Sprite[5];
    public Sprite[] Head2 = new Sprite[5];
    public Sprite[] Body = new Sprite[5];
    public Sprite[] SitBody = new Sprite[5];
    public Sprite[] Tail = new Sprite[5];

    public Sprite[] BFLeg = new Sprite[5];
    public Sprite[] BBLeg = new Sprite[5];
    public Sprite[] LFLeg = new Sprite[5];
    public Sprite[] FBLeg = new Sprite[5];

    /// <summary>
    /// UI text that DogMind overwrites. DogSprStat never touches it.
    /// </summary>
    public Text DogStatusTxt;

    /// <summary>
    /// Runs before the first Update, so dog and Key are set before DogSprStat first reads them.
    /// </summary>
    void Start()
    {
        dog = GetComponentInParent<Dog>();
        
        Key = dog.key;
    }

    /// <summary>
    /// Sets DogStatusTxt to one of three lines, picked by breed and love band. Each breed block
    /// checks its own key, so at most one block applies. Within a block the ranges 0 to 30, above
    /// 30 to 80 and above 80 don't overlap, so at most one line is written. A negative HaveLove
    /// matches no range, and the previous text stays. For example, Key "Jindo" with HaveLove 80
    /// takes the middle line, and with 81 the last one.
    /// </summary>
    public void DogMind()
    {
        // 마티스
        if (Key == "Martise")
        {
            // 0 ~ 30 까지
            if (dog.HaveLove >= 0 && dog.HaveLove <= 30)
            {
                // Lowest band, with both ends included: HaveLove 0 and 30 both land here.
                DogStatusTxt.text = "〃저리가.. 내버려둬...〃";
            }
            // This test excludes 30 itself, so it and the test above never both pass.
            if (dog.HaveLove > 30 && dog.HaveLove <= 80)
            {
                DogStatusTxt.text = "〃좋긴한데.. 또 버려지지 않을까?〃";
            }
            // Open-ended band: any value over 80, with no upper cap.
            if (dog.HaveLove > 80)
            {
                DogStatusTxt.text = "〃짱조아!!! 주인님 최고양!!〃";
            }
        }

        // 믹스
        if (Key == "Mix")
        {
            // 0 ~ 30 까지
            if (dog.HaveLove >= 0 && dog.HaveLove <= 30)
            {
                // Mix uses the same three bands and boundaries as the Martise block, with its own
                // lines.
                DogStatusTxt.text = "〃몸이 너무 아파.〃";
            }
            if (dog.HaveLove > 30 && dog.HaveLove <= 80)
            {
                DogStatusTxt.text = "〃몸은 괜찮지만 아무것도 하기싫어.〃";
            }
            if (dog.HaveLove > 80)
            {
                DogStatusTxt.text = "〃행복해! 놀아줘!〃";
            }
        }

        // 폼
        if (Key == "Pome")
        {
            // 0 ~ 30 까지
            if (dog.HaveLove >= 0 && dog.HaveLove <= 30)
            {
                DogStatusTxt.text = "〃저리좀가.〃";
            }
            if (dog.HaveLove > 30 && dog.HaveLove <= 80)
            {
                DogStatusTxt.text = "〃아무것도 하기싫어.〃";
            }
            if (dog.HaveLove > 80)
            {
                DogStatusTxt.text = "〃좋아!〃";
            }
        }

        // 비글
        if (Key == "Bigle")
        {
            // 0 ~ 30 까지
            if (dog.HaveLove >= 0 && dog.HaveLove <= 30)
            {
                DogStatusTxt.text = "〃잘못했어요.〃";
            }
            if (dog.HaveLove > 30 && dog.HaveLove <= 80)
            {
                DogStatusTxt.text = "〃왜 잘해줘요?〃";
            }
            if (dog.HaveLove > 80)
            {
                DogStatusTxt.text = "〃재밌어!〃";
            }
        }

        // 진돗개
        if (Key == "Jindo")
        {
            // 0 ~ 30 까지
            if (dog.HaveLove >= 0 && dog.HaveLove <= 30)
            {
                // Jindo follows the same pattern: a value of exactly 30 still shows this first
                // line.
                DogStatusTxt.text = "〃괜찮습니다.〃";
            }
            if (dog.HaveLove > 30 && dog.HaveLove <= 80)
            {
                DogStatusTxt.text = "〃정말 괜찮습니다.〃";
            }
            if (dog.HaveLove > 80)
            {
                DogStatusTxt.text = "〃여기가 좋습니다!〃";
            }
        }
        // 웰시
        if (Key == "Welci")
        {
            // 0 ~ 30 까지
            if (dog.HaveLove >= 0 && dog.HaveLove <= 30)
            {
                // The last breed block, which works like the others: an unknown key reaches here
                // without matching any block and writes nothing.
                DogStatusTxt.text = "〃차라리 죽는게..〃";
            }
            if (dog.HaveLove > 30 && dog.HaveLove <= 80)
            {
                DogStatusTxt.text = "〃내 새끼들은 어딨지.〃";
            }
            if (dog.HaveLove > 80)
            {
                DogStatusTxt.text = "〃너무좋앙!〃";
            }
        }
    }

    /// <summary>
    /// Puts the band's sprite on each body part and is called every frame from Update. Each of the
    /// eighteen blocks tests both band and key. So for a known key and a HaveLove of zero or more,
    /// exactly one block matches; for a negative value or an unknown key, nothing changes. Example:
    /// Key "Bigle" with HaveLove 45 fails the 0 to 30 test and passes the 30 to 80 test. That block
    /// then sets index 1 on the head, second head, body, sit body, leg and tail renderers.
    /// </summary>
    public void DogSprStat()
    {
        // 마티즈
        // 무표정
        if (dog.HaveLove >= 0 && dog.HaveLove <= 30 && Key == "Martise")
        {
            // Every part gets the same index, so all parts of a breed change look together when
            // the band changes.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[0];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[0];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[0];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[0];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[0];
        }

        //슬픔
        if (dog.HaveLove > 30 && dog.HaveLove <= 80 && Key == "Martise")
        {
            // Band 1, above 30 through 80: HaveLove 31 and 80 both use these entries.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[1];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[1];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[1];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[1];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[1];
        }

        // 웃음
        if (dog.HaveLove > 80 && Key == "Martise")
        {
            // Band 2 covers every value over 80.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[2];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[2];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[2];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[2];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[2];
        }

        // 비글
        // 무표정
        if (dog.HaveLove >= 0 && dog.HaveLove <= 30 && Key == "Bigle")
        {
            // Bigle sets the same nine renderers as Martise, drawn from this component's own
            // arrays.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[0];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[0];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[0];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[0];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[0];
        }

        // 슬픔
        if (dog.HaveLove > 30 && dog.HaveLove <= 80 && Key == "Bigle")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[1];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[1];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[1];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[1];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[1];
        }

        // 웃음
        if (dog.HaveLove > 80 && Key == "Bigle")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[2];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[2];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[2];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[2];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[2];
        }

        // 믹스
        // 무표정
        if (dog.HaveLove >= 0 && dog.HaveLove <= 30 && Key == "Mix")
        {
            // The Mix blocks set only the head, second head, body and sit body. The leg and tail
            // renderers keep whatever sprite they already show.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[0];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[0];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[0];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[0];
        }

        // 슬픔
        if (dog.HaveLove > 30 && dog.HaveLove <= 80 && Key == "Mix")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[1];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[1];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[1];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[1];
        }

        // 웃음
        if (dog.HaveLove > 80 && Key == "Mix")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[2];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[2];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[2];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[2];
        }

        // 폼
        // 무표정
        if (dog.HaveLove >= 0 && dog.HaveLove <= 30 && Key == "Pome")
        {
            // Pome touches the same four parts as Mix. Its legs and tail are never changed by this
            // method.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[0];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[0];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[0];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[0];
        }

        // 슬픔
        if (dog.HaveLove > 30 && dog.HaveLove <= 80 && Key == "Pome")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[1];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[1];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[1];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[1];
        }

        // 웃음
        if (dog.HaveLove > 80 && Key == "Pome")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[2];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[2];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[2];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[2];
        }

        // 진돗개
        // 무표정
        if (dog.HaveLove >= 0 && dog.HaveLove <= 30 && Key == "Jindo")
        {
            // Jindo sets all nine renderers, like Martise and Bigle.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[0];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[0];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[0];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[0];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[0];
        }

        // 슬픔
        if (dog.HaveLove > 30 && dog.HaveLove <= 80 && Key == "Jindo")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[1];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[1];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[1];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[1];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[1];
        }

        // 웃음
        if (dog.HaveLove > 80 && Key == "Jindo")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[2];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[2];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[2];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[2];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[2];
        }

        // 웰시
        // 무표정
        if (dog.HaveLove >= 0 && dog.HaveLove <= 30 && Key == "Welci")
        {
            // Welci also sets all nine renderers. This is the last block, so when nothing above
            // matched and this doesn't either, every sprite is left as it was.
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[0];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[0];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[0];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[0];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[0];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[0];
        }

        // 슬픔
        if (dog.HaveLove > 30 && dog.HaveLove <= 80 && Key == "Welci")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[1];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[1];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[1];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[1];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[1];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[1];
        }

        // 웃음
        if (dog.HaveLove > 80 && Key == "Welci")
        {
            HeadSpr.GetComponent<SpriteRenderer>().sprite = Head[2];
            Head2Spr.GetComponent<SpriteRenderer>().sprite = Head2[2];
            BodySpr.GetComponent<SpriteRenderer>().sprite = Body[2];
            SitBodySpr.GetComponent<SpriteRenderer>().sprite = SitBody[2];
            BFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            BBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            FBLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            LFLegSpr.GetComponent<SpriteRenderer>().sprite = BFLeg[2];
            TailSpr.GetComponent<SpriteRenderer>().sprite = Tail[2];
        }
    }

    /// <summary>
    /// Runs every frame, so a change in dog.HaveLove shows in the sprites on the next frame with no
    /// extra call. DogMind's text is not refreshed here.
    /// </summary>
    public void Update()
    {
        DogSprStat();
    }
}
