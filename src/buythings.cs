/*
 * Runs a coin shop for nine items and starts four mini-games through which the player can earn
 * more coins. Each item counts as owned once its PlayerPrefs key holds 1, and owned items are
 * hidden both at Start and on every frame. An item button records which item was pressed and opens
 * the buy popup; buyitem then charges that item's price, saves the new balance under "money" and
 * marks the item owned, or opens the mini-game popup when coins fall short. Update also polls
 * static flags on the mini-game classes, either to restart a mini-game or to bring the shop back
 * once one has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class buythings : MonoBehaviour
{
    public GameObject BuyItempopup;
    public Text cointext;
    public GameObject minigamepopup;
    public GameObject bg2;
    public GameObject miniGameConvas;

    /// <summary>
    /// Mini-game prefabs, read by index 0 to 3 in minigameStart to minigameStart3 and in the replay
    /// branches of Update, so the array needs at least four entries.
    /// </summary>
    public GameObject[] MiniGame;
    public GameObject maingamecanvas;


    public GameObject juice;
    public GameObject cane;
    public GameObject juice2;

    public GameObject fried1;
    public GameObject fried2;
    public GameObject fried3;

    public GameObject popcorn1;
    public GameObject popcorn2;
    public GameObject popcorn3;


    /// <summary>
    /// Each pressed flag is set by its item button and read by buyitem; buyitem clears a flag only
    /// when that purchase succeeds.
    /// </summary>
    bool juicepressed;
    bool canepressed;
    bool juice2pressed;
    bool fried1pressed;
    bool fried2pressed;
    bool fried3pressed;
    bool popcorn1pressed;
    bool popcorn2pressed;
    bool popcorn3pressed;
    void Start()
    {
      
            
        // GetInt returns 0 when a key is missing, so items never bought stay visible and only keys
        // set to 1 by buyitem hide their objects.
        if (PlayerPrefs.GetInt("juice") == 1)
        {
            juice.SetActive(false);
        }
        if (PlayerPrefs.GetInt("cane") == 1)
        {
            cane.SetActive(false);
        }
        if (PlayerPrefs.GetInt("juice2") == 1)
        {
            juice2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("fried1") == 1)
        {
            fried1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("fried2") == 1)
        {
            fried2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("fried3") == 1)
        {
            fried3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("popcorn1") == 1)
        {
            popcorn1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("popcorn2") == 1)
        {
            popcorn2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("popcorn3") == 1)
        {
            popcorn3.SetActive(false);
        }

       
        // The shared coin balance is loaded from the saved "money" value before the first frame.
        coincontroller.coinAmount = PlayerPrefs.GetInt("money");
    }
    void Update()
    {
        // Reloading the balance every frame means any change to coinAmount that is not written to
        // "money" is lost on the next frame, so every spend must save it at once.
        coincontroller.coinAmount = PlayerPrefs.GetInt("money");
        cointext.text = coincontroller.coinAmount.ToString();

        // Because this is an else-if chain, at most one mini-game restarts per frame; if several
        // replay flags were set together, the earlier branches win and the rest wait for later
        // frames.
        if(destroyer.replybool == true)
        {
            // The instance is found by its instantiated name, which is the prefab name plus
            // "(Clone)", so renaming the prefab stops this Destroy from finding the old copy.
            Destroy(GameObject.Find("GameObject (1)(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            // Only mini-game 0 gets this camera and canvas setup, matching minigameStart.
            Camera.main.transform.position = new Vector3(0, 0, -10);
            Camera.main.orthographic = true;
            miniGameConvas.GetComponent<Canvas>().worldCamera = Camera.main;
            Instantiate(MiniGame[0], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            // Clearing the flag makes the restart happen once instead of spawning a new copy every
            // frame.
            destroyer.replybool = false;
        }
        else if (cake.replycakejump == true)
        {
            Destroy(GameObject.Find("cakejump(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Instantiate(MiniGame[1], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            cake.replycakejump = false;
        }
        else if (gamemanager.replyfreefall == true)
        {
            Destroy(GameObject.Find("freefall(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Instantiate(MiniGame[2], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            gamemanager.replyfreefall = false;
        }
        else if (CameraFellow2.replycloudjump == true)
        {
            Destroy(GameObject.Find("cloudjump(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Instantiate(MiniGame[3], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            CameraFellow2.replycloudjump = false;
        }

        // Any mini-game reporting that it has finished brings back the main canvas with both
        // popups shown, and all four flags are cleared together so one finish does not reopen the
        // shop again next frame.
        if (destroyer.miniGame == true||cake.minigame==true||gamemanager.miniGame==true||CameraFellow2.miniGame==true)
        {
            maingamecanvas.SetActive(true);
            BuyItempopup.SetActive(true);
            minigamepopup.SetActive(true);
            destroyer.miniGame = false;
            cake.minigame = false;
            gamemanager.miniGame = false;
            CameraFellow2.miniGame = false;
        }
        
        // Repeating the ownership checks every frame hides an item on the frame after its key is
        // set, whichever code path set it.
        if (PlayerPrefs.GetInt("juice") == 1)
        {
            juice.SetActive(false);
        }
        if (PlayerPrefs.GetInt("cane") == 1)
        {
            cane.SetActive(false);
        }
        if (PlayerPrefs.GetInt("juice2") == 1)
        {
            juice2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("fried1") == 1)
        {
            fried1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("fried2") == 1)
        {
            fried2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("fried3") == 1)
        {
            fried3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("popcorn1") == 1)
        {
            popcorn1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("popcorn2") == 1)
        {
            popcorn2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("popcorn3") == 1)
        {
            popcorn3.SetActive(false);
        }

    }
    public void juicee()
    {
        // The flag is set before the ownership check, so it stays set even when the item turns out
        // to be owned already.
        juicepressed = true;
        if (PlayerPrefs.GetInt("juice") == 1)
        {
            juice.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            // Moving the popup to the last sibling draws it above the other UI elements under the
            // same parent.
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void canee()
    {
        // Follows the same pattern as juicee, using the "cane" key; the other item handlers below
        // repeat it with their own keys and flags.
        canepressed = true;
        if (PlayerPrefs.GetInt("cane") == 1)
        {
            cane.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void juice22()
    {
        juice2pressed = true;
        if (PlayerPrefs.GetInt("juice2") == 1)
        {
            juice2.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void fried11()
    {
        fried1pressed = true;
        if (PlayerPrefs.GetInt("fried1") == 1)
        {
            fried1.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void fried22()
    {
        fried2pressed = true;
        if (PlayerPrefs.GetInt("fried2") == 1)
        {
            fried2.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void fried33()
    {
        fried3pressed = true;
        if (PlayerPrefs.GetInt("fried3") == 1)
        {
            fried3.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void popcorn11()
    {
        popcorn1pressed = true;
        if (PlayerPrefs.GetInt("popcorn1") == 1)
        {
            popcorn1.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void popcorn22()
    {
        popcorn2pressed = true;
        if (PlayerPrefs.GetInt("popcorn2") == 1)
        {
            popcorn2.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    public void popcorn33()
    {
        popcorn3pressed = true;
        if (PlayerPrefs.GetInt("popcorn3") == 1)
        {
            popcorn3.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }
    }
    /// <summary>
    /// Prices are juice 300, cane 200, juice2 250, fried1 250, fried2 300, fried3 350, popcorn1
    /// 350, popcorn2 300 and popcorn3 250. Every pressed flag is checked in turn, so if more than
    /// one flag is set, this call tries each of those items.
    /// </summary>
    public void buyitem()
    {
        BuyItempopup.SetActive(false);
        if (juicepressed == true)
        {

            // For example, with 320 coins and juice pressed, 320 >= 300 holds, so the balance
            // becomes 20, is saved, and "juice" is set to 1. With 290 coins, the check fails and
            // the mini-game popup opens instead.
            if (coincontroller.coinAmount >= 300)
            {
                coincontroller.coinAmount = coincontroller.coinAmount - 300;
                // The balance is saved right away because Update reloads coinAmount from "money"
                // every frame.
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                juice.SetActive(false);
                
                PlayerPrefs.SetInt("juice", 1);
                juicepressed = false;

            }
            else
            {


                // When coins are short, the flag is left set, so the next buyitem call tries this
                // item again.
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (canepressed == true)
        {
            // An item priced 200 can be bought at exactly 200 coins, leaving 0.
            if (coincontroller.coinAmount >= 200)
            {
                BuyItempopup.SetActive(false);
                cane.SetActive(false);
                
                coincontroller.coinAmount = coincontroller.coinAmount - 200;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("cane", 1);
                canepressed = false;
            }
            else
            {
                
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (juice2pressed == true)
        {
            // Purchases run one after another on the same balance, so a cane bought above leaves
            // less money for this check.
            if (coincontroller.coinAmount >= 250)
            {
                BuyItempopup.SetActive(false);
                juice2.SetActive(false);
                
                coincontroller.coinAmount = coincontroller.coinAmount - 250;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("juice2", 1);
                juice2pressed = false;
            }
            else
            {
                
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (fried1pressed == true)
        {
            if (coincontroller.coinAmount >= 250)
            {
                BuyItempopup.SetActive(false);
                fried1.SetActive(false);
                
                coincontroller.coinAmount = coincontroller.coinAmount - 250;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("fried1", 1);
                fried1pressed = false;
            }
            else
            {
                
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (fried2pressed == true)
        {
            if (coincontroller.coinAmount >= 300)
            {
                BuyItempopup.SetActive(false);
                fried2.SetActive(false);
                coincontroller.coinAmount = coincontroller.coinAmount - 300;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("fried2", 1);
                fried2pressed = false;
            }
            else
            {
                
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (fried3pressed == true)
        {
            // With 400 coins, 400 >= 350 holds and 50 coins remain; with 349, the mini-game popup
            // opens.
            if (coincontroller.coinAmount >= 350)
            {
                BuyItempopup.SetActive(false);
                fried3.SetActive(false);
                
                coincontroller.coinAmount = coincontroller.coinAmount - 350;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("fried3", 1);
                fried3pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (popcorn1pressed == true)
        {
            if (coincontroller.coinAmount >= 350)
            {
                BuyItempopup.SetActive(false);
                popcorn1.SetActive(false);
                coincontroller.coinAmount = coincontroller.coinAmount - 350;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("popcorn1", 1);
                popcorn1pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (popcorn2pressed == true)
        {
            if (coincontroller.coinAmount >= 300)
            {
                BuyItempopup.SetActive(false);
                popcorn2.SetActive(false);
                coincontroller.coinAmount = coincontroller.coinAmount - 300;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("popcorn2", 1);
                popcorn2pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (popcorn3pressed == true)
        {
            if (coincontroller.coinAmount >= 250)
            {
                BuyItempopup.SetActive(false);
                popcorn3.SetActive(false);
                coincontroller.coinAmount = coincontroller.coinAmount - 250;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("popcorn3", 1);
                popcorn3pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
       
    }
    /// <summary>
    /// Closes the buy popup without clearing any pressed flag, so a later buyitem call still acts
    /// on the earlier choice.
    /// </summary>
    public void notnow()
    {
        BuyItempopup.SetActive(false);
    }
    /// <summary>
    /// Shows bg2 on top of its siblings and hides the mini-game popup in its place.
    /// </summary>
    public void play()
    {
        bg2.SetActive(true);
        bg2.transform.SetAsLastSibling();
        minigamepopup.SetActive(false);

    }
    /// <summary>
    /// Closes bg2 and both popups at once.
    /// </summary>
    public void cross()
    {
        
        bg2.SetActive(false);
        BuyItempopup.SetActive(false);
        minigamepopup.SetActive(false);
       
    }
    public void notnow2()
    {
        minigamepopup.SetActive(false);
    }
   
    public void minigameStart()
    {

        // Each start forces a 640x960 fullscreen resolution in portrait mode before the prefab is
        // spawned.
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Camera.main.transform.position = new Vector3(0,0,-10);
        Camera.main.orthographic = true;
        // The mini-game canvas is pointed at the main camera after that camera is moved and
        // switched to orthographic, so its UI renders through that camera.
        miniGameConvas.GetComponent<Canvas>().worldCamera = Camera.main;
        Instantiate(MiniGame[0], new Vector3(0, 0, 0), transform.rotation);
        // Hiding the main canvas keeps the shop UI from covering the mini-game until a finished
        // flag brings it back in Update.
        maingamecanvas.SetActive(false);
    }
    public void minigameStart1()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        // Spawned at the origin with this object's rotation; unlike minigameStart, this one leaves
        // the camera as it is.
        Instantiate(MiniGame[1], new Vector3(0, 0, 0), transform.rotation);
        maingamecanvas.SetActive(false);
    }
    public void minigameStart2()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Instantiate(MiniGame[2], new Vector3(0, 0, 0), transform.rotation);
        maingamecanvas.SetActive(false);
    }
    public void minigameStart3()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Instantiate(MiniGame[3], new Vector3(0, 0, 0), transform.rotation);
        maingamecanvas.SetActive(false);
    }
   
}
