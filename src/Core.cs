/*
 * Stores itself as the static Instance during Awake and sets up the managers there. UIManager and
 * SpritesManager come from serialized fields, while StateManager and PlayerManager are created in
 * code. The player's record is saved to PlayerPrefs when this object is destroyed.
 */
using UnityEngine;

public class Core : MonoBehaviour
{
    public static Core Instance;
    public UIManager UIM { get { return _uiManager; } }
    public StateManager SM { get; private set; }
    public PlayerManager PM { get; private set; }
    public SpritesManager SpritesManager { get { return _spritesManager; } }
    public GameObject effect_add_rotations, effect_node_explosion, effect_mardge_explosion;
    public Menu_Panel mc_menu_panel;
    [SerializeField]private UIManager _uiManager = null;
    [SerializeField]public SpritesManager _spritesManager;
    public bool isAdsClick;
    public float timesUserSloupok;
    void Awake()
    {
        Instance = this;
        InitManagers();
    }

    void InitManagers()
    {
        // UIM is initialized before any other manager is created, and SpritesManager is
        // initialized last.
        UIM.Init();
        SM = new StateManager();
        PM = new PlayerManager();
        PM.Init();
        SpritesManager.Init();
    }


    void OnDestroy()
    {
        PlayerPrefs.SetInt("Record", PM.record);
        PlayerPrefs.Save();
    }

 
}
