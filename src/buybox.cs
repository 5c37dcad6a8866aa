/*
 * Runs a shop of three boxes bought with coins, and starts or restarts four mini-games from
 * prefabs. Purchases are kept in PlayerPrefs as "box1" to "box3" set to 1, next to the "money"
 * balance, and a bought box is hidden in Start and again every frame. Tapping a box marks it as
 * pending in a private flag and opens the buy popup. buyitem then charges the price, or shows the
 * mini-game popup when coins run short. Update polls static reply and miniGame flags on the
 * mini-game classes, acts on them and clears each one it handles.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class buybox : MonoBehaviour
{
    public GameObject BuyItempopup;
    public Text cointext;
    public GameObject minigamepopup;
    public GameObject bg2;
    public GameObject miniGameConvas;
    public GameObject[] MiniGame;
    public GameObject maingamecanvas;

    public GameObject box1;
    public GameObject box2;
    public GameObject box3;

    bool box1pressed;
    bool box2pressed;
    bool box3pressed;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("box1") == 1)
        {
            box1.SetActive(false);

        }
        if (PlayerPrefs.GetInt("box2") == 1)
        {
            box2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("box3") == 1)
        {
            box3.SetActive(false);
        }
        coincontroller.coinAmount = PlayerPrefs.GetInt("money");
    }

    // Update is called once per frame
    void Update()
    {

       
        cointext.text = coincontroller.coinAmount.ToString();
        // The balance is reloaded right after it is shown. Any change to coinAmount that is not
        // saved under "money" is overwritten within a frame, and the text always shows the
        // previous frame's value.
        coincontroller.coinAmount = PlayerPrefs.GetInt("money");

        // The reply checks form an else-if chain, so at most one mini-game restarts per frame, and
        // any other raised flag waits for a later frame. Only this first branch also resets the
        // main camera and the canvas camera, as minigameStart does.
        if (destroyer.replybool==true)
        {
            // The running instance is found by the name Unity gives a spawned copy, the prefab
            // name plus "(Clone)". A renamed prefab would leave the old game in place next to the
            // new one.
            Destroy(GameObject.Find("GameObject (1)(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;
            Camera.main.transform.position = new Vector3(0,0,-10);
            Camera.main.orthographic = true;
            miniGameConvas.GetComponent<Canvas>().worldCamera = Camera.main;
            Instantiate(MiniGame[0], new Vector3(0, 0, 0), this.transform.rotation);
            maingamecanvas.SetActive(false);
            destroyer.replybool = false;

        }
        else if(cake.replycakejump==true)
        {
            Destroy(GameObject.Find("cakejump(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;

            Instantiate(MiniGame[1], new Vector3(0, 0, 0), this.transform.rotation);
            maingamecanvas.SetActive(false);
            cake.replycakejump = false;
        }
        else if (gamemanager.replyfreefall == true)
        {
            Destroy(GameObject.Find("freefall(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;

            Instantiate(MiniGame[2], new Vector3(0, 0, 0), this.transform.rotation);
            maingamecanvas.SetActive(false);
            gamemanager.replyfreefall = false;
        }
        else if (CameraFellow2.replycloudjump == true)
        {
            Destroy(GameObject.Find("cloudjump(Clone)"));
            Screen.orientation = ScreenOrientation.Portrait;

            Instantiate(MiniGame[3], new Vector3(0, 0, 0), this.transform.rotation);
            maingamecanvas.SetActive(false);
            CameraFellow2.replycloudjump = false;
        }

        // Any one of the four miniGame flags brings back the shop with both popups. All four are
        // cleared together, so several raised at once are handled in one pass.
        if (destroyer.miniGame == true || cake.minigame == true || gamemanager.miniGame == true || CameraFellow2.miniGame==true)
        {
            maingamecanvas.SetActive(true);
            BuyItempopup.SetActive(true);
            minigamepopup.SetActive(true);

            destroyer.miniGame = false;
            cake.minigame = false;
            gamemanager.miniGame = false;
            CameraFellow2.miniGame = false;
        }


        if (PlayerPrefs.GetInt("box1") == 1)
        {
            box1.SetActive(false);

        }
        if (PlayerPrefs.GetInt("box2") == 1)
        {
            box2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("box3") == 1)
        {
            box3.SetActive(false);
        }

    }

    /// <summary>
    /// box5, box6 and box7 map to the box1, box2 and box3 objects and their PlayerPrefs keys. Each
    /// sets exactly one pending flag, so buyitem charges for the last box tapped.
    /// </summary>
    public void box5()
    {
        box1pressed = true;
        box2pressed = false;
        box3pressed = false;
        if (PlayerPrefs.GetInt("box1") == 1)
        {
            box1.SetActive(false);

        }
        else
        {
            BuyItempopup.SetActive(true);
            // Moving the popup to last sibling draws it above the other UI under the same parent.
            BuyItempopup.transform.SetAsLastSibling();
        }

    }

    public void box6()
    {
        box2pressed = true;
        box1pressed = false;
        box3pressed = false;
        if (PlayerPrefs.GetInt("box2") == 1)
        {
            box2.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }

    }

    public void box7()
    {
        box3pressed = true;
        box1pressed = false;
        box2pressed = false;
        if (PlayerPrefs.GetInt("box3") == 1)
        {
            box3.SetActive(false);
        }
        else
        {
            BuyItempopup.SetActive(true);
            BuyItempopup.transform.SetAsLastSibling();
        }

    }

    /// <summary>
    /// Worked case with 800 coins: if box2 is pending, 800 &lt; 1000, so the mini-game popup opens
    /// and box2pressed stays set. If box3 is pending, 800 - 700 leaves 100, which is saved as
    /// "money" before the ownership key. A failed purchase keeps its flag, so the next call tries
    /// the same box again.
    /// </summary>
    public void buyitem()
    {
        BuyItempopup.SetActive(false);
        if (box1pressed == true)
        {

            if(coincontroller.coinAmount >= 500)
            {
                coincontroller.coinAmount -= 500;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                box1.SetActive(false);
                PlayerPrefs.SetInt("box1", 1);
                box1pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }

        }
        if (box2pressed == true)
        {
            if (coincontroller.coinAmount >= 1000)
            {
                BuyItempopup.SetActive(false);
                box2.SetActive(false);
                coincontroller.coinAmount -= 1000;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("box2", 1);
                box2pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
        if (box3pressed == true)
        {
            if (coincontroller.coinAmount >= 700)
            {
                BuyItempopup.SetActive(false);
                box3.SetActive(false);
                coincontroller.coinAmount -= 700;
                PlayerPrefs.SetInt("money", coincontroller.coinAmount);
                PlayerPrefs.SetInt("box3", 1);
                box3pressed = false;
            }
            else
            {
                minigamepopup.SetActive(true);
                minigamepopup.transform.SetAsLastSibling();
            }
        }
    }

    public void notnow()
    {
        BuyItempopup.SetActive(false);
    }

    /// <summary>
    /// Puts bg2 on top and hides the mini-game popup. cross closes bg2 and both popups together.
    /// </summary>
    public void play()
    {
        bg2.SetActive(true);
        bg2.transform.SetAsLastSibling();
        minigamepopup.SetActive(false);
    }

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
    /// Forces a 640 by 960 full-screen portrait mode before spawning. Only this variant also moves
    /// the main camera to (0,0,-10), makes it orthographic and assigns it to the mini-game canvas.
    /// </summary>
    public void minigameStart()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Camera.main.transform.position = new Vector3(0, 0, -10);
        Camera.main.orthographic = true;
        miniGameConvas.GetComponent<Canvas>().worldCamera = Camera.main;
        Instantiate(MiniGame[0], new Vector3(0, 0, 0), this.transform.rotation);
        maingamecanvas.SetActive(false);

    }

    /// <summary>
    /// minigameStart1 to minigameStart3 spawn MiniGame[1] to [3] without touching the camera, so
    /// those games run with whatever camera state is current.
    /// </summary>
    public void minigameStart1()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Instantiate(MiniGame[1], new Vector3(0, 0, 0), this.transform.rotation);
        maingamecanvas.SetActive(false);

    }

    public void minigameStart2()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Instantiate(MiniGame[2], new Vector3(0, 0, 0), this.transform.rotation);
        maingamecanvas.SetActive(false);

    }

    public void minigameStart3()
    {
        Screen.SetResolution(640, 960, true);
        Screen.orientation = ScreenOrientation.Portrait;
        Instantiate(MiniGame[3], new Vector3(0, 0, 0), this.transform.rotation);
        maingamecanvas.SetActive(false);

    }
}
