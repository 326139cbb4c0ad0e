/*
 * A hand of one or two dice items that the player drags onto the board. UpdateHand decides how
 * many items to deal, picks them from the unlocked list and spawns them as children. Dropping the
 * hand places each item on the empty cell it overlaps, merges the placed cells one after another
 * through FieldController, and deals a new hand once the merges finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class Hand : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	private int itemID;
	private Vector3 _startPosition;

	public GameObject rotationImage;
	public FieldController field;
	public Transform _startParent;
	private bool isCanSet;

	private ActionController ac_hand_controller;
	[SerializeField] private List<GameObject> _items = new List<GameObject>();
	public List<Item> handConteiner = new List<Item>();
	public List<Cell> cells = new List<Cell>();
	public List<GameObject> openedItem = new List<GameObject>();

	private int iterator;
	/// <summary>
	/// cost1 and cost2 are indexes into openedItem for a two-item hand. count is the number of
	/// items to deal, and maxPosible is the highest field value seen so far.
	/// </summary>
	private int cost1, cost2, count, maxPosible;

	public void Init() {
		maxPosible = 1;
		cost2 = 0;


		iterator = 0;
		openedItem.Clear();
		// Only the first two items are unlocked at the start.
		openedItem.Add (_items [0]);
		openedItem.Add (_items [1]);
		UpdateHand ();
		ac_hand_controller = GetComponent<ActionController> ();
	}

	public void UpdateMaxCost() {
		// This unlocks the item one index below the field's max: a max of 3 unlocks _items[2].
		if (field._max > 2) {
			_items [field._max - 1].GetComponent<Item> ().isOpened = true;
			if (!openedItem.Contains (_items [field._max - 1]))
				openedItem.Add (_items [field._max - 1]);
		}
	}

	IEnumerator Random() {
		cost1 = UnityEngine.Random.Range (0, openedItem.Count);
		if (count > 1) {
			while (cost1 == cost2) {
				cost2 = UnityEngine.Random.Range (0, openedItem.Count);
			}
		}
		yield return null;
	}

	public void UpdateHand() {
		transform.rotation = Quaternion.Euler (0, 0, 0);

		if (field.canUseTwo) {
			// This sets the chance of a two-item hand. r is 0 to 100, so a q of 50 gives 51
			// chances in 101. Values outside 1 to 7 leave q at 0.
			maxPosible = Mathf.Max (maxPosible, field._max);
			int r = UnityEngine.Random.Range (0, 101);
			int q = 0;
			switch (maxPosible) {
			case 1:
			case 2:
				q = 33;
				break;
			case 3:
				q = 50;
				break;
			case 4:
				q = 60;
				break;
			case 5:
				q = 66;
				break;
			case 6:
				q = 72;
				break;
			case 7:
				q = 75;
				break;
			}
			if (r <= q) {
				count = 2;
			} else {
				count = 1;
			}
		} else {
			count = 1;
		}



		if (transform.childCount > 0) {
			for (int i = 0; i < transform.childCount; i++) {
				// Destroy is deferred to the end of the frame, so childCount stays fixed while
				// this loop runs.
				Destroy (transform.GetChild (i).gameObject);
				handConteiner.Clear ();
			}


		}
		// StartCoroutine runs Random up to its first yield at once, so cost1 and cost2 are set
		// before InstItems reads them.
		StartCoroutine (Random ());
		InstItems (count, cost1, cost2);

		if (handConteiner.Count > 1) {
			rotationImage.SetActive(true);
		} else {
			rotationImage.SetActive (false);
		}

		UpdateMaxCost ();
	}


	public void OnBeginDrag (PointerEventData eventData) {
		GetComponent<CanvasGroup> ().blocksRaycasts = false;

		_startPosition = transform.position;
		_startParent = transform.parent;

		rotationImage.SetActive (false);
	}

	public void OnDrag (PointerEventData eventData) {
		// Integer division: on a 1920-pixel-high screen the hand is lifted 19*15 = 285 pixels
		// above the pointer. The added z sets the distance from the camera for ScreenToWorldPoint.
		Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y + (Screen.height / 100) * 15, Input.mousePosition.z + 1000);
		transform.position = Camera.main.ScreenToWorldPoint (pos);
	}

	public void OnEndDrag (PointerEventData eventData) {
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.FIGURE_PUT);
		field.count = 0;
		Cell c = null;
		GetComponent<CanvasGroup> ().blocksRaycasts = true;
		foreach (Item i in handConteiner) {
			print(handConteiner[0].isHasParent);
			// The hand drops only if both its first and last items sit over empty cells.
			isCanSet = handConteiner [0].isHasParent && handConteiner [handConteiner.Count - 1].isHasParent;
			if (isCanSet) {
				i.parent.GetChild (0).GetComponent<CanvasGroup> ().alpha = 0;
				i.transform.SetParent (i.parent, false);
				i.transform.localPosition = Vector2.zero;
				i.transform.rotation = Quaternion.identity;

				Transform dice = i.transform.GetChild (0);
				// localPosition was zeroed just above, so this resets the dice child to no
				// rotation.
				dice.rotation = Quaternion.Euler (-i.transform.localPosition);
				c = i.parent.GetComponent<Cell> ();

				cells.Add (c);
			} else {
				i.transform.SetParent (_startParent.GetChild (0));
			}
		}
		if (_startParent.GetChild (0).childCount > 1) {
			rotationImage.SetActive (true);
		}
		if (transform.parent == _startParent) {
			transform.position = _startPosition;
		}
		field.SetCellCost ();
		if (cells.Count > 0) {
			iterator++;
			handConteiner.Clear ();
			// The lower-cost placed cell merges first. The other cell merges afterward only if it
			// still has a cost above 0. The last argument is true exactly for the final merge in
			// the chain.
			c = (cells.Count > 1 && cells [1].cost < cells [0].cost) ? cells [1] : cells [0];
			field.Merge (c, () => {
				if (cells.Count > 1) {
					if (c == cells [0]) {
						c = cells [1];
					} else {
						c = cells [0];
					}
					if (c.cost > 0) {
						field.Merge (c, () => {
							cells.Clear ();
							// A new hand is dealt only after the whole merge chain has finished.
							UpdateHand ();
						}, true);
					} else {
						cells.Clear ();
						UpdateHand ();
					}
				} else {
					cells.Clear ();
					UpdateHand ();
				}
			}, cells.Count <= 1);


		}
	}

	public void RotateHand() {
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.FIGURE_PUT);
		if (!ac_hand_controller.isRotateFlag) {
			ac_hand_controller.ActiveRotate ();
			foreach (Item i in handConteiner) {
				i.act_controller.ActiveRotate ();
			}
		}
	}

	void InstItems(int count, int cost1, int cost2) {
		// A single-item hand ignores cost1 and picks any unlocked item at random.
		var random = new System.Random ();
		if (count == 1) {
			
			GameObject inst1 = Instantiate (openedItem[random.Next(0, openedItem.Count)]);
			inst1.transform.SetParent (transform,true);
			inst1.transform.localPosition = Vector2.zero;

			inst1.transform.localScale = new Vector2 (1f, 1f);
			handConteiner.Add (inst1.GetComponent<Item> ());

		} else {
			GameObject inst1 = Instantiate (openedItem [cost1]);
			inst1.transform.SetParent (transform,true);
			inst1.transform.localPosition = Vector2.zero;

			inst1.transform.localScale = new Vector2 (1f, 1f);
			handConteiner.Add (inst1.GetComponent<Item> ());

			GameObject inst2 = Instantiate (openedItem [cost2]);
			inst2.transform.SetParent (transform, true);
			inst2.transform.localPosition = Vector2.zero;



			inst2.transform.localScale = new Vector2 (1f, 1f);
			handConteiner.Add (inst2.GetComponent<Item> ());
		}
	}



}
