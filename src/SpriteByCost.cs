/*
 * Serializable pair linking a cost to a sprite, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class SpriteByCost
{
    public int cost;
    public Sprite sprite;
}
