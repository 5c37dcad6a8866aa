/*
 * Checks the kitchen scenes' scripts by driving them as a player would. Each test starts a fresh
 * scene with New, attaches the script under test to a named object whose object fields are already
 * filled, and runs one Step so its start-up code runs first. It then clicks buttons, drags with
 * the pointer, delivers contacts from named objects, and advances time with Wait to show that
 * timed changes land between two instants. Scene choices are static fields that outlive a test, so
 * tests set them to known values before acting.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class KitchenTests
{
    /// <summary>
    /// The piece sits at (1,1) and its juiceStartPosition object at (5,5), far apart, so the test
    /// can tell which point an ended drag and a finished drop each send it back to.
    /// </summary>
    static MonoBehaviour Piece(Type type)
    {
        MonoBehaviour piece = Script(type, "piece", typeof(Image));
        piece.transform.position = new Vector3(1, 1);
        ((GameObject)type.GetField("juiceStartPosition").GetValue(piece)).transform.position = new Vector3(5, 5);
        return piece;
    }

    /// <summary>
    /// Reads a public GameObject field by name, so one theory can reach same-named fields on any of
    /// the eight piece types.
    /// </summary>
    static GameObject Get(MonoBehaviour script, string field) => (GameObject)script.GetType().GetField(field).GetValue(script);

    /// <summary>
    /// Clears the last requested scene, then shows the load comes between 0.45 and 0.5 seconds: the
    /// flag is still false after 0.45 and true 0.05 later, with scene as the one requested.
    /// </summary>
    static void AssertLoads(string scene, Func<bool> flag)
    {
        SceneManager.requested = null;
        Wait(0.45f);
        Assert.False(flag());
        Wait(0.05f);
        Assert.True(flag());
        Assert.Equal(scene, SceneManager.requested);
    }

    [Fact]
    public void Boxselect_stores_the_box_and_moves_on_after_the_ad()
    {
        New();
        PlayerPrefs.SetInt("money", 42);
        var screen = Script<boxselect>("boxselect");
        Step();
        Assert.Equal("42", screen.cointext.text);
        // onclick3 stores 3 as the chosen box, shows its shadow and the next button, and hides the
        // other shadows.
        screen.onclick3();
        Assert.Equal(3, boxselect.boxactive);
        Assert.True(screen.box7shadow.activeSelf && screen.nextbotton.activeSelf);
        Assert.False(screen.box5shadow.activeSelf || screen.box6shadow.activeSelf || screen.box8shadow.activeSelf);
        // Both flags are static and may be true from earlier, so they are cleared for AssertLoads
        // to see them turn true.
        boxselect.scene8changetoscene9 = boxselect.scene8changetoscene7 = false;
        screen.onclick5();
        Assert.Equal(2, ConsoliAds.Instance.requested);
        Assert.True(screen.nextbuttonaudio.isPlaying);
        AssertLoads("loadingscene", () => boxselect.scene8changetoscene9);
        screen.onclick6();
        AssertLoads("loadingscene", () => boxselect.scene8changetoscene7);
    }

    [Fact]
    public void Drinkactive_keeps_one_grid_and_clears_the_choices_on_leaving()
    {
        New();
        var screen = Script<drinkactive>("drinks");
        Step();
        screen.onclick3();
        Assert.True(screen.grid3.activeSelf);
        Assert.False(screen.grid2.activeSelf || screen.grid4.activeSelf);
        drinkactive.friesselect = boxselect.boxactive = cucumberdrag.vegetableactive = 2;
        // onclick5 resets all three static choices to 0 and asks for "scene 1" at once, without
        // the half-second wait.
        screen.onclick5();
        Assert.Equal((0, 0, 0), (drinkactive.friesselect, boxselect.boxactive, cucumberdrag.vegetableactive));
        Assert.Equal("scene 1", SceneManager.requested);
        drinkactive.scene9changetoscene8 = false;
        screen.onclick6();
        AssertLoads("loadingscene", () => drinkactive.scene9changetoscene8);
    }

    [Fact]
    public void Bundrag_follows_the_pointer_and_a_drop_on_the_plate_shows_the_bun()
    {
        New();
        var bun = Script<bundrag>("bun", typeof(Image));
        bun.transform.position = new Vector3(1, 2, 3);
        Step();
        // Pointer (416, 480) maps to x 1, y 0 and z 490: 320 is x 0 and 96 pixels make one unit.
        Drag(bun, 320 + 96, 480);
        Assert.Equal("(1.00, 0.00, 490.00)", bun.transform.position.ToString());
        Assert.False(bun.bunshadow.activeSelf || bun.grid.activeSelf || bun.grid2.activeSelf || bun.grid3.activeSelf || bun.popup.activeSelf || bun.minigamepopup.activeSelf);
        // A drop on "platesh" shows bun3 and the next button and hides bun2 and the plate shadow.
        Hit(bun, Named("platesh"));
        Assert.True(bun.bun3.activeSelf && bun.nextbotton.activeSelf);
        Assert.False(bun.bun2.activeSelf || bun.plate2shadow.activeSelf);
        // Ending the drag returns the bun to where it started, but its image stays off after the
        // drop.
        bun.OnEndDrag(null);
        Assert.Equal("(1.00, 2.00, 3.00)", bun.transform.position.ToString());
        Assert.False(bun.GetComponent<Image>().enabled);
        bundrag.scene7changetoscene8 = bundrag.scene7changetoscene6 = false;
        bun.onclick1();
        Assert.Equal(3, ConsoliAds.Instance.requested);
        AssertLoads("loadingscene", () => bundrag.scene7changetoscene8);
        bun.onclick2();
        AssertLoads("loadingscene", () => bundrag.scene7changetoscene6);
    }

    /// <summary>
    /// Each row gives a piece type, the number its drop stores and the one layer it shows on the
    /// plate; vegetables store into vegetableactive and cheeses into cheesactive.
    /// </summary>
    public static TheoryData<Type, int, string> Pieces => new TheoryData<Type, int, string>
    {
        { typeof(cucumberdrag), 1, "cucumber2" }, { typeof(oniondrag), 2, "onion2" }, { typeof(saleddrag), 3, "saled2" }, { typeof(tomatodrag), 4, "tomato2" },
        { typeof(chees2drag), 1, "chees4" }, { typeof(chees1drag), 2, "chees3" }, { typeof(chees5drag), 3, "chees55" }, { typeof(chees6drag), 4, "chees66" },
    };

    [Theory, MemberData(nameof(Pieces))]
    public void A_vegetable_or_cheese_dropped_on_the_plate_shows_its_layer_alone_and_comes_back(Type type, int value, string layer)
    {
        New();
        bool cheese = type.Name.StartsWith("chees");
        var piece = Piece(type);
        Step();
        // A drag alone puts the piece at the pointer, and ending it returns it to its own start at
        // (1,1).
        Drag((IDragHandler)piece, 320, 480);
        Assert.Equal("(0.00, 0.00, 490.00)", piece.transform.position.ToString());
        ((IEndDragHandler)piece).OnEndDrag(null);
        Assert.Equal("(1.00, 1.00, 0.00)", piece.transform.position.ToString());
        // Both statics are set to 9, a value no row uses, so the check below proves the drop wrote
        // its own value.
        cucumberdrag.vegetableactive = chees2drag.cheesactive = 9;
        Hit(piece, Named("platesh"));
        // Within the piece's own group only its layer is on; the other three must be off.
        foreach (string plate in cheese ? new[] { "chees4", "chees3", "chees55", "chees66" } : new[] { "cucumber2", "onion2", "saled2", "tomato2" })
            Assert.Equal(plate == layer, Get(piece, plate).activeSelf);
        Assert.Equal(value, cheese ? chees2drag.cheesactive : cucumberdrag.vegetableactive);
        // Only cheeses are checked for lock1, which their drop must leave hidden.
        Assert.False(cheese && Get(piece, "lock1").activeSelf);
        Assert.True(((ParticleSystem)type.GetField("Particle").GetValue(piece)).isPlaying);
        Assert.True(((AudioSource)type.GetField("particleaudio").GetValue(piece)).isPlaying);
        // The piece hides itself for just under half a second, then comes back enabled at the
        // juiceStartPosition point (5,5), not at its drag start.
        Wait(0.45f);
        Assert.False(piece.gameObject.activeSelf);
        Wait(0.05f);
        Assert.True(piece.gameObject.activeSelf && piece.GetComponent<Image>().enabled);
        Assert.Equal("(5.00, 5.00, 0.00)", piece.transform.position.ToString());
    }

    [Fact]
    public void A_drop_while_the_particles_play_does_not_restart_the_sound()
    {
        New();
        var piece = (cucumberdrag)Piece(typeof(cucumberdrag));
        // Particles already playing before the drop keep the drop's audio from starting.
        piece.Particle.Play();
        Step();
        Hit(piece, Named("platesh"));
        Assert.False(piece.particleaudio.isPlaying);
    }

    [Fact]
    public void Platedrag_opens_grids_and_a_drop_shows_the_chosen_meat()
    {
        New();
        var plate = Script<platedrag>("plate", typeof(Image));
        plate.plate3.AddComponent<Animator>();
        plate.pointer.SetActive(false);
        plate.pointer2.SetActive(false);
        Step();
        // onclick2 opens grid3 with pointer2 and hides grid2 and both popups; onclick then swaps
        // to grid2.
        plate.onclick2();
        Assert.True(plate.grid3.activeSelf && plate.pointer2.activeSelf);
        Assert.False(plate.grid2.activeSelf || plate.popup.activeSelf || plate.minigamepopup.activeSelf);
        plate.onclick();
        Assert.True(plate.grid2.activeSelf && !plate.grid3.activeSelf);
        // The pointer comes back between 0.95 and 1.05 seconds later.
        Wait(0.95f);
        Assert.False(plate.pointer.activeSelf);
        Wait(0.1f);
        Assert.True(plate.pointer.activeSelf);
        // For the plate the same pointer lands at z 690, not the 490 the bun and pieces get.
        Drag(plate, 320, 480);
        Assert.Equal("(0.00, 0.00, 690.00)", plate.transform.position.ToString());
        Wait(0.5f);
        Assert.False(plate.pointer.activeSelf);
        // With meetactive 2 the drop shows chicken2 and the grid and hides meet2, plate3 and the
        // plate's image; with 1 it shows meet2.
        meetdrag.meetactive = 2;
        plate.meet2.SetActive(false);
        plate.chicken2.SetActive(false);
        plate.grid.SetActive(false);
        Hit(plate, Named("collider"));
        Assert.True(plate.chicken2.activeSelf && plate.grid.activeSelf);
        Assert.False(plate.meet2.activeSelf || plate.plate3.activeSelf || plate.GetComponent<Image>().enabled);
        meetdrag.meetactive = 1;
        Hit(plate, Named("collider"));
        Assert.True(plate.meet2.activeSelf);
    }

    [Theory, InlineData(0), InlineData(1), InlineData(2)]
    public void Meetorchicken_shows_the_chosen_plate(int meat)
    {
        New();
        meetdrag.meetactive = meat;
        var screen = Script<meetorchicken>("plates");
        screen.meetplate.SetActive(false);
        screen.chickenplate.SetActive(false);
        Step();
        // 1 shows only the meat plate, 2 only the chicken plate, and 0 neither.
        Assert.Equal((meat == 1, meat == 2), (screen.meetplate.activeSelf, screen.chickenplate.activeSelf));
    }

    [Fact]
    public void Saltdrag_cooks_the_meat_and_salts_it_on_the_bun()
    {
        New();
        var salt = Script<saltdrag>("salt", typeof(Image), typeof(Animator));
        salt.salt1.AddComponent<Animator>();
        // Every object the cooking steps should show is hidden first, so each check proves a step
        // turned it on.
        foreach (GameObject o in new[] { salt.powerbotton2, salt.progressbar3, salt.meet4, salt.lock3, salt.meetpointer, salt.salt1, salt.salt2, salt.salt3, salt.botton1 })
            o.SetActive(false);
        salt.transform.position = new Vector3(2, 2);
        Step();
        salt.onclick();
        Assert.True(salt.powerbotton2.activeSelf && salt.progressbar3.activeSelf);
        // The meat appears between 2.95 and 3 seconds after the click, with lock3 and without the
        // oil.
        Wait(2.95f);
        Assert.False(salt.meet4.activeSelf);
        Wait(0.05f);
        Assert.True(salt.meet4.activeSelf && salt.lock3.activeSelf && !salt.oilspread.activeSelf);
        // A second later the bar and power button go and the meat pointer shows.
        Wait(1);
        Assert.False(salt.progressbar3.activeSelf || salt.powerbotton2.activeSelf);
        Assert.True(salt.meetpointer.activeSelf);
        Drag(salt, 320, 480);
        Assert.False(salt.salt1.GetComponent<Animator>().enabled || salt.saltpointer.activeSelf);
        Wait(0.5f);
        salt.OnEndDrag(null);
        Assert.Equal("(2.00, 2.00, 0.00)", salt.transform.position.ToString());
        // The drop on "friban" shows all three salt layers; three seconds later only salt1 stays,
        // with the button and its pointer.
        Hit(salt, Named("friban"));
        Assert.True(salt.salt1.activeSelf && salt.salt2.activeSelf && salt.salt3.activeSelf);
        Assert.False(salt.GetComponent<Image>().enabled);
        Wait(3);
        Assert.False(salt.salt2.activeSelf || salt.salt3.activeSelf);
        Assert.True(salt.salt1.activeSelf && salt.bottonpointer.activeSelf && salt.botton1.activeSelf);
    }

    [Fact]
    public void Frichikendrag_fries_then_plates_the_chicken_and_moves_on()
    {
        New();
        var chicken = Script<frichikendrag>("chicken", typeof(Image));
        chicken.particles.Play();
        chicken.lock4.SetActive(false);
        chicken.chiken5.SetActive(false);
        chicken.nextbotton.SetActive(false);
        Step();
        // Starting the drag stops the particles, hides the power button, chiken2 and the pointer,
        // and shows lock4.
        Drag(chicken, 320, 480);
        Assert.False(chicken.particles.isPlaying || chicken.powerbutton4.activeSelf || chicken.chiken2.activeSelf || chicken.chikenpointer.activeSelf);
        Assert.True(chicken.lock4.activeSelf);
        Hit(chicken, Named("plate"));
        Assert.False(chicken.GetComponent<Image>().enabled || chicken.oilspread.activeSelf);
        Assert.True(chicken.chiken5.activeSelf && chicken.nextbotton.activeSelf);
        frichikendrag.scene6changetoscene7 = false;
        chicken.onclick1();
        Assert.Equal(2, ConsoliAds.Instance.requested);
        AssertLoads("loadingscene", () => frichikendrag.scene6changetoscene7);
    }
}
