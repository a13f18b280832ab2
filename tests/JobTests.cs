/*
 * Drives each game feature through the built scene and checks both its immediate effect and what
 * survives Restart, which rebuilds the scene over the same PlayerPrefs file. Tests set dataControl
 * fields directly to reach a state, then advance time with Engine.Step for one frame or
 * GameScene.Wait for seconds, so that per-frame display and timers catch up. Tap calls a handler
 * and then runs one frame, while a bare call skips that frame; some tests use a bare call when
 * only data is checked. Random outcomes, such as litter kind and ad reward, are read back from the
 * objects' own fields rather than fixed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, through the scene the example builds.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Start_ShowsSavedItemsAndOwnedDogs()
    {
        // The values are set directly and saved explicitly, so after Restart they can only come
        // from the prefs file.
        Data.Toy = 2;
        Data.Toilet = 1;
        Data.HaveMartise = 1;
        Data.Attention = 7.5f;
        Data.Save();
        Restart();

        // Toy = 2 turns on the first two toy objects but not the third, and Toilet = 1 shows the
        // toilet; Toy21Obj and House1Obj stay off.
        Assert.True(Data.Toy1Obj.activeSelf && Data.Toy2Obj.activeSelf && Data.ToiletObj.activeSelf);
        Assert.False(Data.Toy3Obj.activeSelf || Data.Toy21Obj.activeSelf || Data.House1Obj.activeSelf);
        // Only the breed whose Have flag is 1 is active; the other breeds checked stay off.
        Assert.True(Data.Martise.activeSelf);
        Assert.False(Data.Mix.activeSelf || Data.Welci.activeSelf);
        Assert.Equal(7.5f, Data.Attention);
    }

    [Fact]
    public void Attention_GrowsByOneEachPeriod_IsSavedAndShown()
    {
        // 10.1 seconds rather than 10 leaves a margin for frame timing, so exactly one period has
        // passed; the next Wait of 10 reaches 20.1 seconds, which is two periods.
        GameScene.Wait(10.1f);
        Assert.Equal(1f, Data.Attention);
        GameScene.Wait(10f);
        Assert.Equal(2f, Data.Attention);
        Data.Gold = 12;
        // A frame is needed for the Gold change to reach GoldUi; AttentionUi shows two decimals
        // here, so 2 reads "2.00".
        Engine.Step(GameScene.FrameStep);
        Assert.Equal("2.00", Data.AttentionUi.text);
        Assert.Equal("12", Data.GoldUi.text);

        // No Save was called, so Attention earned over time is kept by the game itself.
        Restart();
        Assert.Equal(2f, Data.Attention);
    }

    [Fact]
    public void Adopt_TakesCostOwnsAndCounts_RefusedWhenShortOrOwned()
    {
        var adapt = Find<AdaptControl>();
        // 59 is one below the price of 60: the tap is refused, nothing changes, and after the
        // frame the button is off.
        Data.Attention = 59;
        Tap(adapt.ClickTakeMartise);
        Assert.Equal(0, Data.HaveMartise);
        Assert.False(On(adapt.MartiseTakeB));

        // The button comes back only after a frame, because its state follows Attention; adopting
        // then takes 60 from 75, which leaves 15.
        Data.Attention = 75;
        Engine.Step(GameScene.FrameStep);
        Assert.True(On(adapt.MartiseTakeB));
        Tap(adapt.ClickTakeMartise);
        Assert.Equal(15f, Data.Attention);
        Assert.Equal(1, Data.HaveMartise);
        Assert.Equal(1, Data.AdaptCount);
        Assert.Equal("입양완료!", adapt.MartiseTakeTxt.text);
        Assert.False(On(adapt.MartiseTakeB));

        // Adopting a breed that is already owned is refused even with enough Attention, so neither
        // Attention nor AdaptCount moves.
        Data.Attention = 100;
        adapt.ClickTakeMartise();
        Assert.Equal(100f, Data.Attention);
        Assert.Equal(1, Data.AdaptCount);
        Restart();
        Assert.True(Data.Martise.activeSelf);
    }

    [Fact]
    public void Achievement_ClaimedOnceWhenFull_StaysClaimedAfterRestart()
    {
        var collect = Find<CollectControl>();
        // The reward button's label is reached through the scene hierarchy, Dung/RewardB/Text.
        var label = collect.transform.Find("Dung").Find("RewardB").Find("Text").GetComponent<Text>();
        // Below the goal of 100, the progress text shows count/100 and the claim button stays off.
        Data.DungClickCount = 37;
        Engine.Step(GameScene.FrameStep);
        Assert.Equal("똥치우기:37/100", collect.DungTxt.text);
        Assert.False(On(collect.DungClickCountB));

        Data.DungClickCount = 100;
        Engine.Step(GameScene.FrameStep);
        Assert.True(On(collect.DungClickCountB));
        // Claiming pays 15 Attention, disables the button and changes its label.
        Tap(collect.ClickDungB);
        Assert.Equal(15f, Data.Attention);
        Assert.False(On(collect.DungClickCountB));
        Assert.Equal("완료!", label.text);

        Restart();
        // The lookup is repeated because Restart builds new objects; the frame lets the restored
        // claimed state reach the button and label.
        collect = Find<CollectControl>();
        Engine.Step(GameScene.FrameStep);
        Assert.False(On(collect.DungClickCountB));
        Assert.Equal("완료!", collect.transform.Find("Dung").Find("RewardB").Find("Text").GetComponent<Text>().text);
    }

    [Fact]
    public void RewardedAd_FinishedGrantsOneReward_SkippedNothing_CloseStartsCooldown()
    {
        var ad = Find<Commercial>();
        // A skipped ad grants nothing: the complete panel stays hidden, and the sum of the three
        // reward currencies is still 0.
        ad.HandleShowResult(UnityEngine.Advertisements.ShowResult.Skipped);
        Assert.False(ad.WatchCompleteObj.activeSelf);
        Assert.Equal(0f, Data.Attention + Data.SneckItem + Data.Gold);

        Tap(ad.ShowRewardedAd);
        Assert.True(ad.WatchCompleteObj.activeSelf);
        // The reward is random, so its index is inferred from which currency moved: 10 Attention
        // is reward 0, 5 snacks is reward 1, and otherwise it is reward 2, 30 Gold. Summing works
        // because all three start at zero.
        int reward = Data.Attention == 10 ? 0 : Data.SneckItem == 5 ? 1 : 2;
        Assert.Equal(new[] { 10f, 5, 30 }[reward], Data.Attention + Data.SneckItem + Data.Gold);
        Assert.Same(ad.Images[reward].sprite, ad.RewardImage.sprite);
        Assert.True(On(ad.ClickCommercial));

        // Closing the reward panel starts a two-minute cooldown: after one frame it reads 01:59,
        // 60 seconds later 00:59, and after 120.1 seconds the button is back and the text reads
        // 00:00.
        Tap(ad.ClickRewardB);
        Assert.False(ad.WatchCompleteObj.activeSelf || ad.CommercialP.activeSelf);
        Assert.False(On(ad.ClickCommercial));
        Assert.Equal("01:59", ad.EndCommercialtimeTxt.text);
        GameScene.Wait(60);
        Assert.Equal("00:59", ad.EndCommercialtimeTxt.text);
        Assert.False(On(ad.ClickCommercial));
        GameScene.Wait(60.1f);
        Assert.True(On(ad.ClickCommercial));
        Assert.Equal("00:00", ad.EndCommercialtimeTxt.text);
    }

    [Fact]
    public void Dropping_TapAddsAttentionAndCount_GoneAfterAnimation()
    {
        var dung = Find<Dung>();
        // One tap adds 0.3 to both Attention and AttentionEarnCount, and AttentionUi shows it with
        // one decimal.
        Tap(dung.ClickDung);
        Assert.Equal(0.3f, Data.Attention);
        Assert.Equal(0.3f, Data.AttentionEarnCount);
        Assert.Equal("0.3", Data.AttentionUi.text);
        Assert.Equal(1, Data.DungClickCount);
        Assert.True(Live(dung));
        // The dropping is removed within 0.2 seconds of the tap.
        GameScene.Wait(0.2f);
        Assert.False(Live(dung));

        Restart();
        Assert.Equal(1, Data.DungClickCount);
    }

    /// <summary>
    /// Maps the roll in TrashKind to the expected clone name: 80 and up gives a Du, 40 and under a
    /// Leaf, and 41 to 79 a Trash; for example, 75 gives Trash(Clone).
    /// </summary>
    static string Kind(int trashKind)
    {
        return trashKind >= 80 ? "Du(Clone)" : trashKind <= 40 ? "Leaf(Clone)" : "Trash(Clone)";
    }

    [Fact]
    public void Litter_SpawnsUnderCanvas25SecondsAfterStartAndEvery25()
    {
        var trash = Find<TrashControl>();
        // Nothing has spawned at 24.9 seconds; the next 0.1 seconds crosses 25.
        GameScene.Wait(24.9f);
        Assert.Equal(0, trash.CanvasTr.childCount);
        // Every roll spawns one, until a roll of 70 to 79 has been seen too.
        do
        {
            GameScene.Wait(0.1f);
            // Exactly one child on each pass means the previous litter left before the next one
            // spawned. Name, tag and x position are checked against the roll that made it, and
            // only 80 and up carries the Du tag.
            Assert.Equal(1, trash.CanvasTr.childCount);
            var litter = trash.CanvasTr.GetChild(0);
            Assert.Equal(Kind(trash.TrashKind), litter.gameObject.name);
            Assert.Equal(trash.TrashKind >= 80 ? "Du" : "Trash", litter.tag);
            Assert.Equal(trash.RandomX, litter.localPosition.x);
            GameScene.Wait(24.9f);
        }
        while (trash.TrashKind < 70 || trash.TrashKind >= 80);
    }

    /// <summary>
    /// Runs frames until the first litter appears under the canvas, then returns its Du component.
    /// </summary>
    static Du NextLitter()
    {
        var canvas = Find<TrashControl>().CanvasTr;
        while (canvas.childCount == 0)
        {
            Engine.Step(GameScene.FrameStep);
        }
        return canvas.GetChild(0).GetComponent<Du>();
    }

    [Fact]
    public void Litter_TapsLowerHealthAndPayOnce_UntappedGoesAtItsLifetime()
    {
        // Left untouched, litter lasts 20 seconds: it is still present at 19.9 and gone by 20.1.
        var left = NextLitter();
        GameScene.Wait(19.9f);
        Assert.True(Live(left));
        GameScene.Wait(0.2f);
        Assert.False(Live(left));

        var du = NextLitter();
        Engine.Step(GameScene.FrameStep);
        var health = du.DuHealth;
        Tap(du.ClickDu);
        // Each tap lowers DuHealth by the current PlayerDmg; the loop taps until health reaches 0
        // or below.
        Assert.Equal(health - Find<TrashControl>().PlayerDmg, du.DuHealth);
        while (du.DuHealth > 0)
        {
            Tap(du.ClickDu);
        }
        // Gold equals a single reward after several taps, so it is paid once. The litter's button
        // is then disabled and the litter is gone within 0.5 seconds, and the Gold survives
        // Restart.
        Assert.Equal(du.Reward, Data.Gold);
        Assert.Equal("" + du.Reward, du.GoldTxt.text);
        Assert.False(du.GetComponentInChildren<Button>().interactable);
        GameScene.Wait(0.5f);
        Assert.False(Live(du));
        Restart();
        Assert.Equal(du.Reward, Data.Gold);
    }

    [Fact]
    public void Milestone_ShownWhenItsConditionHolds_PaysOnce_StaysHidden()
    {
        var events = Find<EventControl>();
        // Toy reaching 3 shows the toy milestone after a frame; claiming pays 10 Attention, also
        // counted in AttentionEarnCount, and hides it.
        Data.Toy = 3;
        Engine.Step(GameScene.FrameStep);
        Assert.True(events.ToyEventObj.activeSelf);
        Tap(events.ClickToyEvent);
        Assert.Equal(10f, Data.Attention);
        Assert.Equal(10f, Data.AttentionEarnCount);
        Assert.False(events.ToyEventObj.activeSelf);

        // Toy is still 3 after the reload, yet the claimed milestone stays hidden.
        Data.Save();
        Restart();
        Assert.False(Find<EventControl>().ToyEventObj.activeSelf);
    }

    [Fact]
    public void Upgrade_TakesGoldRaisesLevelAndDamage_StopsAtTen()
    {
        var upgrade = Find<Upgrade>();
        var trash = Find<TrashControl>();
        Data.Gold = 2000;
        // Each price is the previous one times 1.35, rounded up: 30 × 1.35 = 40.5 gives 41, and
        // 468 × 1.35 = 631.8 gives the 632 left after level 10. The ten prices total 1705, so 2000
        // Gold covers them.
        var prices = new[] { 30, 41, 56, 76, 103, 140, 189, 256, 346, 468 };
        for (int level = 0; level < 10; level++)
        {
            Engine.Step(GameScene.FrameStep);
            Assert.True(On(upgrade.UpgradeB));
            Assert.Equal("" + prices[level], upgrade.UpgradeCostTxt.text);
            var gold = Data.Gold;
            Tap(upgrade.ClickUpgrade);
            Assert.Equal(gold - prices[level], Data.Gold);
            Assert.Equal(level + 1, trash.Lv);
            // Damage rises 0.5 per level, from 1.5 at level 1 to 6 at level 10.
            Assert.Equal(1.5f + level * 0.5f, trash.PlayerDmg);
        }
        // At the cap the cost keeps its next value, 632, but the button is off and relabelled, the
        // cost text is empty, and a further tap takes no Gold.
        Assert.Equal(632f, upgrade.UpgradeCost);
        Assert.Equal("완료!", upgrade.UpgradeBTxt.text);
        Assert.False(On(upgrade.UpgradeB));
        Assert.Equal("", upgrade.UpgradeCostTxt.text);
        Assert.Equal("Lv.10/10", upgrade.SliderTxt.text);

        var left = Data.Gold;
        Tap(upgrade.ClickUpgrade);
        Assert.Equal(left, Data.Gold);
        Assert.Equal(10, trash.Lv);
        Restart();
        // No Save was called, yet a damage of 6 after Restart shows that the level was kept.
        Assert.Equal(6f, Find<TrashControl>().PlayerDmg);
    }

    /// <summary>
    /// HaveLove of 30 and below is band 0, above 30 up to 80 is band 1, and above 80 is band 2; the
    /// edges 30 and 80 belong to the lower band.
    /// </summary>
    [Theory]
    [InlineData(0f, "〃저리가.. 내버려둬...〃", 0)]
    [InlineData(30f, "〃저리가.. 내버려둬...〃", 0)]
    [InlineData(30.5f, "〃좋긴한데.. 또 버려지지 않을까?〃", 1)]
    [InlineData(80f, "〃좋긴한데.. 또 버려지지 않을까?〃", 1)]
    [InlineData(80.5f, "〃짱조아!!! 주인님 최고양!!〃", 2)]
    public void DogMood_StatusAndSpritesFollowHaveLoveBand(float love, string status, int band)
    {
        Data.HaveMartise = 1;
        // A short wait lets frames run after HaveMartise is set, before the dog's components are
        // read.
        GameScene.Wait(0.1f);
        Data.Martise.GetComponent<Dog>().HaveLove = love;
        var sprite = Data.Martise.transform.GetComponentInChildren<DogSprite>();
        // DogMind sets the status text and the head, leg and tail sprites from the HaveLove band.
        Tap(sprite.DogMind);
        Assert.Equal(status, sprite.DogStatusTxt.text);
        Assert.Same(sprite.Head[band], sprite.HeadSpr.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(sprite.BFLeg[band], sprite.FBLegSpr.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(sprite.Tail[band], sprite.TailSpr.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void CheatCode_AddsTenGoldAndTenAttention_InMemoryOnly()
    {
        // CheatCode adds 10 to each, but without a Save the Gold is 0 again after Restart.
        Data.CheatCode();
        Assert.Equal(10, Data.Gold);
        Assert.Equal(10f, Data.Attention);
        Restart();
        Assert.Equal(0, Data.Gold);
    }

    [Fact]
    public void SaveAndLoad_KeepEveryValueAcrossARestart()
    {
        // Collects every public int field and every float field whose name does not end in
        // MakeLoveTime. Because && binds tighter than ||, the name filter applies to floats only.
        var saved = typeof(dataControl).GetFields()
            .Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(float) && !f.Name.EndsWith("MakeLoveTime")).ToArray();
        int value = 2;
        foreach (var field in saved)
        {
            // Each field gets a distinct value (2, 3.25, 4, ...), so a value loaded into the wrong
            // field fails the comparison.
            field.SetValue(Data, field.FieldType == typeof(int) ? value++ : (object)(value++ + 0.25f));
        }
        var before = Data;
        Data.Save();
        Restart();
        // Restart must yield a new dataControl, so the equal values cannot come from the old
        // object.
        Assert.NotSame(before, Data);
        foreach (var field in saved)
        {
            Assert.Equal(field.GetValue(before), field.GetValue(Data));
        }
    }
}
