using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects the game's scene would hold, as the editor would have set them up:
/// one object per script, named after it, and one child per field that points at a UI part or an
/// object, named after the field. Art is blank placeholder sprites.
/// </summary>
public static class GameScene
{
    public const float FrameStep = 0.05f;

    /// <summary>
    /// The editor's click wiring: each method a button calls, and the field of its script that
    /// holds that button. Other methods are tapped on their object alone.
    /// </summary>
    public static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
    {
        { "ClickTakeMix", "MixTakeB" }, { "ClickTakeMartise", "MartiseTakeB" }, { "ClickTakeBigle", "BigleTakeB" },
        { "ClickTakePome", "PomeTakeB" }, { "ClickTakeJindo", "JindoTakeB" }, { "ClickTakeWelci", "WelciTakeB" },
        { "ClickDungB", "DungClickCountB" }, { "ClickGoldEarnB", "GoldEarnCountB" }, { "ClickAttentionEarnB", "AttentionEarnCountB" },
        { "ClickSnackBuyB", "SnackBuyCountB" }, { "ClickShampooBuyB", "ShampooBuyCountB" }, { "ClickShampooUseCountB", "ShampooUseCountB" },
        { "ClickSnackUseB", "SnackUseCountB" }, { "ClickEyeillUse", "EyeillUseCountB" }, { "ClickParasite", "ParasiteUseCountB" },
        { "ClickBruiseB", "BruiseUseCountB" }, { "ClickSkinillB", "SkinkillUseCountB" }, { "ClickFeverB", "FeverUseCountB" },
        { "ClickAdaptB", "AdaptCountB" },
        { "ShowRewardedAd", "ClickCommercial" }, { "ClickRewardB", "WatchCompleteObj" },
        { "ClickToyEvent", "ToyEventObj" }, { "ClickSnackEvent", "SnackEventObj" }, { "ClickHouseEvent", "HouseEventObj" },
        { "ClickGoldEvent", "GoldEventObj" }, { "ClickAttentionEvent", "AttentionEventObj" },
        { "ClickUpgrade", "UpgradeB" }, { "ClickDu", "DuImage" }
    };

