/*
 * Runs the tile grid of a merge game. It builds Cell tiles under tilesRoot and, from a played
 * cell, flood-fills the group of neighbours with equal cost. When three or more match, it hides
 * every cell except the played one, raises that cell's cost, grants score and retries the merge
 * half a second later so matches can chain. A cost-7 group instead explodes the cells around the
 * played cell. During a merge the cells' isChecked flags and mergeQueue hold the search state, and
 * both are cleared before the next merge.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FieldController : MonoBehaviour {

    public Action<float> OnGiftValueChange;
    public Action<int> OnScoreGrow;

    public int fieldWidth;
    public int fieldHeight;
    public int[,] field;

    int _min;
    public int _max;

    public List<Cell> cells = new List<Cell>();
    public RectTransform tilesRoot;
    public GameObject tileCellPrefab;

    Dictionary<int, List<Cell>> mergeQueue = new Dictionary<int, List<Cell>>();

    float delayTime = 0.1f;
    Hand hand;
    public int count;
    public bool canUseTwo = true;
    private int cellsToMergeCount = 0;

    /// <summary>
    /// The outer index i becomes posY and the inner index j becomes posX, so field is indexed
    /// [posY, posX], the same as in SetCellCost. Cells end up in row order: every posX for posY 0,
    /// then posY 1, and so on. The Hand is looked up here so that a cost-7 merge can refresh it.
    /// </summary>
    public void CreateField() {
        ClearField();
        hand = FindObjectOfType<Hand>();
        field = new int[fieldWidth, fieldHeight];
        for (int i = 0; i < fieldWidth; i++) {
            for (int j = 0; j < fieldHeight; j++) {
                GameObject newTile = Instantiate(tileCellPrefab);
                newTile.GetComponent<Cell>().posX = j;
                newTile.GetComponent<Cell>().posY = i;
                newTile.name = string.Format("Tile-{0}-{1}", j, i);
                newTile.transform.SetParent(tilesRoot, true);
                newTile.transform.localScale = Vector3.one;
                this.cells.Add(newTile.GetComponent<Cell>());

                this.field[i, j] = newTile.GetComponent<Cell>().cost;

            }
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so childCount stays the same while this loop
    /// runs.
    /// </summary>
    public void ClearField() {
        cells.Clear();
        for (int i = 0; i < tilesRoot.childCount; i++) {
            Destroy(tilesRoot.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Refreshes items and _max, then scans for empty cells. Any empty cell cancels the finish.
    /// canUseTwo becomes true only if some empty cell has an empty right neighbour (posX+1) or
    /// lower neighbour (posY+1). The game switches to GAMEOVER only when isLastinHand is true and
    /// no cell is empty.
    /// </summary>
    public void UpdateField(bool isLastinHand) {
        SetCellCost();
        SetMinAndMax();
        bool isNeedFinish = isLastinHand;
        Cell freeOneCell = null;
        canUseTwo = false;
        for (int k = 0; k < cells.Count; k++) {
            if (cells[k].cost == 0) {
                isNeedFinish = false;
                freeOneCell = cells.Find(c => c.cost == 0 && c.posX== cells[k].posX+1 && c.posY ==cells[k].posY);
                if(freeOneCell== null) {
                    freeOneCell = cells.Find(c => c.cost == 0 && c.posY == cells[k].posY+1 && c.posX == cells[k].posX);
                }
                if (freeOneCell != null) {
                    canUseTwo = true;
                    freeOneCell = null;
                    break;
                }
                
                 
            }
           
        }


        if (isNeedFinish) {
            Core.Instance.SM.Switch(States.GAMEOVER);
        }
    }


    /// <summary>
    /// Flood-fills from cell through same-cost neighbours and files each found cell in mergeQueue
    /// under its search depth, with the origin at key 0. With three or more cells, the group is
    /// hidden and rewarded, and the merge is retried after half a second. With fewer, the flags are
    /// reset, the field is updated and completeMerge runs.
    /// </summary>
    public void Merge(Cell cell, Action completeMerge, bool isLastInHand) {
        cellsToMergeCount = 0;
        if (cell.cost > 0) {
            mergeQueue.Clear();
            mergeQueue.Add(0, new List<Cell>());
            mergeQueue[0].Add(cell);
            cell.isChecked = true;
            cellsToMergeCount++;
            RecursiveCheck(0, cell);
            if (cellsToMergeCount >= 3) {


                this.Invoke("UpGiftSlider", 1);

                StartCoroutine(DestroyItems(() => {
                    count++;
                    // Reward uses the cost before the upgrade below, so three 2s on the first
                    // merge give 2*3*1 = 6 points.
                    Reward(cell.cost, cellsToMergeCount, count);
                    if (cell.item.cost != 7) {
                        cell.item.cost += 1;
                        cell.item.diceImage.sprite = Core.Instance.SpritesManager.GetDiceSpriteByCost(cell.cost);
                        cell.item.numberImage.sprite = Core.Instance.SpritesManager.GetNumberSpriteByCost(cell.cost);
                        Instantiate(Core.Instance.effect_node_explosion, cell.item.transform.position, Quaternion.identity);
                        Instantiate(Core.Instance.effect_add_rotations, cell.item.transform.position, Quaternion.identity);
                    } else {
                        // Setting the cost to zero makes the chained re-merge find cost 0 and do
                        // nothing, so completeMerge is called here instead.
                        cell.item.cost = 0;
                        StartCoroutine(Kaboom(cell, count));

                        completeMerge();
                        hand.UpdateHand();
                    }

                    // These flags must be cleared, or the next flood fill would skip these cells
                    // as already visited.
                    foreach (var item in this.cells) {
                        item.isChecked = false;
                    }
                    mergeQueue.Clear();

                    UpdateField(isLastInHand);
                    StartCoroutine(WaitForReMerge(cell, completeMerge, isLastInHand));
                }));

            } else {

                foreach (var item in this.cells) {
                    item.isChecked = false;
                }

                mergeQueue.Clear();
                UpdateField(isLastInHand);
                completeMerge();
            }
        }
    }

    /// <summary>
    /// The half-second wait gives the hide and upgrade effects time to play before the same cell is
    /// checked again with its new cost.
    /// </summary>
    IEnumerator WaitForReMerge(Cell cell, Action complete, bool isLastInHand) {
        yield return new WaitForSeconds(0.5f);
        Merge(cell, complete,  isLastInHand);
    }

    void UpGiftSlider() {
        if (OnGiftValueChange != null) {
            OnGiftValueChange(0.21f);
        }
    }

    /// <summary>
    /// Costs 1 to 6 score cost times group size times the running merge count. Cost 7 and any other
    /// cost add nothing here, because a cost-7 group scores in Kaboom.
    /// </summary>
    void Reward(int cost, int cellsCount,int times) {
        switch (cost) {
            case 1:
                    OnScoreGrow(cost * cellsCount * times);
                break;
            case 2:
                    OnScoreGrow(cost * cellsCount * times);
               
                break;
            case 3:
                    OnScoreGrow(cost * cellsCount * times);
                
                break;
            case 4:
                    OnScoreGrow(cost * cellsCount * times);
                
                break;
            case 5:
                    OnScoreGrow(cost * cellsCount * times);
                
                break;
            case 6:
                    OnScoreGrow(cost * cellsCount * times);

                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Hides cells from the deepest key down to key 1, so the played cell at key 0 stays. Keys are
    /// contiguous because each depth is created from the one before it. Hiding waits 0.1 s per
    /// cell, so a three-cell group spends about 0.2 s before complete runs.
    /// </summary>
    IEnumerator DestroyItems(Action complete) {
        SoundController.GetInstance().PlaySingle(SoundController.SingleType.LINE_EXPL);
        for (int i = mergeQueue.Keys.Count - 1; i > 0; i--) {
            List<Cell> cellsToRemove = mergeQueue[i];

            foreach (var cell in cellsToRemove) {
                cell.item.StartHider();
                yield return new WaitForSeconds(delayTime);
            }
            cellsToRemove.Clear();
        }
        complete();
    }

    /// <summary>
    /// The list always holds eight entries, including nulls for neighbours off the grid. The score
    /// is therefore 7*8*(times+1) whatever the position, for example 112 when times is 1. The wait
    /// of 0.8 s lets the explosion effect play before the items are removed.
    /// </summary>
    IEnumerator Kaboom(Cell cell,int times) {


        Instantiate(Core.Instance.effect_mardge_explosion, cell.item.transform.position, Quaternion.identity);

        List<Cell> cellsToKaboom = new List<Cell>();

        cellsToKaboom.Add(cells.Find(c=> c.posX == cell.posX - 1 && c.posY == cell.posY + 1));
        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX && c.posY == cell.posY + 1));
        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX + 1 && c.posY == cell.posY + 1));

        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX - 1 && c.posY == cell.posY));
        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX + 1 && c.posY == cell.posY));

        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX - 1 && c.posY == cell.posY - 1));
        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX && c.posY == cell.posY - 1));
        cellsToKaboom.Add(cells.Find(c => c.posX == cell.posX + 1 && c.posY == cell.posY - 1));



        yield return new WaitForSeconds(0.8f);

        for (int i = 0; i < cellsToKaboom.Count; i++) {
            if (cellsToKaboom[i] != null) {

                cellsToKaboom[i].DestroyItem();
            } else {

            }

        }

        int fScore = 7 * cellsToKaboom.Count * (times+1);
        OnScoreGrow(fScore);
        cell.DestroyItem();

    }


    /// <summary>
    /// Checks the four orthogonal neighbours within coordinates 0 to 5. It accepts only cells that
    /// are unvisited and have the same cost, which keeps each cell from being counted twice.
    /// </summary>
    void RecursiveCheck(int step, Cell cell) {

        if (cell.posX > 0) {
            AddCellToMerge(step + 1, cells.Find(c => c.isChecked == false && c.posX == cell.posX - 1 && c.posY == cell.posY && c.cost == cell.cost));
        }

        if (cell.posX < 5) {
            AddCellToMerge(step + 1, cells.Find(c => c.isChecked == false && c.posX == cell.posX + 1 && c.posY == cell.posY && c.cost == cell.cost));
        }

        if (cell.posY > 0) {
            AddCellToMerge(step + 1, cells.Find(c => c.isChecked == false && c.posY == cell.posY - 1 && c.posX == cell.posX && c.cost == cell.cost));
        }

        if (cell.posY < 5) {
            AddCellToMerge(step + 1, cells.Find(c => c.isChecked == false && c.posY == cell.posY + 1 && c.posX == cell.posX && c.cost == cell.cost));
        }
    }

    /// <summary>
    /// Marks the cell as visited before recursing, which stops the search from cycling back through
    /// it. Each level of recursion files its neighbours one key deeper.
    /// </summary>
    void AddCellToMerge(int step, Cell cell) {
        if (cell != null) {
            if (mergeQueue.ContainsKey(step) == false) {
                mergeQueue.Add(step, new List<Cell>());
            }

            mergeQueue[step].Add(cell);
            cellsToMergeCount++;
            cell.isChecked = true;
            RecursiveCheck(step, cell);
        }
    }

    /// <summary>
    /// Only raises _max and never lowers it. Empty cells are ignored.
    /// </summary>
    public void SetMinAndMax() {
        for (int i = 0; i < cells.Count; i++) {
            if (cells[i].cost > 0) {
              if (cells[i].cost > _max) {
                    _max = cells[i].cost;
                }
            }
        }
    }

    /// <summary>
    /// Reloads the item only for cells that have a child. Cells without a child keep their current
    /// item reference and their previous field value.
    /// </summary>
    public void SetCellCost() {
        foreach (var cell in cells) {
            if (cell.transform.childCount > 0) {
                cell.item = cell.transform.GetComponentInChildren<Item>();
                this.field[cell.posY, cell.posX] = cell.cost;
            }
        }
    }
}
