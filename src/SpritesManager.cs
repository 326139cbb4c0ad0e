/*
 * Looks up dice and number sprites by cost in two inspector-filled lists, using a linear scan.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SpritesManager : MonoBehaviour {
	public List<SpriteByCost> diceSpritesByCost = new List <SpriteByCost>();
	public List <SpriteByCost> numberSpritesByCost = new List <SpriteByCost>();

	public void Init() {
	}

	public Sprite GetDiceSpriteByCost(int cost) {
		
		Sprite re = null;

		// The first entry with a matching cost wins; no match returns null.
		foreach (SpriteByCost from_list in diceSpritesByCost) {
			if(cost == from_list.cost){
				re = from_list.sprite;
				break;
			}
		}
		
		return re;
	}

	public Sprite GetNumberSpriteByCost(int cost){
		Sprite re = null;

		foreach (SpriteByCost from_list in numberSpritesByCost) {
			if(cost == from_list.cost){
				re = from_list.sprite;
				break;
			}
		}

		return re;
	}
}
