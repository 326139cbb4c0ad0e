/*
 * Keeps a static reference to the most recently awakened instance, and shows the field object only
 * when UpdateBack receives a nonzero value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundUpdate : MonoBehaviour {

	void Start () {
		
	}

    public static BackgroundUpdate myAddress;
    public Image Background;
    public Sprite beckMenu, beckGame;
    public GameObject field;

    void Awake() {
        myAddress = this;
    }

    public void UpdateBack(int i) {
        if (i == 0) {
            field.SetActive(false);
        } else {
            field.SetActive(true);
        }
    }
}
