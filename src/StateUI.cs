/*
 * Base UI component that shows or hides a panel through its required CanvasGroup by switching
 * alpha, interactivity and raycast blocking, while leaving the GameObject active.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
[ExecuteInEditMode]
public class StateUI : MonoBehaviour {
    public CanvasGroup canvasGroup;
    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public void SetActive(bool a_Flag)
    {
        if (a_Flag)
        {
            canvasGroup.alpha = 1;
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
        }
        else
        {
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }
    }
}
