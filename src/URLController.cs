/*
 * Loads banner entries from the network. Awake finishes the two base URLs with os_type and
 * accaunt_type, and Init then fetches team_name and a list of banner rows. Matching rows become
 * BunnerData entries whose icons load in their own coroutines. The menu panel's UpdateBunners runs
 * after each icon request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class URLController : MonoBehaviour {
    private static URLController instance;

    [HideInInspector] public string team_name = string.Empty;
    [HideInInspector] public List<BunnerData> listBunnerDatas = new List<BunnerData>();

    public string application_id;
    public string os_type;
    public string accaunt_type;

    private string url_instruction = "http://content.example/StudioBunnerInstruction_";
    private string url_team_name = "http://content.example/StudioName_";

    public static URLController GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        // The serialized suffixes are appended once in Awake, so Init must run after Awake.
        url_instruction += os_type;
        url_team_name += accaunt_type;
    }

    public void Init()
    {
        StartCoroutine(LoadInstruction());
        StartCoroutine(LoadTeamName());
    }

    IEnumerator LoadTeamName()
    {
        WWW www = new WWW(URLAntiCacheRandomizer(url_team_name));

        yield return www;

        // team_name stays empty unless the request succeeds with a non-empty body.
        if (string.IsNullOrEmpty(www.error) && www.text != string.Empty)
        {
            team_name = www.text;
        }
    }

    IEnumerator LoadInstruction()
    {
        WWW www = new WWW(URLAntiCacheRandomizer(url_instruction));

        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            string[] rows = www.text.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] rows_sub;

            for (int i = 0; i < rows.Length; ++i)
            {
                rows_sub = rows[i].Split(new string[] { "^" }, System.StringSplitOptions.RemoveEmptyEntries);

                // Rows are split on newlines and fields on ^, dropping empty parts. A row counts
                // only with exactly five fields, where the first matches application_id and the
                // third matches os_type, e.g. id^version^os^iconUrl^gameUrl. An empty field makes
                // the row fail the count.
                if (rows_sub.Length == 5 && rows_sub[0] == application_id && rows_sub[2] == os_type)
                {
                    BunnerData temp_data = new BunnerData();
                    temp_data.icon_url = rows_sub[3];
                    temp_data.game_url = rows_sub[4];
                    temp_data.version = rows_sub[1];
                    listBunnerDatas.Add(temp_data);
                    StartCoroutine(LoadTextureBunner(temp_data.icon_url));
                }
            }
        }
    }

    IEnumerator LoadTextureBunner(string _url)
    {
        WWW www = new WWW(_url);

        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            foreach (BunnerData b in listBunnerDatas)
            {
                if (b.icon_url == _url)
                {
                    // The sprite covers the whole texture with its pivot at the bottom-left, and
                    // it goes to every entry that shares this icon URL.
                    b.icon_sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                }
            }
        }

        // The panel is refreshed even when the download failed.
        if (Core.Instance != null)
        {
            Core.Instance.mc_menu_panel.UpdateBunners();
        }
    }

    string URLAntiCacheRandomizer(string url)
    {
        string anti_cache_value = string.Empty;

        // Int Random.Range excludes the maximum, so the query is a 7-digit number followed by a 2-
        // to 4-digit number; e.g. 1234567 and 42 give ?p=123456742.
        anti_cache_value += Random.Range(1000000, 8000000).ToString();
        anti_cache_value += Random.Range(10, 8000).ToString();

        return url + "?p=" + anti_cache_value;
    }
}
