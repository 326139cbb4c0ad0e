// The host's scene: what Unity's scene file would hold for the game's scripts, built in code, every
// object and Inspector value that the scripts look up or reference. Not Unity's code. See README.md.
using System.Collections.Generic;
using System.Reflection;
using DradetecStudio;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
	static readonly List<Button> buttons = new List<Button>();
	static readonly List<GameObject> panels = new List<GameObject>();
	static FieldController field;
	static Hand hand;
	static GamePlayPanel playScreen;
	static GameObject removeAds;

	static void Build()
	{
		buttons.Clear();
		panels.Clear();

		var sound = Add<SoundController>("Sound", null);
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		sound.list_explosion_clips = new List<AudioClip> { Clip("explosion 1"), Clip("explosion 2") };
		sound.figure_put_clip = Clip("figure put");
		sound.gift_window_open = Clip("gift open");
		sound.jingle = Clip("jingle");

		var url = Add<URLController>("URL", null);
		url.application_id = "com.example.dicemerge";
		url.os_type = "android";
		url.accaunt_type = "google";

		var background = Add<BackgroundUpdate>("Background", null);
		background.field = new GameObject("Board");

		var tile = Prefab("Tile", typeof(Cell), typeof(Collider2D));
		tile.tag = "Cell";
		Add<CanvasGroup>("Highlight", tile.transform).alpha = 0;
		field = Add<FieldController>("Field", null);
		field.fieldWidth = 6;
		field.fieldHeight = 6;
		field.tilesRoot = (RectTransform)new GameObject("Tiles").transform;
		field.tilesRoot.SetParent(background.field.transform);
		field.tileCellPrefab = tile;

		var sprites = Add<SpritesManager>("Sprites", null);
		var items = new List<GameObject>();
		for (int cost = 1; cost <= 7; cost++) {
			sprites.diceSpritesByCost.Add(new SpriteByCost { cost = cost, sprite = Blank("dice " + cost) });
			sprites.numberSpritesByCost.Add(new SpriteByCost { cost = cost, sprite = Blank("number " + cost) });
			var item = Prefab("Die " + cost, typeof(Image), typeof(Item), typeof(ActionController)).GetComponent<Item>();
			item.cost = cost;
			item.diceImage = item.GetComponent<Image>();
			item.diceImage.sprite = sprites.diceSpritesByCost[cost - 1].sprite;
			item.numberImage = Add<Image>("Number", item.transform);
			item.numberImage.sprite = sprites.numberSpritesByCost[cost - 1].sprite;
			items.Add(item.gameObject);
		}
		var slot = new GameObject("HandSlot").transform;
		hand = Add<Hand>("Hand", slot);
		hand.gameObject.AddComponent<CanvasGroup>();
		hand.gameObject.AddComponent<ActionController>();
		hand.rotationImage = Add<Image>("RotationImage", slot).gameObject;
		hand.field = field;
		Set(hand, "_items", items);

		var menu = Panel<MainMenuePanel>("MainMenu", false);
		menu.record = Label("Record", menu.transform);
		Click("Play", menu.transform, menu.OnPlayClick);
		Click("MoreGames", menu.transform, menu.OnMoreGamesClick);
		Click("NoAds", menu.transform, menu.OnOffADClick);
		Click("Sound", menu.transform, sound.SoundSwitch);
		var removeAds = Add<RemoveADSPanel>("RemoveAds", menu.transform);
		removeAds.curCoint = Label("Coins", removeAds.transform);
		removeAds.button_Ok = Click("Buy", removeAds.transform, removeAds.Botton_Buy);
		removeAds.button_Ok_Image = removeAds.button_Ok.GetComponent<Image>();
		Click("Cancel", removeAds.transform, removeAds.Botton_Cancel);
		removeAds.gameObject.SetActive(false);
		menu.RemoveADS_Panel = Host.removeAds = removeAds.gameObject;
		var promo = Add<Menu_Panel>("Promo", menu.transform);
		var banner = Click("Banner", promo.transform, () => promo.ClickToAds(0));
		promo.banner_2 = banner.GetComponent<Image>();
		banner.gameObject.SetActive(false);

		playScreen = Panel<GamePlayPanel>("PlayScreen", false);
		playScreen.gift_effect = new GameObject("GiftEffect");
		playScreen.gift_effect.transform.SetParent(playScreen.transform);
		playScreen.gift_effect.SetActive(false);
		playScreen.gift = Add<Image>("GiftMeter", playScreen.transform);
		playScreen.currentPoints = Label("Points", playScreen.transform);
		playScreen.record = Label("Record", playScreen.transform);
		playScreen.coins = Label("Coins", playScreen.transform);
		playScreen.priceTrash = Label("TrashPrice", playScreen.transform);
		playScreen.giftButton = Click("Gift", playScreen.transform, playScreen.OnGift);
		Click("Pause", playScreen.transform, playScreen.OnPauseClick);
		playScreen.trashButton = Click("Trash", playScreen.transform, playScreen.OnTrashChipClick);
		Wire(Add<HandButton>("Rotate", playScreen.transform), null);

		var pause = Panel<PausePanel>("Pause", true);
		pause.sp_sound_on = Blank("sound on");
		pause.sp_sound_off = Blank("sound off");
		Click("Resume", pause.transform, pause.OnPlayClick);
		Click("Restart", pause.transform, pause.OnRestartClick);
		Click("Menu", pause.transform, pause.OnBackToMenuClick);
		pause.img_sound_btn = Click("Sound", pause.transform, pause.OnSoundClick).GetComponent<Image>();
		Click("Close", pause.transform, pause.OnCloseClick);

		var bonus = Panel<DailyReturnBonusPanel>("DailyBonus", true);
		var days = new List<GameObject>();
		for (int day = 1; day <= 7; day++)
			days.Add(Add<Image>("Day " + day, bonus.transform).gameObject);
		Set(bonus, "_days", days);
		Set(bonus, "_gift", Coin("Gift"));
		Set(bonus, "_lastCoin", Coin("LastCoin"));
		Click("Collect", bonus.transform, bonus.Collect);
		var bonusButton = Add<BonusButton>("Bonus", bonus.transform);
		Wire(bonusButton.gameObject.AddComponent<Button>(), bonusButton.Collect);

		var gameOver = Panel<GameOverPanel>("GameOver", true);
		gameOver.scorePoints = Label("Score", gameOver.transform);
		gameOver.record = Label("Record", gameOver.transform);
		Click("Play", gameOver.transform, gameOver.OnPlayClick);
		Click("Menu", gameOver.transform, gameOver.OnBackToMenuClick);
		Click("Store", gameOver.transform, gameOver.OnGPSClick);
		Click("Rate", gameOver.transform, gameOver.OnRatingClick);
		Click("Share", gameOver.transform, gameOver.OnShereClick);

		var gift = Panel<BonusPanel>("GiftPanel", true);
		gift.coins = Label("Coins", gift.transform);
		gift.gift_ok_btn = Click("OK", gift.transform, gift.OnOkClick).gameObject;

		Add<LampAnim>("Lamp", null).end_pos_rotation = new Vector3(0, 5, 0);

		var ads = Add<MyManagerDradetec>("Ads", null);
		Add<C_PopUps>("PopUps", ads.transform);

		var core = Add<Core>("Core", null);
		Set(core, "_uiManager", core.gameObject.AddComponent<UIManager>());
		core._spritesManager = sprites;
		core.effect_node_explosion = Prefab("NodeExplosion", typeof(ParticleSystem), typeof(FXAutoDestroy));
		core.effect_add_rotations = Prefab("AddRotations", typeof(ParticleSystem), typeof(FXAutoDestroy));
		core.effect_mardge_explosion = Prefab("MergeExplosion", typeof(ParticleSystem), typeof(FXAutoDestroy));
		core.mc_menu_panel = promo;
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	static GameObject Prefab(string name, params System.Type[] components)
	{
		var go = Engine.Prefab(new GameObject(name));
		foreach (System.Type type in components)
			go.AddComponent(type);
		return go;
	}

	/// <summary>A panel hidden at first through its CanvasGroup, as UIManager's windows are.</summary>
	static T Panel<T>(string name, bool animated) where T : StateUI
	{
		var group = Add<CanvasGroup>(name, null);
		group.alpha = 0;
		group.interactable = group.blocksRaycasts = false;
		if (animated)
			group.gameObject.AddComponent<Animator>();
		var panel = group.gameObject.AddComponent<T>();
		Set(panel, "_canvasGroup", group);
		panels.Add(group.gameObject);
		return panel;
	}

	static Text Label(string name, Transform parent) { return Add<Text>(name, parent); }

	/// <summary>A button whose click event calls the handler, as the scene's OnClick list does.</summary>
	static Button Click(string name, Transform parent, UnityAction handler)
	{
		return Wire(Add<Button>(name, parent), handler);
	}

	static Button Wire(Button button, UnityAction handler)
	{
		button.gameObject.AddComponent<Image>();
		if (handler != null)
			button.onClick.AddListener(handler);
		buttons.Add(button);
		return button;
	}

	/// <summary>A daily bonus slot's prefab, with the child "Text" that gets the slot's name.</summary>
	static GameObject Coin(string name)
	{
		GameObject prefab = Prefab(name);
		Label("Text", prefab.transform);
		return prefab;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Sprite Blank(string name)
	{
		Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
		sprite.name = name;
		return sprite;
	}

	/// <summary>Sets a private [SerializeField] field, as Unity's scene loader does.</summary>
	static void Set(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
