/*
 * Checks the game's tables row by row, building field and method names from each row's strings
 * through reflection, so one test body covers every breed or goal. The lookups run against the
 * live objects that Find returns, and a name with no match fails the test when it is used.
 * Separate tests cover the milestone conditions and pay, the hit effect on each litter prefab, and
 * the default dog sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on, one group each: every breed's price, every goal's reward, every
/// milestone's condition and pay, the litter's hit effect by tag, and the breeds' mood display.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Mix costs 0, so it skips the refusal half, since no Attention lies below its price.
    /// </summary>
    [Theory]
    [InlineData("Mix", 0)]
    [InlineData("Martise", 60)]
    [InlineData("Bigle", 80)]
    [InlineData("Pome", 120)]
    [InlineData("Jindo", 180)]
    [InlineData("Welci", 250)]
    public void Adopt_EachBreedAtItsPrice(string breed, int price)
    {
        var adapt = Find<AdaptControl>();
        var take = typeof(AdaptControl).GetMethod("ClickTake" + breed);
        var button = (GameObject)typeof(AdaptControl).GetField(breed + "TakeB").GetValue(adapt);
        var label = (Text)typeof(AdaptControl).GetField(breed + "TakeTxt").GetValue(adapt);
        var have = typeof(dataControl).GetField("Have" + breed);
        if (price > 0)
        {
            // One below the price, the label shows its shortage text and the call leaves the Have
            // flag at 0.
            Data.Attention = price - 1;
            Engine.Step(GameScene.FrameStep);
            Assert.Equal("관심도부족!", label.text);
            take.Invoke(adapt, null);
            Assert.Equal(0, have.GetValue(Data));
        }
        // At exactly the price adoption succeeds and spends all of it; for example, Jindo at 180
        // leaves Attention 0.
        Data.Attention = price;
        Engine.Step(GameScene.FrameStep);
        Assert.Equal("데려오기!", label.text);
        Assert.True(On(button));
        Tap(() => take.Invoke(adapt, null));
        Assert.Equal(1, have.GetValue(Data));
        Assert.Equal(0f, Data.Attention);
        Assert.Equal("입양완료!", label.text);
        // The breed's GameObject, found by the breed name as a dataControl field, becomes active
        // one frame after adoption.
        Engine.Step(GameScene.FrameStep);
        Assert.True(((GameObject)typeof(dataControl).GetField(breed).GetValue(Data)).activeSelf);
    }

    /// <summary>
    /// Each row gives the claim method, the panel under CollectControl, its clear flag, the
    /// dataControl field paid and the amount. Every reward field starts at 0, so after one claim it
    /// equals the amount; SneckItem and ShampooItem pay 5 and the others pay 15.
    /// </summary>
    [Theory]
    [InlineData("ClickDungB", "Dung", "DungClear", "Attention", 15)]
    [InlineData("ClickGoldEarnB", "Gold", "GoldEarnClear", "Attention", 15)]
    [InlineData("ClickAttentionEarnB", "Attention", "AttentionClear", "Attention", 15)]
    [InlineData("ClickSnackBuyB", "SnackBuy", "SnackBuyClear", "SneckItem", 5)]
    [InlineData("ClickShampooBuyB", "ShampooBuy", "ShampooBuyClear", "Gold", 15)]
    [InlineData("ClickShampooUseCountB", "ShampooUse", "ShampooUseClear", "ShampooItem", 5)]
    [InlineData("ClickSnackUseB", "SnackUse", "SnackUseClear", "Attention", 15)]
    [InlineData("ClickEyeillUse", "Eyeill", "EyeillClear", "Gold", 15)]
    [InlineData("ClickParasite", "Parasite", "ParasiteUseClear", "Gold", 15)]
    [InlineData("ClickBruiseB", "Bruise", "BruiseUseClear", "Gold", 15)]
    [InlineData("ClickSkinillB", "Skin", "SkinillClear", "Gold", 15)]
    [InlineData("ClickFeverB", "Fever", "FeverClear", "Gold", 15)]
    [InlineData("ClickAdaptB", "Adapt", "AdaptClear", "Gold", 15)]
    public void Achievement_EachGoalPaysItsRewardAndLocksItsButton(string claim, string panel, string clear, string reward, int amount)
    {
        var collect = Find<CollectControl>();
        var rewardB = collect.transform.Find(panel).Find("RewardB");
        Tap(() => typeof(CollectControl).GetMethod(claim).Invoke(collect, null));
        // Convert.ToInt32 lets one comparison cover both int and float reward fields.
        Assert.Equal(amount, System.Convert.ToInt32(typeof(dataControl).GetField(reward).GetValue(Data)));
        Assert.Equal(1, typeof(CollectControl).GetField(clear).GetValue(collect));
        Assert.Equal("완료!", rewardB.Find("Text").GetComponent<Text>().text);
        Assert.False(On(rewardB.gameObject));
    }

    [Fact]
    public void Milestones_ShowOnTheirOwnConditions_AndPayTheirOwnRewards()
    {
        var events = Find<EventControl>();
        // Each value sits just short of its milestone: Toy 2 of 3, snacks 9 of 10, Gold 149 of 150
        // and Attention 29.9 of 30. House works the other way: 3 hides its milestone and 2 shows
        // it.
        Data.Toy = 2;
        Data.SneckItem = 9;
        Data.House = 3;
        Data.Gold = 149;
        Data.Attention = 29.9f;
        Engine.Step(GameScene.FrameStep);
        Assert.False(events.ToyEventObj.activeSelf || events.SnackEventObj.activeSelf || events.HouseEventObj.activeSelf
            || events.GoldEventObj.activeSelf || events.AttentionEventObj.activeSelf);

        Data.Toy = 3;
        Data.SneckItem = 10;
        Data.House = 2;
        Data.Gold = 150;
        Data.Attention = 30;
        Engine.Step(GameScene.FrameStep);
        Assert.True(events.ToyEventObj.activeSelf && events.SnackEventObj.activeSelf && events.HouseEventObj.activeSelf
            && events.GoldEventObj.activeSelf && events.AttentionEventObj.activeSelf);

        // The snack, house and gold milestones pay 15, 20 and 25 Attention on top of 30, which
        // makes 90. The attention milestone then pays 50 Gold on top of 150, also counted in
        // GoldEarnCount, and the unclaimed toy milestone keeps showing.
        events.ClickSnackEvent();
        events.ClickHouseEvent();
        events.ClickGoldEvent();
        Assert.Equal(30f + 15 + 20 + 25, Data.Attention);
        Tap(events.ClickAttentionEvent);
        Assert.Equal(200, Data.Gold);
        Assert.Equal(50, Data.GoldEarnCount);
        Assert.True(events.ToyEventObj.activeSelf);
        Assert.False(events.SnackEventObj.activeSelf || events.HouseEventObj.activeSelf || events.GoldEventObj.activeSelf
            || events.AttentionEventObj.activeSelf);
    }

    [Fact]
    public void LitterHit_DuSwapsToItsHurtSprite_TrashTilts_BothComeBack()
    {
        // Both prefabs carry a Du component, and a frame runs before their child named Du is
        // looked up.
        var du = ((GameObject)Object.Instantiate(Resources.Load("Prefabs/Du"))).GetComponent<Du>();
        var trash = ((GameObject)Object.Instantiate(Resources.Load("Prefabs/Trash"))).GetComponent<Du>();
        Engine.Step(GameScene.FrameStep);
        var image = du.transform.Find("Du").GetComponent<Image>();
        var tilt = trash.transform.Find("Du");

        // A hit on the Du prefab swaps its image to DuAtkImage, while a hit on the Trash prefab
        // tilts its child 20 degrees. Within 0.2 seconds both return to the idle sprite and 0
        // degrees, and a single tap pays no Gold.
        Tap(du.ClickDu);
        Tap(trash.ClickDu);
        Assert.Same(du.DuAtkImage, image.sprite);
        Assert.Equal(20f, tilt.localEulerAngles.z);
        GameScene.Wait(0.2f);
        Assert.Same(du.DuIdleImage, image.sprite);
        Assert.Equal(0f, tilt.localEulerAngles.z);
        Assert.Equal(0, Data.Gold);
    }

    [Fact]
    public void DogMood_MixSetsOnlyHeadAndBody_NegativeLoveChangesNothing()
    {
        // A new Mix has only its body sprite set and its tail sprite null, while Jindo's tail
        // starts at band 1.
        Data.HaveMix = 1;
        Data.HaveJindo = 1;
        GameScene.Wait(0.1f);
        var mix = Data.Mix.transform.GetComponentInChildren<DogSprite>();
        var jindo = Data.Jindo.transform.GetComponentInChildren<DogSprite>();
        Assert.Same(mix.Body[0], mix.BodySpr.GetComponent<SpriteRenderer>().sprite);
        Assert.Null(mix.TailSpr.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(jindo.Tail[1], jindo.TailSpr.GetComponent<SpriteRenderer>().sprite);

        // The status text of Mix is the same at its starting love and at -1, and its body sprite
        // does not change.
        Tap(mix.DogMind);
        Assert.Equal("〃몸이 너무 아파.〃", mix.DogStatusTxt.text);
        Data.Mix.GetComponent<Dog>().HaveLove = -1;
        Tap(mix.DogMind);
        Assert.Equal("〃몸이 너무 아파.〃", mix.DogStatusTxt.text);
        Assert.Same(mix.Body[0], mix.BodySpr.GetComponent<SpriteRenderer>().sprite);
    }
}
