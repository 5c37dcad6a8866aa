using UnityEngine;
using UnityEngine.UI;
public class setcoin : MonoBehaviour {

	public Text cointext;
	/// <summary>
	/// Never read; the text displays coincontroller.coinAmount.
	/// </summary>
	public static int coinAmount;
	// Use this for initialization
	void Start () {
		coincontroller.coinAmount = PlayerPrefs.GetInt ("money");
	}
	
	// Update is called once per frame
	void Update () {
		cointext.text = coincontroller.coinAmount.ToString();
	}
}
