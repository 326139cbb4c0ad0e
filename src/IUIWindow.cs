/*
 * Window contract made of a Show and a Hide method.
 */
using UnityEngine;

public interface IUIWindow
{
    void Show();

    void Hide();
}
