// The start: does the Unity player's part with the engine stand-in. It registers scene 0 (title) and scene 1
// (game) with the objects and values that Unity would load from the scenes, loads scene 0, then reads one
// command a line: "OBJECT METHOD [ARG]" sends the message as a click would, "wait SECONDS" runs game time,
// "screen" prints the screen.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Both scenes are built in code by the two scene methods; the helpers at the end create every
/// object, and each one is registered so Engine.send can find it by name.
/// </summary>
public static class game_start
{
	public static void Main()
	{
		game_start.register_scenes();
		// LoadScene only records the request; the Engine.wait(0f) below builds the title scene and
		// runs its Awake and Start, since wait loads a pending scene before it counts any time.
		SceneManager.LoadScene(0);
		Engine.wait(0f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// At most three parts, so all after the second space is one argument: "world
			// drop_inven 33" gives object world, method drop_inven, argument "33", and "a b c d"
			// gives argument "c d".
			string[] word = line.Trim().Split(' ', 3);
			if (word[0] == "screen")
			{
				Console.Write(Engine.screen());
			}
			else if (word[0] == "wait")
			{
				// A missing or unparsable number throws here, where nothing catches it, and the
				// program ends.
				Engine.wait(float.Parse(word[1], CultureInfo.InvariantCulture));
			}
			else if (word.Length > 1)
			{
				// A single word other than screen or wait is ignored; without an argument only a
				// parameterless method of that name can receive the message.
				Engine.send(word[0], word[1], word.Length > 2 ? word[2] : null);
			}
		}
		// Unity writes the saved settings when the player quits.
		PlayerPrefs.Save();
	}

	public static void register_scenes()
	{
		Engine.scenes[0] = game_start.title_scene;
		Engine.scenes[1] = game_start.game_scene;
	}

