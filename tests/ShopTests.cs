/*
 * Tests the four shop behaviours (buy, buythings, buybox, chikenbuy) and the setcoin label. Each
 * test starts a fresh scene with New, stores money and owned-item flags in PlayerPrefs, and
 * creates the script. It then presses buttons by calling their methods and runs Step before
 * asserting, so effects that happen in frame updates are seen. The theories reach fields and
 * methods by name through reflection, so one test body can run against all four shop types.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class ShopTests
{
    /// <summary>
    /// All four shop types expose the same member names (buyitem, minigameStart…, maingamecanvas,
    /// minigamepopup, MiniGame), which lets the theories below handle them as plain types.
    /// </summary>
    public static TheoryData<Type> Shops => new TheoryData<Type> { typeof(buy), typeof(buythings), typeof(buybox), typeof(chikenbuy) };
    /// <summary>
    /// The index of each name matches minigameStart, minigameStart1, minigameStart2 and
    /// minigameStart3. The tests find a launched game by its name plus "(Clone)".
    /// </summary>
    static readonly string[] games = { "GameObject (1)", "cakejump", "freefall", "cloudjump" };

    static MonoBehaviour Shop(Type type)
    {
        // Adds a Canvas to miniGameConvas so a test can later read its worldCamera. It also fills
        // MiniGame with prefabs in the order of games. If a type lacks one of these public fields,
        // GetField returns null and the next call throws.
        MonoBehaviour shop = Script(type, "shop");
        Get(shop, "miniGameConvas").AddComponent<Canvas>();
        type.GetField("MiniGame").SetValue(shop, Array.ConvertAll(games, name => Prefab(name)));
        return shop;
    }

    /// <summary>
    /// Reads a public field and casts it to GameObject. It throws if the field is missing or holds
    /// another type.
    /// </summary>
    static GameObject Get(MonoBehaviour shop, string field) => (GameObject)shop.GetType().GetField(field).GetValue(shop);

    /// <summary>
    /// Invokes a public parameterless method. An exception thrown inside it arrives wrapped in a
    /// TargetInvocationException.
    /// </summary>
    static void Call(MonoBehaviour shop, string method) => shop.GetType().GetMethod(method).Invoke(shop, null);

    [Fact]
    public void Buy_hides_owned_toppings_and_charges_the_pending_one()
    {
        New();
        // These values are stored before the first Step, so the shop already sees them on its
        // first frame.
        PlayerPrefs.SetInt("money", 200);
        PlayerPrefs.SetInt("tomato", 1);
        var shop = Script<buy>("shop");
        shop.BuyItempopup.SetActive(false);
        shop.pointer2.SetActive(false);
        Step();
        Assert.Equal("200", shop.cointext.text);
        Assert.False(shop.tomato.activeSelf);
        // Tomato is already owned, so pressing it shows pointer2 and no purchase popup, while the
        // unowned onion opens the popup.
        shop.tomatoo();
        Assert.True(shop.pointer2.activeSelf);
        Assert.False(shop.BuyItempopup.activeSelf);
        shop.onionn();
        Assert.True(shop.BuyItempopup.activeSelf);
        Assert.False(shop.pointer2.activeSelf);
        shop.buyitem();
        Step();
        // Onion costs 150, so 200 − 150 leaves 50 in both the label and PlayerPrefs.
        Assert.Equal("50", shop.cointext.text);
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("onion"));
        Assert.False(shop.onion.activeSelf);
        Assert.False(shop.BuyItempopup.activeSelf);
        // The flag is set after startup, yet the button still hides after the next Step.
        PlayerPrefs.SetInt("chees5", 1);
        Step();
        Assert.False(shop.chees5.activeSelf);
    }

    [Fact]
    public void Buythings_charges_several_pending_items_in_turn()
    {
        New();
        PlayerPrefs.SetInt("money", 500);
        var shop = Script<buythings>("shop");
        Step();
        // Juice (300) and cane (200) both stay pending, and together they use the whole 500, so
        // the label shows 0.
        shop.juicee();
        shop.canee();
        Assert.True(shop.BuyItempopup.activeSelf);
        shop.buyitem();
        Step();
        Assert.Equal("0", shop.cointext.text);
        Assert.Equal(1, PlayerPrefs.GetInt("juice"));
        Assert.Equal(1, PlayerPrefs.GetInt("cane"));
        Assert.False(shop.juice.activeSelf || shop.cane.activeSelf || shop.BuyItempopup.activeSelf);
        PlayerPrefs.SetInt("popcorn2", 1);
        Step();
        Assert.False(shop.popcorn2.activeSelf);
    }

    [Fact]
    public void Buybox_keeps_only_the_last_pressed_box_pending()
    {
        New();
        PlayerPrefs.SetInt("money", 1200);
        PlayerPrefs.SetInt("box1", 1);
        var shop = Script<buybox>("shop");
        Step(2);
        Assert.Equal("1200", shop.cointext.text);
        Assert.False(shop.box1.activeSelf);
        // box6 marks box2 (1000) as pending and box7 then replaces it with box3 (700). Only 700 is
        // charged: 1200 − 700 = 500, and box2 stays unowned and visible.
        shop.box6();
        shop.box7();
        shop.buyitem();
        Step(2);
        Assert.Equal("500", shop.cointext.text);
        Assert.Equal(0, PlayerPrefs.GetInt("box2"));
        Assert.Equal(1, PlayerPrefs.GetInt("box3"));
        Assert.True(shop.box2.activeSelf);
        Assert.False(shop.box3.activeSelf);
    }

    [Fact]
    public void Chikenbuy_sells_the_chicken_and_play_turns_landscape()
    {
        New();
        PlayerPrefs.SetInt("money", 100);
        var shop = Script<chikenbuy>("shop");
        shop.bg2.SetActive(false);
        Step();
        shop.chicken1();
        Assert.True(shop.popup.activeSelf);
        shop.buyitem();
        Step();
        Assert.Equal("0", shop.cointext.text);
        Assert.Equal(1, PlayerPrefs.GetInt("chicken"));
        Assert.False(shop.chicken.activeSelf || shop.popup.activeSelf);
        // play switches the screen to 960×640 landscape and shows bg2. notnow and cross together
        // hide bg2 again.
        shop.play();
        Assert.Equal((960, 640), (Screen.width, Screen.height));
        Assert.True(shop.bg2.activeSelf);
        Assert.False(shop.minigamepopup.activeSelf);
        shop.notnow();
        shop.cross();
        Assert.False(shop.bg2.activeSelf);
    }

    /// <summary>
    /// Each row holds the button method, the PlayerPrefs key it sets and its price. Method and key
    /// names differ, for example box5 buys box1.
    /// </summary>
    public static TheoryData<Type, string, string, int> Prices => new TheoryData<Type, string, string, int>
    {
        { typeof(buy), "saledd", "salad", 200 }, { typeof(buy), "onionn", "onion", 150 }, { typeof(buy), "tomatoo", "tomato", 250 },
        { typeof(buy), "chees22", "chees2", 250 }, { typeof(buy), "chees55", "chees5", 350 }, { typeof(buy), "chees66", "chees6", 400 },
        { typeof(buythings), "juicee", "juice", 300 }, { typeof(buythings), "canee", "cane", 200 }, { typeof(buythings), "juice22", "juice2", 250 },
        { typeof(buythings), "fried11", "fried1", 250 }, { typeof(buythings), "fried22", "fried2", 300 }, { typeof(buythings), "fried33", "fried3", 350 },
        { typeof(buythings), "popcorn11", "popcorn1", 350 }, { typeof(buythings), "popcorn22", "popcorn2", 300 }, { typeof(buythings), "popcorn33", "popcorn3", 250 },
        { typeof(buybox), "box5", "box1", 500 }, { typeof(buybox), "box6", "box2", 1000 }, { typeof(buybox), "box7", "box3", 700 },
        { typeof(chikenbuy), "chicken1", "chicken", 100 },
    };

    [Theory, MemberData(nameof(Prices))]
    public void A_shortfall_keeps_the_item_pending_and_an_exact_balance_buys_it(Type type, string press, string key, int price)
    {
        New();
        // The balance is one short of the price. buyitem then opens minigamepopup and leaves the
        // item flag and the money unchanged.
        PlayerPrefs.SetInt("money", price - 1);
        var shop = Shop(type);
        Get(shop, "minigamepopup").SetActive(false);
        Step();
        Call(shop, press);
        Call(shop, "buyitem");
        Assert.True(Get(shop, "minigamepopup").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("money"));
        // The button is not pressed again, so the item pressed earlier is still pending. With an
        // exact balance, buyitem sets its flag and the money drops to 0.
        PlayerPrefs.SetInt("money", price);
        Step();
        Call(shop, "buyitem");
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
    }

    [Theory, MemberData(nameof(Shops))]
    public void Minigames_start_in_portrait_at_the_origin_and_hide_the_shop(Type type)
    {
        New();
        var shop = Shop(type);
        Step();
        // The camera is made perspective and moved away from the origin, so the reset done by the
        // first game is visible.
        camera.orthographic = false;
        camera.transform.position = new Vector3(1, 2, 3);
        for (int i = 0; i < 4; i++)
        {
            // Every pass restores landscape 960×640 and shows the main canvas, so each start must
            // switch to portrait 640×960 and hide the canvas again.
            Screen.SetResolution(960, 640, true);
            Screen.orientation = ScreenOrientation.Landscape;
            Get(shop, "maingamecanvas").SetActive(true);
            Call(shop, "minigameStart" + (i == 0 ? "" : i));
            Step();
            GameObject game = GameObject.Find(games[i] + "(Clone)");
            Assert.Equal(0, game.transform.position.magnitude);
            Assert.False(Get(shop, "maingamecanvas").activeSelf);
            Assert.Equal((640, 960, ScreenOrientation.Portrait), (Screen.width, Screen.height, Screen.orientation));
            if (i == 0)
            {
                Assert.True(camera.orthographic);
                // The check compares against Vector3.ToString, which prints two decimals, so the
                // camera must sit at z = −10.
                Assert.Equal("(0.00, 0.00, -10.00)", camera.transform.position.ToString());
                Assert.Same(camera, Get(shop, "miniGameConvas").GetComponent<Canvas>().worldCamera);
            }
        }
    }

    [Theory, MemberData(nameof(Shops))]
    public void Replays_relaunch_one_game_a_frame_and_any_exit_brings_the_shop_back(Type type)
    {
        New();
        var shop = Shop(type);
        Step();
        var running = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Call(shop, "minigameStart" + (i == 0 ? "" : i));
            Step();
            running[i] = GameObject.Find(games[i] + "(Clone)");
        }
        // All four replay flags are set at once. Each Step clears only the next flag in order, so
        // one game relaunches per frame.
        destroyer.replybool = cake.replycakejump = gamemanager.replyfreefall = CameraFellow2.replycloudjump = true;
        Func<bool>[] flags = { () => destroyer.replybool, () => cake.replycakejump, () => gamemanager.replyfreefall, () => CameraFellow2.replycloudjump };
        for (int i = 0; i < 4; i++)
        {
            Get(shop, "maingamecanvas").SetActive(true);
            Step();
            Assert.False(flags[i]());
            Assert.True(i == 3 || flags[i + 1]());
            // Unity's overloaded == treats a destroyed object as null, while the C# reference
            // itself is not null, so Assert.Null would fail here.
            Assert.True(running[i] == null);
            Assert.NotNull(GameObject.Find(games[i] + "(Clone)"));
            Assert.False(Get(shop, "maingamecanvas").activeSelf);
        }
        // chikenbuy names its purchase popup "popup", while the other shops call it BuyItempopup.
        GameObject popup = Get(shop, type == typeof(chikenbuy) ? "popup" : "BuyItempopup");
        popup.SetActive(false);
        Get(shop, "minigamepopup").SetActive(false);
        // Setting any of these exit flags brings the shop back. After one Step, all of them must
        // be cleared and the canvas and both popups shown.
        destroyer.miniGame = cake.minigame = gamemanager.miniGame = CameraFellow2.miniGame = true;
        Step();
        Assert.True(Get(shop, "maingamecanvas").activeSelf && popup.activeSelf && Get(shop, "minigamepopup").activeSelf);
        Assert.False(destroyer.miniGame || cake.minigame || gamemanager.miniGame || CameraFellow2.miniGame);
    }

    [Fact]
    public void Setcoin_shows_the_saved_money()
    {
        New();
        // setcoin writes the stored money into its label as text.
        PlayerPrefs.SetInt("money", 321);
        var label = Script<setcoin>("coins");
        Step();
        Assert.Equal("321", label.cointext.text);
    }
}
