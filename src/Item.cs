/*
 * A dice item in the hand. While it overlaps an empty board cell, it marks that cell as its drop
 * target and shows the cell's highlight. On exit, or over an occupied cell, it falls back to its
 * start parent. Hider fades the item out and then asks its parent Cell to remove it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Item : MonoBehaviour {
	public int cost;
	Transform startParent;
	public Transform parent;
	public bool isHasParent;
	public bool isOpened;
	public Image diceImage;
	public Image numberImage;
	public ActionController act_controller;

	void Start() {
		// Captured at Start, this is where the item returns when no empty cell is under it.
		startParent = parent;
		act_controller = GetComponent <ActionController>();
		if (diceImage == null) {
			diceImage = GetComponent<Image> ();
		}
		if (numberImage == null) {
			numberImage = transform.GetChild (0).GetComponent<Image> ();
		}
			
	}

	void OnTriggerStay2D(Collider2D other) {
		if (other.tag == "Cell") {
			if (other.GetComponent<Cell> ().cost == 0) {
				parent = other.transform;
				parent.GetChild(0).GetComponent<CanvasGroup>().alpha = 1;
				isHasParent = true;
			} else {
				parent = startParent;
				isHasParent = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.GetComponent<Cell> () != null) {
			if (other.GetComponent<Cell> ().cost == 0) {
				other.transform.GetChild (0).GetComponent <CanvasGroup>().alpha = 0;
			}
		}
		parent = startParent;
		isHasParent = false;
	}

	public void ResetHider() {
		GetComponent<Image>().color = new Color(1f, 1f, 1f, 0);
	}

	public void StartHider() {
		StartCoroutine ("Hider");
	}

	IEnumerator Hider() {
		Image curr_image = GetComponent<Image> ();
		while (true) {
			yield return null;
			// Alpha drops by 7 per second, so a fully opaque item fades out in about 0.14 s.
			curr_image.color = new Color (1, 1, 1, curr_image.color.a - Time.deltaTime * 7);
			if (curr_image.color.a <= 0) {
				break;
			}
		}
		transform.parent.GetComponent<Cell> ().DestroyItem ();
	}
}