	private static void title_scene()
	{
		GameObject canvas = obj("canvas", null, true, null);
		// ui_extension.GetUIRootCanvasSize reads this through transform.root, so objects under
		// this canvas report 720 by 1280.
		canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, 1280f);
		Transform ui = canvas.transform;
		intro_script intro = obj("intro", ui, true, null).AddComponent<intro_script>();
		intro.gameObject.AddComponent<AudioSource>();
		intro.cross_promotion_url = Environment.GetEnvironmentVariable("CROSS_PROMOTION_URL") ?? "http://127.0.0.1:8080/Cross/CrossPromotion";
		intro.pop_loading = obj("pop_loading", ui, false, "loading");
		intro.pop_lang_selet = obj("pop_lang_selet", ui, false, "popup");
		intro.btn_lang = objs("btn_lang", 3, intro.pop_lang_selet.transform, true, "lang");
		intro.btn_sprite = new Sprite[] { new Sprite("lang_off"), new Sprite("lang_on") };
		intro.pop_other_games = obj("pop_other_games", ui, false, "popup");
		intro.pop_intro = obj("pop_intro", ui, false, "popup");
		intro.intro = objs("intro", 12, obj("intro_pages", intro.pop_intro.transform, true, null).transform, false, "page");
		intro.intro[0].SetActive(true);
		intro.sound_menu_intro = clips(3);
		intro.btn_start_withintro = obj("btn_start_withintro", ui, true, "button");
		intro.btn_next = obj("btn_next", intro.pop_intro.transform, false, "button");
		intro.btn_next.AddComponent<Button>();
		intro.btn_previous = obj("btn_previous", intro.pop_intro.transform, true, "button");
		intro.story_cover = obj("story_cover", ui, false, "cover").transform;
		intro.healthTips = obj("healthTips", ui, true, "tips");
		intro.sound_object = obj("bgm", ui, true, null);
		intro.sound_object.AddComponent<AudioSource>();
		intro.adsManager = obj("ads", ui, true, null).AddComponent<AdsManager>();
		GameObject panel = obj("cross_promo", ui, false, "new_version");
		// The panel starts hidden and LJCrossPromoPanel.SetLink activates it; its Awake still runs
		// at load here, so LJCrossPromoPanel.instance is set.
		panel.AddComponent<LJCrossPromoPanel>();
		intro.newVersion = text("newVersion", panel.transform);
		intro.currentVersion = text("currentVersion", panel.transform);
	}

	private static void game_scene()
	{
		Transform ui = obj("canvas", null, true, null).transform;
		// h is the scene's first script, so its Awake sets h.script before the other scripts'
		// Awake and Start run in creation order.
		h script = obj("h", ui, true, null).AddComponent<h>();

		all_stats stats = script._all_stats = obj("all_stats", ui, true, null).AddComponent<all_stats>();
		stats.item_arr = new all_stats.item[31];
		for (int i = 0; i < stats.item_arr.Length; i++)
		{
			// Item i costs 10 * (i + 1): item 0 costs 10, item 30 costs 310.
			stats.item_arr[i] = new all_stats.item { buy_price = 10 * (i + 1), effect = 20f };
		}
		stats.cookie_price_arr = new int[] { 500, 20000 };
		stats.source_arr = new all_stats.source[50];
		for (int i = 0; i < stats.source_arr.Length; i++)
		{
			// Source i sells for 10 + i: source 9 for 19, source 49 for 59; the 50 entries cover
			// every id in the stacks below.
			stats.source_arr[i] = new all_stats.source { sell_price = 10 + i };
		}
		// Cart 0 is owned from the start; cart 1 has a gold price of 5000, cart 2 an open price of
		// 30.
		stats.cart_arr = new all_stats.cart[] { new all_stats.cart { get = 1 }, new all_stats.cart { gold_price = 5000 }, new all_stats.cart { open_price = 30 } };
		stats.vaccine_arr = new all_stats.vaccine[] { new all_stats.vaccine { gold = 1000, drug = 100 }, new all_stats.vaccine { gold = 2000, drug = 200 }, new all_stats.vaccine { gold = 3000, drug = 300 } };
		stats.machine_upgrade_arr = new all_stats.machine_upgrade[9];
		for (int i = 0; i < 9; i++)
		{
			// Every machine level asks for 10 of source 30 and 5 of source 31.
			stats.machine_upgrade_arr[i] = new all_stats.machine_upgrade { item0 = 30, item1 = 31, item0_max = 10, item1_max = 5 };
		}
		// Two machines, as many as machine_level and text_machine below, which world walks
		// together.
		stats.machine_arr = new all_stats.machine[] { new all_stats.machine(), new all_stats.machine() };

		inven_stats inven = script._inven_stats = obj("inven_stats", ui, true, null).AddComponent<inven_stats>();
		inven.source_sprite = new Sprite[50];
		// Names come out as "source_09" with 9 characters or "source_17_u" with 11, so world's
		// unUseful selling keeps exactly ids 17 and 46 to 49.
		for (int i = 0; i < 50; i++)
		{
			// The useful sources, 17 and 46 on, have sprite names of 11 characters.
			inven.source_sprite[i] = new Sprite("source_" + i.ToString("D2") + (i == 17 || i >= 46 ? "_u" : ""));
		}
		inven.item_sprite = new Sprite[31];
		// 30 stacks and 30 pocket slots, matching world.drop_inven, which takes 30 to 59 as pocket
		// slots.
		inven.inven_arr = new inven_stats.inven[30];
		inven.pocket_arr = new inven_stats.pocket[30];
		for (int i = 0; i < 31; i++)
		{
			inven.item_sprite[i] = new Sprite("item_" + i);
		}
		for (int i = 0; i < 30; i++)
		{
			// Each stack starts inactive; check_inven in world's Start activates the occupied ones
			// and fills the count text, a child of the stack.
			GameObject stack = obj("inven_" + i, ui, false, "empty");
			inven.inven_arr[i] = new inven_stats.inven { inven_object = stack, text_num = text("inven_num_" + i, stack.transform) };
			inven.pocket_arr[i] = new inven_stats.pocket { pocket_object = obj("pocket_" + i, ui, false, "empty") };
		}
		// The stacks (source id, count) and the pocket items that the game starts with.
		int[,] stacks = { { 9, 5 }, { 17, 6 }, { 30, 12 }, { 31, 4 }, { 47, 2 }, { 48, 1 }, { 49, 1 }, { 46, 1 } };
		// Fills stacks 0 to 7. At start the weight is 5+6+12+4+2+1+1+1 = 32 plus 5 pocket items =
		// 37, and the sale total is 95+162+480+164+114+58+59+56 = 1188, shown as "1,188"; selling
		// only the stacks that aren't useful (sources 9, 30, 31) gives 739.
		for (int i = 0; i < stacks.GetLength(0); i++)
		{
			inven.inven_arr[i].stats = 1;
			inven.inven_arr[i].item = stacks[i, 0];
			inven.inven_arr[i].item_num = stacks[i, 1];
		}
		// Duplicates are allowed: item 5 sits in two slots, and each slot adds 1 to the weight.
		int[] pocket = { 11, 0, 5, 9, 5 };
		for (int i = 0; i < pocket.Length; i++)
		{
			inven.pocket_arr[i].stats = 1;
			inven.pocket_arr[i].item = pocket[i];
		}

		player_stats skills = script._player_stats = obj("player_stats", ui, true, null).AddComponent<player_stats>();
		skills.gameObject.AddComponent<AudioSource>();
		skills.player_arr = new player_stats.skill[3];
		for (int i = 0; i < 3; i++)
		{
			// Every skill starts at level 0 with a cap of 2; at 3 points a raise, the 6 points
			// below pay for two raises.
			skills.player_arr[i] = new player_stats.skill { max_skilllevel = 2, text_level = text("skill_level_" + i, ui) };
			skills.player_arr[i].text_level.text = "0";
		}
		skills.player_level = 1;
		skills.hplevelplus = 10f;
		skills.skill_point = 6;
		skills.effect_sound = clips(3);

		script._quest = obj("quest", ui, true, null).AddComponent<quest>();
		script._quest.quest_now = new int[30];

		tuto tutorial = script._tuto = obj("tuto", ui, true, null).AddComponent<tuto>();
		tutorial.tutorial_arr = new tuto.tutorial[10];
		for (int i = 0; i < 10; i++)
		{
			tutorial.tutorial_arr[i] = new tuto.tutorial { sign_object = obj("tuto_sign_" + i, ui, false, "sign"), otherUseObject = obj("tuto_other_" + i, ui, false, "sign") };
		}

		script._player = obj("player", ui, true, "player").AddComponent<player>();
		// Spot i sits at x = i, so player.move_spot(n) moves the player to x = n for n from 0 to
		// 77; the spots have no parent.
		script._player.spot = new Transform[78];
		for (int i = 0; i < 78; i++)
		{
			script._player.spot[i] = obj("spot_" + i, null, true, null).transform;
			script._player.spot[i].position = new Vector3(i, 0f, 0f);
		}

		world world = script._world = obj("world", ui, true, null).AddComponent<world>();
		world.gameObject.AddComponent<AudioSource>();
		world.gold = 10000L;
		world.dia = 20;
		world.drug = 500;
		world.generator = 1000f;
		world.player_HP = 100f;
		world.zombie_food = 50f;
		world.zombie_water = 50f;
		// zombie_stats[0] starts at 0, not 7, so check_inven_button shows feed and hides revive.
		world.zombie_stats = new int[1];
		world.machine_level = new float[2];
		world.isVersionRelease = true;
		// A fever lasts 5 seconds of game time, about 150 frames of Engine.wait.
		world.fever_time = 5f;
		world.npc_buy_food_boy = obj("npc_buy_food_boy", ui, true, "npc");
		world.npc_coin_to_gems = obj("npc_coin_to_gems", ui, true, "npc");
		world.text_gold = text("gold", ui);
		world.text_dia = text("dia", ui);
		world.text_drug = text("drug", ui);
		world.text_HP = text("HP", ui);
		world.text_food = text("zombie_food", ui);
		world.text_water = text("zombie_water", ui);
		world.text_generator = text("generator", ui);
		world.text_weight = text("weight", ui);
		world.text_invenprice = text("invenprice", ui);
		world.text_systemtext = text("systemtext", ui);
		world.text_zombie = text("zombie_stats", ui);
		world.text_machine = new Text[] { text("machine_level_0", ui), text("machine_level_1", ui) };
		world.obj_success = obj("effect_success", ui, false, "effect");
		world.obj_yum = obj("effect_yum", ui, false, "effect");
		world.obj_refresh = obj("effect_refresh", ui, false, "effect");
		world.obj_effect = objs("effect", 9, ui, false, "effect");
		world.ui_arr = objs("ui", 3, ui, false, "panel");
		world.cart_object = objs("cart", 3, ui, false, "cart");
		world.minimee = objs("minimee", 23, ui, false, "marker");
		world.inven_button = objs("inven_button", 2, ui, false, "buttons");
		world.btn_revive = obj("btn_revive", ui, false, "button");
		world.btn_feed = obj("btn_feed", ui, false, "button");
		world.vaccine_effect = obj("vaccine_effect", ui, true, "effect").GetComponent<Image>();
		world.vaccine_color = new Sprite[] { new Sprite("vaccine_red"), new Sprite("vaccine_green"), new Sprite("vaccine_blue") };
		world.sound = clips(32);

		store_stats store = obj("store", ui, true, null).AddComponent<store_stats>();
		store.target_inven = objs("target_inven", 60, ui, false, "target");
		store.target_status = objs("target_status", 3, ui, false, "target");
		store.target_sot = objs("target_sot", 3, ui, false, "target");
		store.target_map = objs("target_map", 11, ui, false, "target");
		store.target_cookie = objs("target_cookie", 2, ui, false, "target");
		store.target_vaccine = objs("target_vaccine", 3, ui, false, "target");
		store.text_price_status = text("price_status", ui);
		store.text_price_sot = text("price_sot", ui);
		store.text_button_sot = text("button_sot", ui);
		store.text_price_store = text("price_store", ui);
		store.text_price_store2 = text("price_store2", ui);
		store.text_price_stall = text("price_stall", ui);
		store.text_price_magicstore = text("price_magicstore", ui);
		// One dialog object is assigned to both the store and world.frame_drop.
		store.frame_drop = world.frame_drop = obj("frame_drop", ui, false, "dialog");
		// Each entry pairs an inactive target with the item id given, in order: store_0 holds item
		// 0, store_1 item 5, store_2 item 11.
		store.list_store_arr = list("store", ui, 0, 5, 11);
		store.list_store2_arr = list("store2", ui, 1, 6, 12);
		store.list_stall_arr = list("stall", ui, 13, 14, 15);
		store.list_magicstore_arr = list("magicstore", ui, 0, 1, 2);
		// Private serialized fields are set by reflection; a name the type lacks makes GetField
		// return null and the call throw.
		serialized(store, "m_spPayMent", new Sprite[] { new Sprite("pay_gold"), new Sprite("pay_gem") });
		serialized(store, "m_imgPayMent", obj("payment", ui, true, "pay_gold").GetComponent<Image>());
		serialized(store, "closeBtn", obj("btn_vaccine_again", ui, false, "button"));

		script._AD = obj("ads", ui, true, null).AddComponent<AdsManager>();
		// Links the ad manager to the store, so a completed ad with reward_num 6 calls
		// store.MakeVaccineAgain.
		script._AD.store = store;
	}

	// An object under parent; with a sprite it gets an Image that shows it.
	private static GameObject obj(string name, Transform parent, bool active, string sprite)
	{
		// The GameObject constructor adds the object to Engine.objects, so everything built here
		// is reachable by name through Engine.send, which takes the first match.
		GameObject o = new GameObject(name);
		if (parent != null)
		{
			o.transform.SetParent(parent);
		}
		o.SetActive(active);
		if (sprite != null)
		{
			o.AddComponent<Image>().sprite = new Sprite(sprite);
		}
		return o;
	}

	private static GameObject[] objs(string name, int n, Transform parent, bool active, string sprite)
	{
		GameObject[] o = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			o[i] = obj(name + "_" + i, parent, active, sprite);
		}
		return o;
	}

	private static Text text(string name, Transform parent)
	{
		// The Text starts with null text, which the screen prints as an empty quote pair until a
		// script sets it.
		return obj(name, parent, true, null).AddComponent<Text>();
	}

	private static AudioClip[] clips(int n)
	{
		AudioClip[] clip = new AudioClip[n];
		for (int i = 0; i < n; i++)
		{
			clip[i] = new AudioClip();
		}
		return clip;
	}

	private static store_stats.list_store[] list(string name, Transform parent, params int[] items)
	{
		store_stats.list_store[] list = new store_stats.list_store[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			list[i] = new store_stats.list_store { target = obj(name + "_" + i, parent, false, "target"), item_num = items[i] };
		}
		return list;
	}

	// Sets a [SerializeField] private field, as Unity's scene loading does.
	private static void serialized(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
