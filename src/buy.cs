/*
 * Runs the ingredient shop and the mini-games that earn coins. Coins live in PlayerPrefs under
 * money and are mirrored into coincontroller.coinAmount. Each owned ingredient has its own key set
 * to 1, and its button object is hidden in Start and again every frame. An ingredient button
 * records which item was pressed and opens the buy popup; buyitem then charges the price, or opens
 * the mini-game popup if coins fall short. Mini-games are spawned from the MiniGame prefabs over a
 * hidden main canvas, and Update watches static flags on other classes to replay a game or return
 * to the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class buy : MonoBehaviour
{
    public GameObject BuyItempopup;
    public Text cointext;
    public GameObject minigamepopup;
    public GameObject bg2;
    public GameObject miniGameConvas;
    public GameObject[] MiniGame;
    public GameObject maingamecanvas;
    public GameObject saled;
    public GameObject onion;
    public GameObject tomato;
    public GameObject chees2;
    public GameObject chees5;
    public GameObject chees6;

    /// <summary>
    /// Shown once an ingredient is owned, either after buying it or after pressing an item that is
    /// already owned.
    /// </summary>
    public GameObject pointer2;
    /// <summary>
    /// Each pressed flag marks an item chosen for buyitem; the item button sets it, and it is
    /// cleared only after a successful purchase.
    /// </summary>
    bool saledpressed;
    bool onionpressed;
    bool tomatopressed;
    bool chees2pressed;
    bool chees5pressed;
    bool chees6pressed;
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key never written, so a first run starts at 0 coins
        // with nothing owned.
        coincontroller.coinAmount=PlayerPrefs.GetInt("money");

        if(PlayerPrefs.GetInt("salad") == 1)
        {
            saled.SetActive(false);
        }
        if(PlayerPrefs.GetInt("onion") == 1)
        {
            onion.SetActive(false);
        }
        if(PlayerPrefs.GetInt("tomato")== 1)
        {
            tomato.SetActive(false);
        }
        if(PlayerPrefs.GetInt("chees2") == 1)
        {
            chees2.SetActive(false);
        }
        if(PlayerPrefs.GetInt("chees5") == 1)
        {
            chees5.SetActive(false);
        }
        if(PlayerPrefs.GetInt("chees6") == 1)
        {
            chees6.SetActive(false);
        }
    }
    void Update()
    {
        // Coins are reloaded from PlayerPrefs every frame, so any change to coinAmount that is not
        // also saved under money is overwritten on the next frame.
        coincontroller.coinAmount=PlayerPrefs.GetInt("money");
        cointext.text=coincontroller.coinAmount.ToString();
        // The else-if chain handles at most one replay per frame. Each branch destroys the
        // finished mini-game by its spawned name, which Unity forms from the prefab name plus
        // (Clone). It then respawns the same prefab and clears its flag so the replay runs once.
        if(destroyer.replybool == true)
        {
            Destroy(GameObject.Find("GameObject (1)(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            // Only the first mini-game resets the main camera to an orthographic view at z -10 and
            // gives it to the mini-game canvas, as minigameStart does.
            Camera.main.transform.position = new Vector3(0, 0, -10);
            Camera.main.orthographic = true;
            miniGameConvas.GetComponent<Canvas>().worldCamera = Camera.main;
            Instantiate(MiniGame[0], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            destroyer.replybool = false;
        }
        else if(cake.replycakejump == true)
        {
            Destroy(GameObject.Find("cakejump(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Instantiate(MiniGame[1], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            cake.replycakejump = false;
        }
        else if(gamemanager.replyfreefall == true)
        {
            Destroy(GameObject.Find("freefall(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Instantiate(MiniGame[2], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            gamemanager.replyfreefall = false;
        }
        else if(CameraFellow2.replycloudjump == true)
        {
            Destroy(GameObject.Find("cloudjump(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Instantiate(MiniGame[3], new Vector3(0, 0, 0), transform.rotation);
            maingamecanvas.SetActive(false);
            CameraFellow2.replycloudjump = false;
        }
        // Any of the four return flags brings back the main canvas with both popups. All four
        // flags are cleared together so the restore runs once.
        if(destroyer.miniGame || cake.minigame ||gamemanager.miniGame || CameraFellow2.miniGame)
        {
            maingamecanvas.SetActive(true);
            BuyItempopup.SetActive(true);
            minigamepopup.SetActive(true);
            destroyer.miniGame = false;
            cake.minigame= false;
            gamemanager.miniGame = false;
            CameraFellow2.miniGame = false;
        }
         // Ownership is re-checked every frame, so an item saved by buyitem is hidden within a
         // frame.
         if(PlayerPrefs.GetInt("salad") == 1)
        {
            saled.SetActive(false);
        }
        if(PlayerPrefs.GetInt("onion") == 1)
        {
            onion.SetActive(false);
        }
        if(PlayerPrefs.GetInt("tomato")== 1)
        {
            tomato.SetActive(false);
        }
        if(PlayerPrefs.GetInt("chees2") == 1)
        {
            chees2.SetActive(false);
        }
        if(PlayerPrefs.GetInt("chees5") == 1)
        {
            chees5.SetActive(false);
        }
        if(PlayerPrefs.GetInt("chees6") == 1)
        {
            chees6.SetActive(false);
        }
    }
    /// <summary>
    /// Item button handler; the five that follow use the same pattern with their own key. An item
    /// that is already owned just hides and shows the pointer; otherwise the buy popup is raised.
    /// </summary>
    public void saledd()
    {
        saledpressed = true;
        if(PlayerPrefs.GetInt("salad") == 1)
        {
            saled.SetActive(false);
            pointer2.SetActive(true);
        }
        else
        {
        BuyItempopup.SetActive(true);
        // SetAsLastSibling moves the popup to the end of its parent's children, so the UI draws it
        // above its siblings.
        BuyItempopup.transform.SetAsLastSibling();
        pointer2.SetActive(false);
        }
    }
    public void onionn()
    {
        onionpressed = true;
        if(PlayerPrefs.GetInt("onion") == 1)
        {
            onion.SetActive(false);
            pointer2.SetActive(true);
        }
        else
        {
        BuyItempopup.SetActive(true);
        BuyItempopup.transform.SetAsLastSibling();
        pointer2.SetActive(false);
        }
    }
    public void tomatoo()
    {
        tomatopressed = true;
        if(PlayerPrefs.GetInt("tomato")== 1)
        {
            tomato.SetActive(false);
            pointer2.SetActive(true);
        }
       else
        {
        BuyItempopup.SetActive(true);
        BuyItempopup.transform.SetAsLastSibling();
        pointer2.SetActive(false);
        }
    }
    public void chees22()
    {
        chees2pressed = true;
        if(PlayerPrefs.GetInt("chees2") == 1)
        {
            chees2.SetActive(false);
            pointer2.SetActive(true);
        }
        else
        {
        BuyItempopup.SetActive(true);
        BuyItempopup.transform.SetAsLastSibling();
        pointer2.SetActive(false);
        }
    }
    public void chees55()
    {
        chees5pressed =true;
        if(PlayerPrefs.GetInt("chees5") == 1)
        {
            chees5.SetActive(false);
            pointer2.SetActive(true);
        }
        else
        {
        BuyItempopup.SetActive(true);
        BuyItempopup.transform.SetAsLastSibling();
        pointer2.SetActive(false);
        }
    }
    public void chees66()
    {
        chees6pressed = true;
        if(PlayerPrefs.GetInt("chees6") == 1)
        {
            chees6.SetActive(false);
            pointer2.SetActive(true);
        }
        else
        {
        BuyItempopup.SetActive(true);
        BuyItempopup.transform.SetAsLastSibling();
        pointer2.SetActive(false);
        }
    }
    /// <summary>
    /// Prices are salad 200, onion 150, tomato 250, chees2 250, chees5 350 and chees6 400, and each
    /// pressed item is checked on its own. With 300 coins and salad pressed, the balance drops to
    /// 100, is saved under money, and salad is stored as 1. With 120 coins the mini-game popup
    /// opens instead and nothing is saved.
    /// </summary>
    public void buyitem()
    {
        BuyItempopup.SetActive(false);
        if(saledpressed == true)
        {
            // The check uses >=, so exactly 200 coins is enough and leaves 0.
            if(coincontroller.coinAmount>=200)
            {
                coincontroller.coinAmount -=200;
                // Saved at once because Update reloads coinAmount from this key every frame.
                PlayerPrefs.SetInt("money",coincontroller.coinAmount);
            saled.SetActive(false);
            pointer2.SetActive(true);
            PlayerPrefs.SetInt("salad",1);
            saledpressed = false;
            }
           
           else
           {
            minigamepopup.SetActive(true);
            minigamepopup.transform.SetAsLastSibling();
           }
        }
        if(onionpressed == true)
        {
            if(coincontroller.coinAmount>=150)
            {
                BuyItempopup.SetActive(false);
            onion.SetActive(false);
            coincontroller.coinAmount -=150;
            PlayerPrefs.SetInt("money",coincontroller.coinAmount);
            PlayerPrefs.SetInt("onion",1);
              onionpressed = false;
            }
            else
            {
            minigamepopup.SetActive(true);
            minigamepopup.transform.SetAsLastSibling();
            }
            
        }
        if(tomatopressed == true)
        {
            if(coincontroller.coinAmount>=250)
            {
             BuyItempopup.SetActive(false);
            tomato.SetActive(false);
            coincontroller.coinAmount -=250;
            PlayerPrefs.SetInt("money",coincontroller.coinAmount);
            PlayerPrefs.SetInt("tomato",1);
               tomatopressed = false;
            }
            else
            {
            minigamepopup.SetActive(true);
            minigamepopup.transform.SetAsLastSibling();
            }
            
        }
         if(chees2pressed == true)
        {
            if(coincontroller.coinAmount>=250)
            {
             BuyItempopup.SetActive(false);
            chees2.SetActive(false);
            coincontroller.coinAmount -=250;
            PlayerPrefs.SetInt("money",coincontroller.coinAmount);
            PlayerPrefs.SetInt("chees2",1);
            chees2pressed = false;
            }
            else
            {
              minigamepopup.SetActive(true);
              minigamepopup.transform.SetAsLastSibling();
            }
           
        }
        if(chees5pressed == true)
        {
            if(coincontroller.coinAmount>=350)
            {
                BuyItempopup.SetActive(false);
            chees5.SetActive(false);
            coincontroller.coinAmount -=350;
            PlayerPrefs.SetInt("money",coincontroller.coinAmount);
            PlayerPrefs.SetInt("chees5",1);
             chees5pressed = false;
            }
            else
            {
            minigamepopup.SetActive(true);
            minigamepopup.transform.SetAsLastSibling();
            }
            
        }
        if(chees6pressed == true)
        {
            if(coincontroller.coinAmount>=400)
            {
             BuyItempopup.SetActive(false);
            chees6.SetActive(false);
            coincontroller.coinAmount -=400;
            PlayerPrefs.SetInt("money",coincontroller.coinAmount);
            PlayerPrefs.SetInt("chees6",1);
            chees6pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
            
        }
    }
     
     /// <summary>
     /// Closes only the buy popup; the pressed flags stay as they were.
     /// </summary>
     public void notnow()
     {
        BuyItempopup.SetActive(false);
     }

     /// <summary>
     /// Opens bg2 above its siblings and closes the mini-game popup.
     /// </summary>
     public void play()
     {
        bg2.SetActive(true);
        bg2.transform.SetAsLastSibling();
        minigamepopup.SetActive(false);
     }
     /// <summary>
     /// Closes bg2 and both popups together.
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
    /// <summary>
    /// Starts the first mini-game. It sets fullscreen 640 by 960 in portrait, resets the main
    /// camera to an orthographic view at (0, 0, -10) and gives it to the mini-game canvas. It then
    /// spawns the prefab at the origin with this object's rotation and hides the main canvas.
    /// </summary>
    public void minigameStart()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Camera.main.transform.position = new Vector3(0, 0, -10);
        Camera.main.orthographic = true;
        miniGameConvas.GetComponent<Canvas>().worldCamera = Camera.main;
        Instantiate(MiniGame[0], new Vector3(0, 0, 0), transform.rotation);
        maingamecanvas.SetActive(false);
    }
     /// <summary>
     /// The other three starts skip the camera and canvas setup done in minigameStart and differ
     /// only in the MiniGame index, 1 to 3, so the array needs at least four entries.
     /// </summary>
     public void minigameStart1()
    {
        
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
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
