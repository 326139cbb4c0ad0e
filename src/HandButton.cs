/*
 * Button that rotates the hand when clicked, but only while the hand holds more than one item.
 */
using UnityEngine;
using UnityEngine.UI;
public class HandButton : Button
{
    Hand _hand;

    void Awake()
    {
        
		// Looked up once in Awake, so a Hand must exist in the scene when this button wakes.
		_hand = FindObjectOfType<Hand>();
       
        onClick.AddListener(OnButtonClick);
    }
    
    void OnButtonClick()
    {
        if (_hand.handConteiner.Count > 1)
        {
            _hand.RotateHand();		
        }
        else
        {
            return;
        }
    }
}
