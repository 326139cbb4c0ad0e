/*
 * Menu banner. Once URLController exists it is initialised. UpdateBunners then shows a random
 * banner from its list and stores that banner's game URL for ClickToAds to open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Menu_Panel : MonoBehaviour {

	public Image banner_2;
	private string bunner_url_2;
	private string currentUrlAds;

	void Awake(){
		StartCoroutine (WaitForLoadBannerController ());
	}

	IEnumerator WaitForLoadBannerController() {
		// Polls once per frame until the URLController singleton is available.
		while (URLController.GetInstance () == null) {
			yield return null;
		}
		URLController.GetInstance ().Init ();
	}

	void OnEnable() {
	}

	public void UpdateBunners()
	{

		// The banner stays hidden when there is no controller or no banner data.
		banner_2.gameObject.SetActive (false);


		if (URLController.GetInstance () == null)
			return;

		if (URLController.GetInstance ().listBunnerDatas.Count == 0)
			return;

		List<BunnerData> list = new List<BunnerData> (URLController.GetInstance().listBunnerDatas);

		int ind_2 = Random.Range(0, list.Count);
		ind_2 = Random.Range(0, list.Count);
		banner_2.sprite = list[ind_2].icon_sprite;
		bunner_url_2 = list [ind_2].game_url;
		list.RemoveAt(ind_2);

		banner_2.gameObject.SetActive (true);

	}

	public void ClickToAds(int _id)
	{
		Application.OpenURL (bunner_url_2);
	}
		



}
