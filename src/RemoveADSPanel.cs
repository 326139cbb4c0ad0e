/*
 * Remove-ads purchase panel: each time it is enabled it shows the coin balance and allows buying
 * only at 1000 coins or more. Buying spends 1000 coins and saves the new balance and an Ads flag
 * of 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class RemoveADSPanel : MonoBehaviour {

	public Text curCoint;
	public Image button_Ok_Image;
	public Button button_Ok;



	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnEnable()
	{
		curCoint.text = Core.Instance.PM.coins.ToString ();
		if (Core.Instance.PM.coins >= 1000) {
			Color c = button_Ok_Image.color;
			c.a = 1f;
			button_Ok_Image.color = c;
			button_Ok.enabled = true;
		} else {
			Color c = button_Ok_Image.color;
			// Below 1000 coins the OK image drops to half alpha and the button component is
			// disabled.
			c.a = 0.5f;
			button_Ok_Image.color = c;
			button_Ok.enabled = false;
		}

	}


	public void Botton_Buy()
	{
		SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
		if (Core.Instance.PM.coins >= 1000) {
			Core.Instance.PM.coins -= 1000;
			PlayerPrefs.SetInt ("Coins", Core.Instance.PM.coins);
			PlayerPrefs.SetInt ("Ads", 1);
			gameObject.SetActive (false);
		}

	}
	public void Botton_Cancel()
	{
		SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
		gameObject.SetActive (false);
	}

}
