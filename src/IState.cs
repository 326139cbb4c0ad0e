/*
 * Game state contract: Enable runs on entry and Disable on exit.
 */
using UnityEngine;

public interface IState
{
    void Enable();

    void Disable();

}
