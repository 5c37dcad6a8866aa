/*
 * Checks the mini-games: the food catch built by the example, the free fall with player1 and its
 * clouds, and the jump game with jumping1, its coins, black clouds and lift. Counters, stop flags
 * and coin amounts are statics that keep their values between tests, so each test sets the ones it
 * reads. FoodCatch, FreeFall and Baby build a fresh scene, place the objects the scripts look at
 * and return the script. Tests then drive the pointer, tilt, contacts and time with the Scene
 * helpers and read positions, texts and flags.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

public class MiniGameTests
{
    /// <summary>A running copy of the example's food-catch prefab, its spawner seeded and set before it starts.</summary>
    static fooddrop FoodCatch(int startWait, float spawnWait)
    {
        New();
        // Seeding before the copy is made keeps the spawn order and places the same on every run.
        Random.InitState(7);
        // stop is static and may be left true by an earlier test, which would keep food from
        // spawning.
        ApplicatorListener.stop = false;
        Object.Instantiate(Program.FoodCatch(), new Vector3(0, 0, 0), Quaternion.identity);
        var spawner = GameObject.Find("spawner").GetComponent<fooddrop>();
        // startWait and equal least and most waits fix when spawns happen; a start wait of 100
        // keeps the catcher tests free of food.
        spawner.startWait = startWait;
        spawner.spwanLeastWait = spawner.spawnMostWait = spawnWait;
        return spawner;
    }

    static Transform Folder => GameObject.Find("folder").transform;

    static ApplicatorListener Catcher => GameObject.Find("catcher").GetComponent<ApplicatorListener>();

    [Fact]
    public void Fooddrop_spawns_each_food_at_random_under_the_folder_after_the_start_wait()
    {
        fooddrop spawner = FoodCatch(1, 0.05f);
        // Scaling the prefabs to 2 checks that spawned copies still come out at scale 1.
        foreach (GameObject food in spawner.food) food.transform.localScale = new Vector3(2, 2, 2);
        Step();
        // The first food appears between 0.95 and 1 second.
        Wait(0.95f);
        Assert.Equal(0, Folder.childCount);
        Wait(0.05f);
        Assert.Equal(1, Folder.childCount);
        // Five more seconds at one spawn per 0.05 give about a hundred spawns, enough for all 14
        // names; nothing moves them, so all stay at y 5.
        Wait(5);
        var names = new HashSet<string>();
        for (int i = 0; i < Folder.childCount; i++)
        {
            Transform item = Folder.GetChild(i);
            names.Add(item.name);
            Assert.InRange(item.position.x, -2.3f, 2.3f);
            Assert.Equal((5f, 1f), (item.position.y, item.localScale.x));
        }
        Assert.Equal(14, names.Count);
        Assert.Contains("waste(Clone)", names);
        // Once stop is set, no more spawns follow.
        ApplicatorListener.stop = true;
        int spawned = Folder.childCount;
        Wait(0.5f);
        Assert.Equal(spawned, Folder.childCount);
    }

    [Fact]
    public void The_catcher_follows_the_pointer_sideways_and_scores_each_food_it_catches()
    {
        FoodCatch(100, 1);
        Step();
        ApplicatorListener catcher = Catcher;
        // Pointer x 416 maps to world x 1; the y of 900 is ignored, so the catcher stays at y -3.
        Drag(catcher, 320 + 96, 900);
        Assert.Equal("(1.00, -3.00, 0.00)", catcher.transform.position.ToString());
        // The catcher is held between -2.5 at the left edge and 2.7 at the right.
        Drag(catcher, 0, 480);
        Assert.Equal(-2.5f, catcher.transform.position.x);
        Drag(catcher, 640, 480);
        Assert.Equal(2.7f, catcher.transform.position.x);
        Hit(catcher, Make("10(Clone)"));
        Assert.Equal(1, ApplicatorListener.Counter);
        // Right after the first catch the sound is not yet playing; after the next frame it is.
        Assert.False(catcher.collisionobject.isPlaying);
        foreach (string name in "1 2 3 4 5 6 7 8 9 11 12 13".Split())
            Hit(catcher, Make(name + "(Clone)"));
        Step();
        // Thirteen different foods give 13; caught foods are removed, and with no miss the label
        // reads "0/10".
        Assert.Equal(13, ApplicatorListener.Counter);
        Assert.True(catcher.collisionobject.isPlaying);
        Assert.Null(GameObject.Find("3(Clone)"));
        Assert.Equal(("13", "0/10"), (catcher.score.text, catcher.missed.text));
    }

    [Theory, InlineData(false), InlineData(true)]
    public void Ten_misses_or_a_caught_waste_end_the_food_catch(bool waste)
    {
        FoodCatch(100, 1);
        Step();
        ApplicatorListener catcher = Catcher;
        // Nine misses still leave the catcher; the tenth, or one caught waste, removes it within a
        // frame, shows the panel, sets stop and plays the explosion.
        destroyer.missedcounter = 9;
        Step();
        Assert.NotNull(GameObject.Find("catcher"));
        if (waste) Hit(catcher, Make("waste(Clone)"));
        else destroyer.missedcounter = 10;
        Step();
        Assert.Null(GameObject.Find("catcher"));
        Assert.True(catcher.panel.activeSelf && ApplicatorListener.stop && catcher.expolsion.isPlaying);
    }

    [Fact]
    public void Destroyer_counts_food_reaching_the_floor_but_not_waste()
    {
        New();
        GameObject floor = Named("floor", "destoryer");
        // The static count is zeroed first so the test sees only its own misses.
        destroyer.missedcounter = 0;
        for (int i = 1; i <= 13; i++) Touch(Script<destroyer>(i + "(Clone)"), floor);
        // Waste reaching the floor is neither counted nor removed; a touch on a plain "wall"
        // counts nothing.
        Touch(Script<destroyer>("waste(Clone)"), floor);
        Step();
        Assert.Equal(13, destroyer.missedcounter);
        for (int i = 1; i <= 13; i++) Assert.Null(GameObject.Find(i + "(Clone)"));
        Assert.NotNull(GameObject.Find("waste(Clone)"));
        Touch(Script<destroyer>("1(Clone)"), Named("wall"));
        Assert.Equal(13, destroyer.missedcounter);
    }

    [Fact]
    public void Replay_and_home_bank_the_catch()
    {
        FoodCatch(100, 1);
        Step();
        var buttons = Catcher.panel.GetComponent<destroyer>();
        // With 3 caught and 10 coins held, replay saves 13 as money, sets replybool and clears
        // stop.
        ApplicatorListener.Counter = 3;
        ApplicatorListener.stop = true;
        coincontroller.coinAmount = 10;
        destroyer.replybool = destroyer.miniGame = false;
        buttons.replay();
        Assert.Equal(13, PlayerPrefs.GetInt("money"));
        Assert.True(destroyer.replybool && !ApplicatorListener.stop);
        coincontroller.coinAmount = 10;
        camera.orthographic = true;
        // home, with coinAmount set to 10 again, leaves money at 13, turns the screen to landscape
        // 960 by 640, puts the camera back to perspective at its shop position, removes the
        // running game and sets miniGame.
        buttons.home();
        Step();
        Assert.Equal(13, PlayerPrefs.GetInt("money"));
        Assert.Equal((960, 640, ScreenOrientation.Landscape), (Screen.width, Screen.height, Screen.orientation));
        Assert.False(camera.orthographic);
        Assert.Equal("(482.00, 318.00, -948.00)", camera.transform.position.ToString());
        Assert.Null(GameObject.Find("GameObject (1)(Clone)"));
        Assert.True(destroyer.miniGame);
    }

    [Fact]
    public void A_food_catch_started_again_after_home_spawns_food()
    {
        New();
        ApplicatorListener.stop = false;
        var shop = Script<buy>("shop");
        shop.miniGameConvas.AddComponent<Canvas>();
        // Only slot 0, the food catch, is given, so minigameStart starts it.
        shop.MiniGame = new[] { Program.FoodCatch() };
        Step();
        shop.minigameStart();
        Step();
        Hit(Catcher, Make("waste(Clone)"));
        Step();
        GameObject.Find("panel").GetComponent<destroyer>().home();
        Step();
        shop.minigameStart();
        // The prefab's 1 second start wait and 0.6 least wait allow exactly one food within 1.5
        // seconds of the second start.
        Wait(1.5f);
        Assert.Equal(1, Folder.childCount);
    }

    static player1 FreeFall()
    {
        New();
        var player = Script<player1>("player");
        // Speed 2 and a 0.1 eye radius set the numbers the steering and pupil checks trace.
        player.speed = 2;
        player.eyeRadius = 0.1f;
        player.eye1.transform.position = new Vector3(-0.5f, 0);
        player.eye2.transform.position = new Vector3(0.5f, 0);
        player.gameoverpanel.SetActive(false);
        // The coin the eyes watch sits straight above the left eye, at (-0.5, 3).
        Named("coins").transform.position = new Vector3(-0.5f, 3);
        Input.acceleration = new Vector3(0, 0, 0);
        return player;
    }

    [Fact]
    public void Player1_steers_with_the_tilt_watches_the_coin_and_counts_what_it_touches()
    {
        player1 player = FreeFall();
        Input.acceleration = new Vector3(1, 0, 0);
        // Full tilt right at speed 2 for 0.5 seconds moves x by 1.
        Step(1, 0.5f);
        Assert.Equal(1, player.transform.position.x, 3);
        // Four more half-second steps would reach x 5, but the player stops at 2.2.
        Step(4, 0.5f);
        Assert.Equal("(2.20, 0.00, 0.00)", player.transform.position.ToString());
        // The left pupil moves 0.1 from its eye at (-0.5, 0) toward the coin straight above, so it
        // sits at (-0.5, 0.1).
        Assert.Equal("(-0.50, 0.10, 0.00)", player.pupil1.transform.position.ToString());
        // The right eye at (0.5, 0) looks toward (-0.5, 3), direction (-1, 3), so its pupil lies
        // 0.1 away, left and up.
        Vector3 look = player.pupil2.transform.position - player.eye2.transform.position;
        Assert.Equal(0.1f, look.magnitude, 3);
        Assert.True(look.x < 0 && look.y > 0);
        Touch(player, Named("coin", "coins"));
        for (int i = 0; i < 4; i++) Touch(player, Named("cloud", "clouds"));
        Touch(player, Named("black", "blackclouds"));
        Step();
        // Counters 1, 4 and 1 show as "1", "4/5" and "1/2"; the touched cloud and coin are removed
        // after the Step.
        Assert.Equal((1, 4, 1), (player1.coinsCounter, player1.hit, player1.blackhit));
        Assert.Equal(("1", "4/5", "1/2"), (player.coinsText.text, player.cloudhitText.text, player.blackcloudhitText.text));
        Assert.True(player.coinscollect.isPlaying && player.thundering.isPlaying);
        Assert.Null(GameObject.Find("cloud") ?? GameObject.Find("coin"));
        Assert.NotNull(GameObject.Find("player"));
        // A fifth cloud reaches the limit of 5 and ends the game.
        Touch(player, Named("cloud", "clouds"));
        Step();
        Assert.Null(GameObject.Find("player"));
        Assert.True(player.gameoverpanel.activeSelf);
    }

    [Fact]
    public void Two_black_clouds_end_the_free_fall()
    {
        player1 player = FreeFall();
        Step();
        Touch(player, Named("black", "blackclouds"));
        Step();
        Assert.NotNull(GameObject.Find("player"));
        Touch(player, Named("black", "blackclouds"));
        Step();
        Assert.Null(GameObject.Find("player"));
        Assert.True(player.gameoverpanel.activeSelf);
    }

    [Theory, InlineData("clouds", 6), InlineData("blackclouds", 3)]
    public void Hits_in_one_frame_end_the_free_fall_once_the_watched_coin_is_taken(string tag, int hits)
    {
        player1 player = FreeFall();
        Step();
        GameObject coin = GameObject.Find("coins");
        // The coins object is retagged so touching it counts as taking the watched coin.
        coin.tag = "coins";
        Touch(player, coin);
        Step();
        // Six clouds or three black clouds arriving within one frame end the game.
        for (int i = 0; i < hits; i++) Touch(player, Named("cloud", tag));
        Step();
        Assert.Null(GameObject.Find("player"));
        Assert.True(player.gameoverpanel.activeSelf);
    }

    [Fact]
    public void Gamemanager_resets_the_counters_and_banks_the_coins()
    {
        New();
        player1.hit = player1.coinsCounter = player1.blackhit = 3;
        var manager = Script<gamemanager>("gamemanager");
        // Start zeroes the three static counters.
        Step();
        Assert.Equal((0, 0, 0), (player1.hit, player1.coinsCounter, player1.blackhit));
        player1.coinsCounter = 5;
        coincontroller.coinAmount = 10;
        gamemanager.replyfreefall = gamemanager.miniGame = false;
        // reply banks the 5 coins with the 10 held, saving 15, and sets replyfreefall.
        manager.reply();
        Assert.Equal(15, PlayerPrefs.GetInt("money"));
        Assert.True(gamemanager.replyfreefall);
        Object.Instantiate(Prefab("freefall"), new Vector3(0, 0, 0), Quaternion.identity);
        coincontroller.coinAmount = 10;
        // home keeps money at 15, sets landscape 960 by 640, enables the camera's audio, sets
        // miniGame and removes the running freefall copy.
        manager.home();
        Step();
        Assert.Equal(15, PlayerPrefs.GetInt("money"));
        Assert.Equal((960, 640, ScreenOrientation.Landscape), (Screen.width, Screen.height, Screen.orientation));
        Assert.True(camera.GetComponent<AudioSource>().enabled && gamemanager.miniGame);
        Assert.Null(GameObject.Find("freefall(Clone)"));
    }

    [Fact]
    public void Clouds_move_up_at_their_speed()
    {
        New();
        var cloud = Script<clouds>("cloud");
        cloud.speed = 2;
        // Speed 2 over two 0.25 steps raises the cloud by 1.
        Step(2, 0.25f);
        Assert.Equal(1, cloud.transform.position.y, 3);
    }

    static jumping1 Baby(out GameObject ground)
    {
        New();
        var baby = Script<jumping1>("baby1", typeof(Rigidbody2D), typeof(SpriteRenderer));
        baby.jumpsprite = new Sprite();
        baby.standsprite = new Sprite();
        baby.jump2sprite = new Sprite();
        // The ground mask holds layer 8 only; the ground sits on layer 8, 0.1 below, within the
        // 0.2 check radius.
        baby.groundLayer = 1 << 8;
        baby.groundCheckRadius = 0.2f;
        // The destoryer object starts 5 below the baby.
        baby.destoryer.transform.position = new Vector3(0, -5);
        ground = Named("clouds");
        ground.layer = 8;
        ground.AddComponent<Collider2D>();
        ground.transform.position = new Vector3(0, -0.1f);
        Step();
        return baby;
    }

    [Fact]
    public void Jumping1_jumps_from_the_ground_rides_the_lift_and_picks_up_clocks()
    {
        jumping1 baby = Baby(out GameObject ground);
        var body = baby.GetComponent<Rigidbody2D>();
        var sprite = baby.GetComponent<SpriteRenderer>();
        // jumpright sets velocity (5, 8), shows the jump sprite and plays the jump sound.
        baby.jumpright();
        Assert.Equal("(5.00, 8.00)", body.velocity.ToString());
        Assert.True(sprite.sprite == baby.jumpsprite && baby.jumpsound.isPlaying);
        Wait(0.25f);
        Assert.True(sprite.sprite == baby.jumpsprite);
        // The sprite changes to jump2sprite between 0.25 and 0.3 seconds, with the baby sound.
        Wait(0.05f);
        Assert.True(sprite.sprite == baby.jump2sprite && baby.babysound.isPlaying);
        baby.jumpleft();
        Assert.Equal("(-5.00, 8.00)", body.velocity.ToString());
        Assert.True(baby.playerjump.GetBool("jump"));
        // Landing on the ground restores the stand sprite and stops the body.
        Hit(baby, ground);
        Assert.True(sprite.sprite == baby.standsprite);
        Assert.Equal("(0.00, 0.00)", body.velocity.ToString());
        GameObject lift = Named("elevatorcloud");
        // While touching the lift the baby follows its sideways moves; after leaving it stays put.
        Hit(baby, lift);
        lift.transform.position = new Vector3(2, 0);
        Assert.Equal(2, baby.transform.position.x);
        Leave(baby, lift);
        lift.transform.position = new Vector3(4, 0);
        Assert.Equal(2, baby.transform.position.x);
        CameraFellow.currCountdownValue = 10;
        // A clock adds 5 to the countdown, 10 to 15, plays the timer sound and is removed.
        Touch(baby, Named("clock"));
        Step();
        Assert.Equal(15, CameraFellow.currCountdownValue);
        Assert.True(baby.timersound.isPlaying && GameObject.Find("clock") == null);
        jumping1.coinsCounter = 3;
        baby.transform.position = new Vector3(0, 5);
        // With the baby at y 5 the destoryer object follows to y 0, keeping 5 below, and the label
        // shows the 3 coins.
        Step(2);
        Assert.Equal(("3", 0f), (baby.coins.text, baby.destoryer.transform.position.y));
        // Touching "destroyer" removes the baby, shows game over and plays its sound.
        Touch(baby, Named("destroyer"));
        Step();
        Assert.Null(GameObject.Find("baby1"));
        Assert.True(baby.gameover.activeSelf && baby.GameOversound.isPlaying);
    }

    [Fact]
    public void A_jump_in_mid_air_or_off_the_ground_layer_does_nothing()
    {
        jumping1 baby = Baby(out GameObject ground);
        // With the ground 1 below it is out of the 0.2 radius, and on layer 9 it is outside the
        // mask, so neither jump changes anything.
        ground.transform.position = new Vector3(0, -1);
        baby.jumpright();
        ground.transform.position = new Vector3(0, -0.1f);
        ground.layer = 9;
        baby.jumpleft();
        Assert.Equal("(0.00, 0.00)", baby.GetComponent<Rigidbody2D>().velocity.ToString());
        Assert.False(baby.jumpsound.isPlaying);
    }

    [Fact]
    public void A_coin_scores_flies_to_the_bar_and_goes_and_a_bonus_coin_scores_six()
    {
        New();
        var coin = Script<coins2>("coin");
        coin.coinBar.transform.position = new Vector3(10, 0);
        Step();
        jumping1.coinsCounter = 0;
        // A touch by "baby1" adds 1 and plays the coin sound.
        Touch(coin, Named("baby1"));
        Assert.Equal(1, jumping1.coinsCounter);
        Assert.True(coin.coinsound.isPlaying);
        Step();
        // After one frame the coin is at x 1, on its way to the bar at x 10.
        Assert.Equal(1, coin.transform.position.x, 3);
        // It is removed between 0.95 and 1 second after the touch.
        Wait(0.95f);
        Assert.NotNull(GameObject.Find("coin"));
        Wait(0.05f);
        Assert.Null(GameObject.Find("coin"));
        // A coin named "coinsbonus" adds 6, taking the count from 1 to 7.
        Touch(Script<coins2>("coinsbonus"), Named("baby1"));
        Assert.Equal(7, jumping1.coinsCounter);
    }

    [Fact]
    public void A_black_cloud_stops_the_baby_and_goes_a_second_later()
    {
        New();
        var cloud = Script<blackclouds1>("black", typeof(Animator));
        cloud.GetComponent<Animator>().enabled = false;
        GameObject baby = Named("baby1");
        baby.AddComponent<Rigidbody2D>().velocity = new Vector2(1, 5);
        // Start sets a 640 by 960 screen.
        Step();
        Assert.Equal((640, 960), (Screen.width, Screen.height));
        // Touching the baby starts the cloud's animation and zeroes the baby's velocity; the cloud
        // is gone a second later.
        Hit(cloud, baby);
        Assert.True(cloud.GetComponent<Animator>().enabled);
        Assert.Equal("(0.00, 0.00)", baby.GetComponent<Rigidbody2D>().velocity.ToString());
        Wait(1);
        Assert.Null(GameObject.Find("black"));
    }

    [Fact]
    public void The_lift_moves_two_units_a_second_and_turns_past_six()
    {
        New();
        var lift = Script<elevatorlifts1>("lift");
        lift.transform.position = new Vector3(5.5f, 3);
        // From x 5.5 at 2 a second, half a second reaches 6.5, past 6, so the lift turns and the
        // next half second brings it back to 5.5.
        Step(1, 0.5f);
        Assert.Equal("(6.50, 3.00, 0.00)", lift.transform.position.ToString());
        Step(1, 0.5f);
        Assert.Equal(5.5f, lift.transform.position.x);
        // From -6.5, past -6 on the left, it moves right to -5.5.
        lift.transform.position = new Vector3(-6.5f, 3);
        Step(1, 0.5f);
        Assert.Equal(-5.5f, lift.transform.position.x);
    }
}
