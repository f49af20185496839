/*
 * Builds each scene the engine loads by name: every builder clears Play's command tables, creates
 * its GameObjects with Make and its helpers, sets the components' private fields through Wire, and
 * then binds typed commands to component methods. The engine ignores any Wake during a build and
 * wakes the active behaviours only after the builder returns, so a field wired late in a builder
 * is already set when Awake runs. Main is by far the largest: it makes the character, its overlays
 * and windows, the shop with its toggle group and purchases, and four walls, then wires the four
 * central systems to all of them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The game's scenes, built out of its own components with every [SerializeField] wired, as Unity loads them from
// its scene files. Art is a blank placeholder named after what it shows. Each scene registers the buttons that
// the typed commands press.
public static class Scenes
{
    /// <summary>
    /// These names must match the ones given to Engine.Launch and SceneManager.LoadScene;
    /// Engine.Load throws on a name with no builder, and a name registered twice keeps its last
    /// builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Init", BuildInit);
        Engine.AddScene("Main", BuildMain);
        Engine.AddScene("Credit", BuildCredit);
        Engine.AddScene("Retry", BuildRetry);
    }

    private static void BuildInit()
    {
        // Play's tables are static, so without this the previous scene's commands would stay bound
        // to components that are no longer in Engine.Objects.
        Play.ClearButtons();
        Wire(Make("ApplicationInit").AddComponent<ApplicationInit>(), ("_loadSceneName", "Main"));
    }

    private static void BuildMain()
    {
        Play.ClearButtons();

        // Script execution order: the message systems wake before GameSystem, whose Awake reads their Instance.
        var once = Make("OnceMessageSystem").AddComponent<OnceMessageSystem>();
        var sub = Make("SubMessageSystem").AddComponent<SubMessageSystem>();
        var system = Make("GameSystem").AddComponent<GameSystem>();
        var delay = Make("TouchDelay").AddComponent<TouchDelay>();
        var spriteCache = Wire(Make("SpriteCache").AddComponent<SpriteCache>(), ("_datas", new[]
        {
            new SpriteData { Key = "Cookie", Sprite = Art("Special-Cookie") },
            new SpriteData { Key = "End", Sprite = Art("CG-End") },
            new SpriteData { Key = "Off", Sprite = Art("Special-Off") },
        }));

        // The background has no sprite until one is set, so Screen leaves it out; its object stays
        // active, which keeps the "tap" command bound to it usable.
        var background = MakeImage("Background", null, true, null);

        var body = MakeImage("Body", null, true, null);
        var bodyScript = body.gameObject.AddComponent<Body>();
        // One child of Body per DressType value, each pairing a two-frame TormenoAnimation on
        // Body's image with a DressInfo; for Maid the art is Body-Maid, Body-Maid-Touch and
        // Body-Maid-Noting.
        var dresses = Enum.GetValues<DressType>().Select(type =>
        {
            var dress = Make("Dress-" + type, body.gameObject);
            var animation = Wire(dress.AddComponent<TormenoAnimation>(),
                ("_target", body), ("_sprites", new[] { Art("Body-" + type), Art("Body-" + type + "-Touch") }), ("_speed", 0.1f));
            return Wire(dress.AddComponent<DressInfo>(), ("_type", type), ("_noting", Art("Body-" + type + "-Noting")), ("_animation", animation));
        }).ToArray();

        var head = MakeImage("Head", null, true, null);
        head.gameObject.tag = "Player";
        ((RectTransform)head.transform).anchoredPosition = new Vector2(10f, -134f);
        // Blink starts on the open frame; the face paint and tiara start hidden.
        var blink = MakeImage("Blink", head.gameObject, true, "Blink-Open");
        var blinkAnimation = Wire(blink.gameObject.AddComponent<TormenoAnimation>(),
            ("_target", blink), ("_sprites", new[] { Art("Blink-Open"), Art("Blink-Closed") }), ("_speed", 0.1f));
        var paint = MakeImage("FacePaint", head.gameObject, false, "FacePaint");
        var tiara = MakeImage("Tiara", head.gameObject, false, "Tiara");
        // Head gets one HeadInfo per HeadType, with art named Head- plus the type, and a
        // Rigidbody2D on its own object, which the engine steps every frame against the walls'
        // colliders while it is simulated.
        var headScript = Wire(head.gameObject.AddComponent<Head>(),
            ("_head", head),
            ("_info", Enum.GetValues<HeadType>().Select(type => new HeadInfo { Type = type, Head = Art("Head-" + type) }).ToArray()),
            ("_animation", blinkAnimation), ("_paint", paint.gameObject), ("_rigidbody", head.gameObject.AddComponent<Rigidbody2D>()),
            ("_tiara", tiara.gameObject));
        // Body is wired only now because it needs the Head component made above.
        Wire(bodyScript, ("_head", headScript), ("_body", body), ("_infos", dresses));

        var mouth = MakeImage("Mouth", head.gameObject, true, null);
        // Only the talking mouth sets _loop; the blink and dress animations leave it at its
        // default.
        var talk = Wire(mouth.gameObject.AddComponent<TormenoAnimation>(),
            ("_target", mouth), ("_sprites", new[] { Art("Mouth-Talk-1"), Art("Mouth-Talk-2") }), ("_loop", true), ("_speed", 0.1f));
        var mouse = Wire(mouth.gameObject.AddComponent<Mouse>(), ("_mouse", mouth),
            ("_info", Enum.GetValues<MouseType>().Select(type => new MouseInfo { Type = type, Mouse = Art("Mouth-" + type) }).ToArray()),
            ("_animation", talk));

        var cg = MakeImage("CG", null, false, null);
        Wire(cg.gameObject.AddComponent<CGInfo>(), ("_image", cg), ("_normal", Art("CG-End")), ("_noting", Art("CG-End-Noting")));
        var special = MakeImage("Special", null, false, null);
        // MessageUI starts hidden and is registered below as a layer, so while it shows, only tap
        // gets through.
        var messageUI = MakeImage("MessageUI", null, false, "MessageUI");
        var blackScreen = MakeImage("BlackScreen", null, false, "Black");

        var box = MakeImage("MessageBox", null, false, "MessageBox");
        var messageBox = Wire(box.gameObject.AddComponent<MessageBox>(), ("_text", MakeText("MessageText", box.gameObject)), ("_box", box));

        var selecterObject = Make("Selecter");
        var cases = new RectTransform[3];
        var caseTexts = new Text[3];
        // Three hidden case buttons, Case1 to Case3, each with its own text; the commands 1, 2 and
        // 3 press them, so each one works only while its case is shown.
        for (int i = 0; i < 3; i++)
        {
            var button = MakeImage("Case" + (i + 1), selecterObject, false, "Button-Case");
            cases[i] = (RectTransform)button.transform;
            caseTexts[i] = MakeText("Case" + (i + 1) + "Text", button.gameObject);
        }
        var selecter = Wire(selecterObject.AddComponent<Selecter>(),
            ("_case1Transform", cases[0]), ("_case1Text", caseTexts[0]),
            ("_case2Transform", cases[1]), ("_case2Text", caseTexts[1]),
            ("_case3Transform", cases[2]), ("_case3Text", caseTexts[2]));

        // OptionUI starts inactive, so heart, option and shop stay unusable until it is shown,
        // even though each is active itself: Press checks activeInHierarchy.
        var optionUI = Make("OptionUI", null, false);
        var heart = MakeImage("Heart", optionUI, true, "Heart");
        var lovePoint = MakeText("LovePoint", heart.gameObject);
        var optionButton = MakeImage("OptionButton", optionUI, true, "Button-Option");
        var shopButton = MakeImage("ShopButton", optionUI, true, "Button-Shop");

        var uiEvents = Make("UIEvents").AddComponent<UIEvents>();

        var option = MakeImage("Option", null, false, "Window-Option");
        // The noting toggle's Awake event hands the toggle to UIEvents, and both its on and off
        // events call SelectNotingMode; it is made with lockDisable false, unlike the shop's
        // toggles.
        var noting = MakeToggle("Noting", option.gameObject, false);
        noting.Awake.AddListener(() => uiEvents.SelectNotingModeAwake(noting.Toggle));
        noting.Enable.AddListener(uiEvents.SelectNotingMode);
        noting.Disable.AddListener(uiEvents.SelectNotingMode);
        var sakuraButton = MakeImage("BG-SakuraButton", option.gameObject, true, "Button-Sakura");
        var defaultButton = MakeImage("BG-DefaultButton", option.gameObject, true, "Button-Default");
        var closeOption = MakeImage("CloseOption", option.gameObject, true, "Button-Close");

        var shop = MakeImage("Shop", null, false, "Window-Shop");
        var school = Make("School", shop.gameObject);
        var schoolUse = MakeToggle("School-Use", school, true);
        var defaultItem = Wire(school.AddComponent<DefaultItem>(), ("_useButton", schoolUse.Toggle));
        // One shop row per dress that can be bought: its buy button shows, its use toggle starts
        // hidden, and its IAP id is the lower-case type name, such as maid for Maid.
        var items = new[] { DressType.Maid, DressType.Bunny, DressType.Binil, DressType.Bikini, DressType.King }.Select(type =>
        {
            var row = Make(type.ToString(), shop.gameObject);
            var buy = MakeImage(type + "-Buy", row, true, "Button-Buy");
            var use = MakeToggle(type + "-Use", row, true);
            use.Toggle.gameObject.SetActive(false);
            var iap = Wire(row.AddComponent<IAP_Item>(), ("_id", type.ToString().ToLowerInvariant()));
            var item = Wire(row.AddComponent<ShopItem>(), ("_buyButton", buy.gameObject), ("_useButton", use.Toggle.gameObject), ("_iapInfo", iap), ("_type", type));
            return (Type: type, Buy: buy, Use: use, Iap: iap, Item: item);
        }).ToArray();
        var restore = MakeImage("RestoreButton", shop.gameObject, true, "Button-Restore");
        var closeShop = MakeImage("CloseShop", shop.gameObject, true, "Button-Close");
        // Toggle positions: school is 0, then Maid to King are 1 to 5.
        var toggles = new[] { schoolUse }.Concat(items.Select(i => i.Use)).ToArray();
        var grup = Wire(shop.gameObject.AddComponent<ItemToggleGrup>(), ("_toggles", toggles.Select(t => t.Toggle).ToArray()));
        for (int i = 0; i < toggles.Length; i++)
        {
            // Copying i is needed because a lambda that captured i itself would see its final
            // value, 6, in every listener.
            int index = i;
            toggles[i].Enable.AddListener(() => grup.GrupEvent(index));
        }
        // Enabling a toggle runs both the group's listener, added above, and its item's
        // UseButtonEvent.
        schoolUse.Enable.AddListener(defaultItem.UseButtonEvent);
        foreach (var item in items)
        {
            item.Use.Enable.AddListener(item.Item.UseButtonEvent);
        }
        // IAPManager gets the rows' IAP_Item components in the same order as items.
        var iapManager = Wire(Make("IAPManager").AddComponent<IAPManager>(), ("_items", items.Select(i => i.Iap).ToArray()));

        // The purchase warning starts hidden; its three buttons sit under one box and, through the
        // layer below, are the only commands let through while it shows.
        var warnning = Make("BuyWarnning", null, false);
        var warnBox = MakeImage("WarnBox", warnning, true, "Window-Warnning");
        var yes = MakeImage("Yes", warnBox.gameObject, true, "Button-Yes");
        var no = MakeImage("No", warnBox.gameObject, true, "Button-No");
        var ok = MakeImage("Ok", warnBox.gameObject, true, "Button-Ok");
        var buyWarnning = Wire(warnning.AddComponent<BuyWarnning>(),
            ("_text", MakeText("WarnText", warnBox.gameObject)), ("_yesButton", yes.gameObject), ("_noButton", no.gameObject),
            ("_okButton", ok.gameObject), ("_box", warnBox.transform));

        var nameInput = MakeImage("NameInput", null, false, "Window-Name");
        var field = Make("NameField", nameInput.gameObject).AddComponent<InputField>();

        var fade = MakeImage("Fade", null, false, "Fade");
        // Fade starts as fully transparent black and is handed to EndingEvent together with
        // GameSystem.
        fade.color = new Color(0f, 0f, 0f, 0f);
        var endingEvent = Wire(Make("EndingEvent").AddComponent<EndingEvent>(), ("_image", fade), ("_system", system));

        var bgm = Make("BGM").AddComponent<AudioSource>();
        // Four walls, each with a collider and a hit sound. Taking each position as the centre and
        // the size as full width and height, the left wall spans x from -1360 to -360 and the
        // right from 360 to 1360; the top spans y from 640 to 1640 and the bottom from -1640 to
        // -640. This leaves an open area 720 wide and 1280 high around the origin.
        foreach (var (name, x, y, width, height) in new[]
        {
            ("Wall-Left", -860f, 0f, 1000f, 3280f), ("Wall-Right", 860f, 0f, 1000f, 3280f),
            ("Wall-Top", 0f, 1140f, 2720f, 1000f), ("Wall-Bottom", 0f, -1140f, 2720f, 1000f),
        })
        {
            var wall = Make(name);
            ((RectTransform)wall.transform).anchoredPosition = new Vector2(x, y);
            wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            var sound = wall.AddComponent<AudioSource>();
            sound.clip = new AudioClip("Wall-Hit");
            Wire(wall.AddComponent<Wall>(), ("_source", sound));
        }

        // The four central components are wired last because their fields point at objects from
        // all over the scene; once, sub and GameSystem share the same head, mouth, body, message
        // box, selecter, UIEvents and TouchDelay.
        Wire(uiEvents, ("_lovePoint", lovePoint), ("_shop", shop.gameObject), ("_option", option.gameObject), ("_body", bodyScript),
            ("_imageToggle", noting.Toggle));
        Wire(once, ("_head", headScript), ("_mouse", mouse), ("_body", bodyScript), ("_messageBox", messageBox), ("_selecter", selecter),
            ("_optionUI", optionUI), ("_uiEvents", uiEvents), ("_messageUI", messageUI.gameObject), ("_buyWarnning", buyWarnning),
            ("_special", special.gameObject), ("_specialImage", special), ("_delay", delay));
        Wire(sub, ("_head", headScript), ("_mouse", mouse), ("_body", bodyScript), ("_messageBox", messageBox), ("_selecter", selecter),
            ("_blackScreen", blackScreen.gameObject), ("_uiEvents", uiEvents), ("_delay", delay));
        Wire(system, ("_head", headScript), ("_mouse", mouse), ("_body", bodyScript), ("_messageBox", messageBox), ("_selecter", selecter),
            ("_special", special.gameObject), ("_specialImage", special), ("_cg", cg.gameObject), ("_nameInput", nameInput.gameObject),
            ("_optionUI", optionUI), ("_endingEvent", endingEvent), ("_field", field), ("_background", background),
            ("_sakuraBG", Art("BG-Sakura")), ("_defaultBG", Art("BG-Default")), ("_uiEvents", uiEvents),
            ("_normalBGM", new AudioClip("BGM-Normal")), ("_endingBGM", new AudioClip("BGM-Ending")), ("_source", bgm), ("_delay", delay),
            ("SpriteCache", spriteCache));

        // Each command names the component whose object must be active for it to work: tap needs
        // the background, and chest needs the body image.
        Play.Button("tap", background, system.TouchEvent);
        // A chest press runs the sub message system's touch handling first, then the body's
        // animation.
        Play.Button("chest", body, () =>
        {
            sub.TouchEvent();
            bodyScript.AnimationPlay();
        });
        Play.Button("1", cases[0], selecter.SelectCase1);
        Play.Button("2", cases[1], selecter.SelectCase2);
        Play.Button("3", cases[2], selecter.SelectCase3);
        // The text after name becomes the field's text before CloseNameInput runs: "name Alice"
        // sets it to Alice, and a bare "name" gives an empty string.
        Play.Button("name", nameInput, text =>
        {
            field.text = text ?? string.Empty;
            system.CloseNameInput();
        });
        Play.Button("heart", heart, uiEvents.LovePointTouchEvent);
        Play.Button("option", optionButton, uiEvents.OpenOption);
        Play.Button("close option", closeOption, uiEvents.CloseOption);
        // Toggles are pressed through Click, which sends them a pointer click, as a tap on the
        // screen would.
        Play.Button("noting", noting.Toggle, noting.Click);
        Play.Button("bg sakura", sakuraButton, () => system.SetBackground(true));
        Play.Button("bg default", defaultButton, () => system.SetBackground(false));
        Play.Button("shop", shopButton, uiEvents.OpenShop);
        Play.Button("close shop", closeShop, uiEvents.CloseShop);
        Play.Button("use school", schoolUse.Toggle, schoolUse.Click);
        // Each row adds commands such as "buy maid" and "use maid"; the use command stays unusable
        // while that row's toggle is hidden.
        foreach (var item in items)
        {
            string name = item.Type.ToString().ToLowerInvariant();
            Play.Button("buy " + name, item.Buy, item.Item.BuyButtonEvent);
            Play.Button("use " + name, item.Use.Toggle, item.Use.Click);
        }
        Play.Button("yes", yes, buyWarnning.YesButtonEvent);
        Play.Button("no", no, buyWarnning.NoButtonEvent);
        Play.Button("ok", ok, buyWarnning.OkButtonEvent);
        Play.Button("restore", restore, iapManager.RestorePurchases);
        Play.Button("hide cg", cg, system.HideCG);
        Play.Button("hide special", special, system.HideSpecial);
        Play.Layer(messageUI.gameObject, "tap");
        Play.Layer(warnning, "yes", "no", "ok");
    }

    /// <summary>
    /// Credit has text with a name placeholder, a hidden CG scaled four times and shaken by a
    /// Shaker, a roar sound and two groups of choices. RetrySelect starts hidden, so end and retry
    /// do nothing until it is shown.
    /// </summary>
    private static void BuildCredit()
    {
        Play.ClearButtons();
        var text = MakeText("CreditText", null);
        text.text = "Credit - {_USER_INPUT_NAME_}";
        var cg = MakeImage("CG", null, false, "CG-Special");
        cg.transform.localScale = new Vector3(4f, 4f, 1f);
        var shaker = Wire(cg.gameObject.AddComponent<Shaker>(), ("_transform", (RectTransform)cg.transform));
        var roar = Make("Roar").AddComponent<AudioSource>();
        roar.clip = new AudioClip("Roar");
        var specialSelect = Make("SpecialSelect");
        var showSpecial = MakeImage("Special", specialSelect, true, "Button-Special");
        var noSpecial = MakeImage("NoSpecial", specialSelect, true, "Button-NoSpecial");
        var retrySelect = Make("RetrySelect", null, false);
        var end = MakeImage("End", retrySelect, true, "Button-End");
        var retry = MakeImage("Retry", retrySelect, true, "Button-Retry");
        var credit = Wire(Make("CreditEvent").AddComponent<CreditEvent>(), ("_text", text), ("_cg", cg.gameObject), ("_roarSource", roar),
            ("_shaker", shaker), ("_specialSelect", specialSelect), ("_retrySelect", retrySelect));

        Play.Button("special", showSpecial, credit.ShowSpecial);
        Play.Button("nospecial", noSpecial, credit.NoShowSpecial);
        Play.Button("tap", text, credit.TouchEvent);
        Play.Button("end", end, credit.End);
        Play.Button("retry", retry, credit.Retry);
    }

    private static void BuildRetry()
    {
        Play.ClearButtons();
        var counter = MakeText("Counter", null);
        var line = MakeText("RetryText", null);
        var retry = Wire(Make("RetryEvent").AddComponent<RetryEvent>(), ("_counter", counter), ("_text", line));
        Play.Button("out", MakeImage("Out", null, true, "Button-Out"), retry.OutButton);
    }

    /// <summary>
    /// A null parent leaves the object at the root; inactive objects are created hidden.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    private static Image MakeImage(string name, GameObject parent, bool active, string sprite)
    {
        var image = Make(name, parent, active).AddComponent<Image>();
        // A null sprite name leaves the image without a sprite, and Screen then leaves it out.
        image.sprite = sprite == null ? null : Art(sprite);
        return image;
    }

    private static Text MakeText(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// Makes an active image carrying an ImageToggle with Toggle-Off and Toggle-On art. Its three
    /// events belong to the returned ToggleButton, so callers can add listeners after it is made.
    /// </summary>
    private static ToggleButton MakeToggle(string name, GameObject parent, bool lockDisable)
    {
        var image = MakeImage(name, parent, true, null);
        var button = new ToggleButton { Toggle = image.gameObject.AddComponent<ImageToggle>() };
        Wire(button.Toggle, ("_image", image), ("_disable", Art("Toggle-Off")), ("_enable", Art("Toggle-On")),
            ("_toggleAwake", button.Awake), ("_enableEvent", button.Enable), ("_disableEvent", button.Disable), ("_lockDisable", lockDisable));
        return button;
    }

    private static Sprite Art(string name) => new Sprite(name);

    // Sets serialized fields as Unity's scene loader does.
    private static T Wire<T>(T component, params (string Field, object Value)[] fields)
    {
        foreach (var (name, value) in fields)
        {
            // The field is looked up on T, the static type passed in; for a name that is not found
            // there, GetField returns null and SetValue throws a NullReferenceException.
            typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }
        return component;
    }

    private class ToggleButton
    {
        public ImageToggle Toggle;
        public readonly UnityEvent Awake = new UnityEvent();
        public readonly UnityEvent Enable = new UnityEvent();
        public readonly UnityEvent Disable = new UnityEvent();

        public void Click() => Toggle.OnPointerClick(new PointerEventData());
    }
}