    public static void Build()
    {
        var data = Script<dataControl>();
        var sound = Script<SoundControl>();
        var adapt = Script<AdaptControl>();
        var collect = Script<CollectControl>();
        var commercial = Script<Commercial>();
        var events = Script<EventControl>();
        var trash = Script<TrashControl>();
        var upgrade = Script<Upgrade>();

        // Inspector values: one attention point every 10 seconds.
        data.SetMakeLoveTime = data.MakeLoveTime = 10;
        foreach (var (key, love) in new[] { ("Mix", 10f), ("Martise", 50f), ("Bigle", 90f), ("Pome", 30f), ("Jindo", 60f), ("Welci", 85f) })
        {
            var dog = new GameObject(key, typeof(Dog));
            dog.SetActive(false);
            dog.GetComponent<Dog>().key = key;
            dog.GetComponent<Dog>().HaveLove = love;
            Fill(Part(dog.transform, "DogSprite", typeof(DogSprite)) as DogSprite, typeof(SpriteRenderer));
            typeof(dataControl).GetField(key).SetValue(data, dog);
        }

        // Each goal's panel holds its reward button, RewardB, with its label, then its slider and text.
        var goals = new[] { "Dung", "Gold", "Attention", "SnackBuy", "ShampooBuy", "ShampooUse", "SnackUse", "Eyeill", "Parasite", "Bruise", "Skin", "Fever", "Adapt" };
        var fields = typeof(CollectControl).GetFields();
        for (int i = 0; i < goals.Length; i++)
        {
            var panel = new GameObject(goals[i]).transform;
            panel.SetParent(collect.transform);
            var button = Part(panel, "RewardB", typeof(GameObject), typeof(Button)) as GameObject;
            Part(button.transform, "Text", typeof(Text));
            fields.Where(f => f.FieldType == typeof(GameObject)).ElementAt(i).SetValue(collect, button);
            foreach (var field in new[] { typeof(Slider), typeof(Text) }.Select(t => fields.Where(f => f.FieldType == t).ElementAt(i)))
            {
                field.SetValue(collect, Part(panel, field.Name, field.FieldType));
            }
        }

        upgrade.UpgradeB = Part(upgrade.transform, "UpgradeB", typeof(GameObject), typeof(Button)) as GameObject;
        upgrade.UpgradeBTxt = Part(upgrade.UpgradeB.transform, "Text", typeof(Text)) as Text;
        Part(upgrade.UpgradeBTxt.transform, "Image", typeof(Image));

        Fill(data, null);
        Fill(sound, typeof(AudioSource));
        Fill(adapt, typeof(Button));
        Fill(collect, null);
        Fill(commercial, typeof(Button));
        Fill(events, typeof(Button));
        Fill(trash, null);
        Fill(upgrade, null);

        // Two droppings; nothing in the scripts makes more.
        for (int i = 0; i < 2; i++)
        {
            var dung = new GameObject("Dung", typeof(Dung), typeof(Animator));
            dung.GetComponent<Dung>().GoldOutAni = dung.GetComponent<Animator>();
        }

        // The litter prefabs TrashControl loads: health, gold reward and seconds before it goes.
        foreach (var (kind, tag, health, reward) in new[] { ("Du", "Du", 3f, 5), ("Leaf", "Trash", 1f, 1), ("Trash", "Trash", 2f, 3) })
        {
            var prefab = new GameObject(kind, typeof(Du), typeof(Animator)) { tag = tag };
            var du = prefab.GetComponent<Du>();
            du.SetDuHealth = du.DuHealth = health;
            du.Reward = reward;
            du.DisCount = 20;
            du.GoldOutAni = prefab.GetComponent<Animator>();
            du.DuImage = Part(prefab.transform, "Du", typeof(Image), typeof(RectTransform), typeof(Button)) as Image;
            Fill(du, null);
            du.DuImage.sprite = du.DuIdleImage;
            Resources.Register("Prefabs/" + kind, prefab);
        }
    }

    static T Script<T>() where T : MonoBehaviour
    {
        return new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Makes what a field of this type points at: a sprite, or a child object named after the
    /// field with that component, or with the given ones for an object. Objects whose names end
    /// in "Obj" start hidden.
    /// </summary>
    static object Part(Transform parent, string name, Type type, params Type[] parts)
    {
        if (type == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        var go = new GameObject(name, type == typeof(GameObject) ? parts : parts.Append(type).ToArray());
        go.transform.SetParent(parent);
        go.SetActive(!name.EndsWith("Obj"));
        if (type == typeof(Image))
        {
            go.GetComponent<Image>().sprite = new Sprite { name = name };
        }
        return type == typeof(GameObject) ? go : go.GetComponent(type);
    }

    /// <summary>
    /// Links each empty field of a script: another script to the scene's one of that type, and
    /// every other part, arrays included, to a new Part; objects get the given component.
    /// </summary>
    static void Fill(MonoBehaviour script, Type part)
    {
        foreach (var field in script.GetType().GetFields())
        {
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            var parts = type == typeof(GameObject) && part != null ? new[] { part } : new Type[0];
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
            {
                field.SetValue(script, field.GetValue(script) ?? UnityEngine.Object.FindObjectOfType(type));
            }
            else if (field.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                var array = (Array)field.GetValue(script);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(array.GetValue(i) ?? Part(script.transform, field.Name + i, type, parts), i);
                }
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type) && field.GetValue(script) == null)
            {
                field.SetValue(script, Part(script.transform, field.Name, type, parts));
            }
        }
    }

    /// <summary>
    /// Runs frames of FrameStep for that many seconds.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FrameStep); i > 0; i--)
        {
            Engine.Step(FrameStep);
        }
    }
}
