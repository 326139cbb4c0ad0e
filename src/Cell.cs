/*
 * A grid tile that holds its coordinates, a visited flag for merge searches, and an optional Item;
 * it reports that item's cost, or zero when empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cell : MonoBehaviour {

    public int posX;
    public int posY;
    public int cost { get { return item != null ? item.cost : 0; } }
    public bool isChecked;
    public Item item;

    public void DestroyItem() {
        if(item != null) {
            Destroy(item.gameObject);
            item = null;
        }
    }

    public void UpdateItem()
    {
    }

  
}
