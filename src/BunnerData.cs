/*
 * Holds one banner entry: icon sprite, icon and game URLs, and version.
 */
using UnityEngine;

public class BunnerData
{
    public Sprite icon_sprite;
    public string icon_url;
    public string game_url;
    public string version;
}
