// The start: plays the engine's part for the toppings shop (buy) and mini-game 0, the food catch. It
// builds the objects the scenes would hold, steps the frames, lets the food fall, and delivers the
// pointer and the contacts that a player and the physics engine would. Everything it prints is
// computed by the scripts in src/.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static void Main()
    {
        // A fixed seed makes the food catch spawn the same foods at the same places on every run,
        // so the printed trace repeats.
        UnityEngine.Random.InitState(7);
        // 147 coins is three short of the onion's 150, so the first buy fails and the buy after
        // the mini-game's coins are banked succeeds.
        PlayerPrefs.SetInt("money", 147);
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // The home test expects home to leave the camera at this same point.
        camera.transform.position = new Vector3(482, 318, -948);

        // The shop scene: its buy script sits outside the canvas that it hides.
        var canvas = Make("maingamecanvas");
        var shop = Make("shop").AddComponent<buy>();
        shop.maingamecanvas = canvas;
        shop.cointext = Label("cointext", canvas);
        shop.BuyItempopup = Make("BuyItempopup", canvas, false);
        shop.minigamepopup = Make("minigamepopup", canvas, false);
        shop.bg2 = Make("bg2", canvas, false);
        shop.pointer2 = Make("pointer2", canvas);
        shop.saled = Make("saled", canvas);
        shop.onion = Make("onion", canvas);
        shop.tomato = Make("tomato", canvas);
        shop.chees2 = Make("chees2", canvas);
        shop.chees5 = Make("chees5", canvas);
        shop.chees6 = Make("chees6", canvas);
        shop.miniGameConvas = Make("miniGameConvas");
        shop.miniGameConvas.AddComponent<Canvas>();
        // Only slot 0 is a playable game; the other three are bare objects, and minigameStart runs
        // slot 0 here.
        shop.MiniGame = new[] { FoodCatch(), Engine.Prefab(Make("cakejump")), Engine.Prefab(Make("freefall")), Engine.Prefab(Make("cloudjump")) };

        // Each Step runs one frame, so Start and any pending changes happen before Show reads the
        // scene.
        Engine.Step(0.02f);
        Show("1. the shop opens with the saved 147 coins");
        shop.onionn();
        Engine.Step(0.02f);
        Show("   onionn: the onion is not owned");
        shop.buyitem();
        Engine.Step(0.02f);
        Show("   buyitem: 147 is short of the onion's 150");

        shop.minigameStart();
        Engine.Step(0.02f);
        Show("2. minigameStart: the food catch runs");
        Play();

        // The panel is active only once the game is over, and GameObject.Find returns only active
        // objects, so this call must follow Play.
        GameObject.Find("panel").GetComponent<destroyer>().home();
        Engine.Step(0.02f);
        Show("3. home: the score is banked and the shop is back");
        shop.buyitem();
        Engine.Step(0.02f);
        Show("   buyitem: the pending onion is bought");
    }

    /// <summary>The prefab "GameObject (1)": spawner, catcher, floor and game-over panel.</summary>
    public static GameObject FoodCatch()
    {
        var game = Make("GameObject (1)");
        var floor = Make("floor", game);
        // The floor carries the same tag the destroyer test gives its floor, which is what makes
        // food touching it count as missed.
        floor.tag = "destoryer";
        floor.AddComponent<Collider2D>();
        floor.transform.position = new Vector3(0, -5);
        // The game-over panel starts hidden; the catcher shows it when the game ends.
        var panel = Make("panel", game, false);
        panel.AddComponent<destroyer>();
        var catcher = Make("catcher", game).AddComponent<ApplicatorListener>();
        catcher.transform.position = new Vector3(0, -3);
        catcher.score = Label("score", game);
        catcher.missed = Label("missed", game);
        catcher.panel = panel;
        catcher.expolsion = Make("explosion", game).AddComponent<AudioSource>();
        catcher.collisionobject = Make("catch sound", game).AddComponent<AudioSource>();
        var spawner = Make("spawner", game).AddComponent<fooddrop>();
        spawner.transform.position = new Vector3(0, 5);
        spawner.folder = Make("folder", game);
        // Foods spawn between x -2.3 and 2.3, inside the catcher's reach of -2.5 to 2.7.
        spawner.spawnValues = new Vector2(-2.3f, 0);
        spawner.spawnValues2 = new Vector2(2.3f, 0);
        spawner.spwanLeastWait = 0.6f;
        spawner.spawnMostWait = 1.2f;
        spawner.startWait = 1;
        var food = new List<GameObject>();
        // Thirteen foods and one waste; spawned copies get "(Clone)" added to these names, which
        // Play matches on.
        foreach (string name in "1 2 3 4 5 6 7 8 9 10 11 12 13 waste".Split())
        {
            var item = Make(name);
            item.AddComponent<destroyer>();
            food.Add(Engine.Prefab(item));
        }
        spawner.food = food.ToArray();
        return Engine.Prefab(game);
    }

    /// <summary>
    /// Food falls 4 units a second; it touches the catcher when it passes y -2.5 within 0.8 of it
    /// sideways, and the floor when it passes y -5. The player drags the catcher under the lowest
    /// food until three are caught, then away from it.
    /// </summary>
    static void Play()
    {
        // At 4 units a second each frame moves food 0.2; from the spawn height of 5 it reaches the
        // catcher line at -2.5 after 7.5 units, about 38 frames.
        const float dt = 0.05f;
        GameObject catcher = GameObject.Find("catcher");
        Transform folder = GameObject.Find("folder").transform;
        Collider2D floor = GameObject.Find("floor").GetComponent<Collider2D>();
        string seen = "", contact = "started";
        // Stops once the catcher is removed at game over, or after 4000 frames (200 seconds) as a
        // limit.
        for (int frame = 0; catcher != null && frame < 4000; frame++)
        {
            Engine.Step(dt);
            Transform lowest = null;
            for (int i = 0; i < folder.childCount; i++)
            {
                Transform item = folder.GetChild(i);
                Vector3 p = item.position;
                // The old position p is kept so the checks below can see whether this frame's 0.2
                // move crossed a line.
                item.position = new Vector3(p.x, p.y - 4 * dt);
                // The catch check comes first, so a caught food is never also sent to the floor;
                // the sideways check uses the x before the move, within 0.8 of the catcher.
                if (p.y > -2.5f && item.position.y <= -2.5f && catcher != null && Math.Abs(p.x - catcher.transform.position.x) < 0.8f)
                {
                    contact = "caught " + item.name;
                    catcher.SendMessage("OnCollisionEnter2D", new Collision2D(item.gameObject));
                }
                else if (p.y > -5 && item.position.y <= -5)
                {
                    contact = item.name + " reached the floor";
                    item.gameObject.SendMessage("OnTriggerEnter2D", floor);
                }
                else if (item.position.y > -2.5f && (lowest == null || item.position.y < lowest.position.y)
                         && (item.name != "waste(Clone)" || ApplicatorListener.Counter >= 3))
                    lowest = item;
            }
            if (catcher != null && lowest != null)
            {
                float x = lowest.position.x;
                // After three catches the player moves away: a lowest food left of 0.1 sends the
                // catcher to the right end 2.7, any other to the left end -2.5.
                if (ApplicatorListener.Counter >= 3) x = x < 0.1f ? 2.7f : -2.5f;
                // Pointer x 320 is world x 0 and each unit is 96 pixels, so x 1.5 gives 464; the y
                // is ignored since the catcher keeps its height.
                Input.mousePosition = new Vector3(320 + x * 96, 100);
                // The event carries no position; the catcher moves to the pointer set just above.
                catcher.GetComponent<ApplicatorListener>().OnDrag(new PointerEventData());
            }
            string now = $"score {GameObject.Find("score").GetComponent<Text>().text}, missed {GameObject.Find("missed").GetComponent<Text>().text}";
            // Only changes to score or missed are printed, which keeps the trace to one line per
            // catch or miss.
            if (now != seen)
                Console.WriteLine($"   t={Time.time:F2}s {contact}: {now}, {folder.childCount} food falling, catcher {(catcher ? "at x " + catcher.transform.position.x.ToString("F2") : "removed")}");
            seen = now;
        }
        // One more frame lets the game-over changes take hold before the scene is listed.
        Engine.Step(dt);
        Show("   game over");
    }

    static void Show(string what)
    {
        Console.WriteLine(what);
        var shown = new List<string>();
        // GameObject.Find returns only active objects, so this lists what is on show; a hidden
        // canvas also leaves cointext unfound, which prints "(hidden)".
        foreach (string name in new[] { "maingamecanvas", "BuyItempopup", "minigamepopup", "onion", "panel", "catcher", "GameObject (1)(Clone)" })
            if (GameObject.Find(name) != null) shown.Add(name);
        GameObject coins = GameObject.Find("cointext");
        Console.WriteLine($"   coins {(coins ? coins.GetComponent<Text>().text : "(hidden)")}; shown: {string.Join(", ", shown)}; saved money {PlayerPrefs.GetInt("money")}, onion {PlayerPrefs.GetInt("onion")}");
    }
}
