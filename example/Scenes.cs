using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The game's scenes as the editor would have saved them, built in code: one object per script,
    /// named after the class, its editor fields filled with child objects named after the fields.
    /// </summary>
    public static class Scenes
    {
        public const int Kept = 0, Menu = 1, FirstLevel = 2, QuickRace = 17, FreeRide = 18;

        /// <summary>Array lengths by field name, as the scripts index them; other arrays get DefaultLength.</summary>
        public static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
        {
            { "AllbikesSet", 10 }, { "Bikes", 10 },
            { "locks_lvls", 15 }, { "txt_howmanyRacers", 15 }, { "txt_Laps", 15 }, { "txt_playtxt", 15 },
            { "alllvlImgs", 15 }, { "alllvlStrips", 15 }, { "starsinactiv", 15 }, { "levelStars", 15 },
            { "imgs", 3 }, { "signalLIghts", 3 }, { "NumObj", 4 }, { "DaysClaimButtons", 7 }, { "anims", 7 },
            { "Packs", 8 }, { "powerimgs", 4 }, { "txt_range", 4 }, { "power_obj", 4 },
            { "TotalAiplayers", 5 }, { "AngleDestination", 4 }, { "waypoints", 5 }, { "clips", 4 },
        };
        public const int DefaultLength = 2;

        /// <summary>Whether races take the phone's buttons and tilt (the phone build) rather than keys.</summary>
        public static bool Mobile;

        /// <summary>Registers the scenes, loads the kept objects (scene 0), then the menu (scene 1).</summary>
        public static void Start(string prefsFile, bool mobile = false)
        {
            Mobile = mobile;
            if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
            Register();
            Engine.LoadScene(Kept);
            Engine.LoadScene(Menu);
        }

        public static void Register()
        {
            Engine.RegisterScene(Kept, "Kept", BuildKept);
            Engine.RegisterScene(Menu, "MenuScene", BuildMenu);
            for (int i = FirstLevel; i <= FreeRide; i++)
            {
                int index = i;
                string name = index == QuickRace ? "QuickRace" : index == FreeRide ? "FreeRide" : "Level" + (index - 1);
                Engine.RegisterScene(index, name, () => BuildRace(index));
            }
        }

        /// <summary>Scene 0: the objects that keep themselves across scenes.</summary>
        public static void BuildKept()
        {
            Child("AdsManager", null).AddComponent<AdsManager>();
            GameObject sound = Child("SoundManager", null);
            sound.AddComponent<AudioSource>();
            Fill(sound.AddComponent<SoundManager>(), sound.transform);
        }

        /// <summary>Scene 1: the menu. MenuManager keeps its own object, so its pages stand under "Canvas".</summary>
        public static void BuildMenu()
        {
            GameObject canvas = Child("Canvas", null);
            GameObject panelSet = Child("panelSet", canvas.transform);
            Func<string, float, GameObject> page = (name, scale) => Scaled(Child(name, panelSet.transform), scale);
            GameObject home = page("homePage", 1), modes = page("ModeSelection", 0), levels = page("levelspage", 0);
            GameObject map = page("mapPage", 0), garage = page("bikeSelectionPage", 0);
            // closePop brings the plus button back for the popup named "Packs_coins".
            GameObject packs = page("Packs_coins", 0), store = page("store", 0), freecash = page("freecash", 0), settings = page("settingsPop", 0);
            foreach (GameObject popup in new[] { packs, store, freecash, settings })
                Fill(popup.AddComponent<Tween_Packs>(), popup.transform);
            GameObject loading = Scaled(Child("loadingPage", canvas.transform), 0);
            Fill(loading.AddComponent<LoadingBar>(), loading.transform);

            GameObject root = Child("MenuManager", null);
            MenuManager menu = root.AddComponent<MenuManager>();
            RewardManager reward = root.AddComponent<RewardManager>();
            menu.homePage = home; menu.ModeSelection = modes; menu.levelspage = levels; menu.mapPage = map;
            menu.bikeSelectionPage = garage; menu.loadingPage = loading; menu.panelSet = panelSet;
            menu.packs = packs; menu.store = store; menu.freecash = freecash; menu.settingsPop = settings;
            menu.mapsParent = Child("mapsParent", map.transform);
            for (int i = 0; i < 15; i++) Child("map" + i, menu.mapsParent.transform);
            // The level buttons: SelectLvl reads the level from the button's name.
            for (int i = 0; i < 15; i++) Child(i.ToString(), levels.transform);
            Dictionary<string, Transform> at = Places(home, "txt_signin", "noadsBtn",
                levels, "locks_lvls", "sets", "btns_unlockAllLvls", "levelStars",
                map, "BikeSeltStarBtn", "txt_levelReward",
                garage, "AllbikesSet", "txt_bikenumber", "btnBuy", "btnshare", "txt_bikecost", "btn_raceStart",
                "txt_range", "txt_costs", "btns_unlockAllBikes", "power_obj", "powerimgs",
                store, "unlockAllLAndB_Btn", settings, "soundtxt");
            Fill(menu, panelSet.transform, null, at);
            Fill(reward, panelSet.transform, null, at);
            reward.levelRewards = Enumerable.Range(0, 15).Select(i => 500 * (i + 1)).ToArray();
            // The cards' own labels, as typed in the editor: racers (5 riders and the player) and laps.
            for (int i = 0; i < 15; i++)
            {
                menu.sets.txt_howmanyRacers[i].text = "6 Racers";
                menu.sets.txt_Laps[i].text = Laps(i) + " Laps";
                menu.sets.txt_playtxt[i].text = "L" + (i + 1);
            }
            menu.txt_signin.text = "Sign In";
            foreach (GameObject button in menu.btns_unlockAllBikes.Concat(menu.btns_unlockAllLvls).Append(menu.unlockAllLAndB_Btn))
                button.AddComponent<Button>();

            // The screens: the parts Menu_In grows start hidden; the free-cash button shows after 3 s.
            Tween_Menu intro = Script<Tween_Menu>(home);
            foreach (GameObject part in new[] { intro.Ttl_1, intro.Ttl_2, intro.Ttl_3, intro.Ttl_4, intro.Panel_Coins, intro.Btn_Ach,
                intro.Btn_SignIn, intro.Btn_LB, intro.Btn_Play, intro.Btn_Store, intro.Btn_Set, intro.Btn_Mg })
                Scaled(part, 0);
            foreach (GameObject title in new[] { intro.Ttl_1, intro.Ttl_2, intro.Ttl_3, intro.Ttl_4 })
                title.AddComponent<Image>().fillAmount = 0;
            intro.Btn_FreeCash_social.SetActive(false);
            Script<Tween_Mode>(modes);
            Script<Tween_Levels>(levels);
            Script<Tween_mappage>(map);
            Script<Tween_Garage>(garage);
            // Screens no menu button routes to: hidden, their tweens still run when called.
            Scaled(Script<Tween_Packs1>(panelSet).gameObject, 0);
            Scaled(Script<Tween_Store>(panelSet).gameObject, 0);
            Scaled(Script<Tween_Opt>(panelSet).gameObject, 0);
            Scaled(Script<Tween_Themes>(panelSet).gameObject, 0);
            Scaled(Script<Tween_Upgrade>(panelSet).gameObject, 0);
            Scaled(Script<Tween_DB>(panelSet).gameObject, 0);

            GameObject bonus = Child("DailyBonus", panelSet.transform);
            DailyBonus daily = bonus.AddComponent<DailyBonus>();
            daily.MenuTotalText = menu.txt_totalcoins;
            Fill(daily, bonus.transform);
            foreach (GameObject day in daily.DaysClaimButtons) day.AddComponent<Button>().interactable = false;
            GameObject discount = Child("DiscountPopUpHandler", panelSet.transform);
            DiscountPopUpHandler offer = discount.AddComponent<DiscountPopUpHandler>();
            Fill(offer, discount.transform, new Dictionary<string, int> { { "anims", 3 } });
            offer.OldPrice.text = "$9.99";
            offer.NewPrice.text = "$4.99";
            DailyBonusChk check = Child("DailyBonusChk", canvas.transform).AddComponent<DailyBonusChk>();
            check.DailyBonusObj = bonus;
            check.DiscountPopUp = discount;
            // The daily bonus waits for DailyBonusChk; the discount offer stands open until closed.
            bonus.SetActive(false);

            Script<DontDestoryV>(null);
            Script<SettingsSound>(null);
            Script<MyGameConstents>(null);
        }

        /// <summary>Scenes 2 to 18: a career level, the quick race (17) or free ride (18).</summary>
        public static void BuildRace(int buildIndex)
        {
            Child("gameScenario", null).AddComponent<controlHub>().ismobilecontrolsEnable = Mobile;
            GameObject canvas = Child("Canvas", null);
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);

            GameObject player = Child("Player", null);
            player.tag = "myplayer";
            player.AddComponent<BoxCollider>();
            player.AddComponent<Animator>();
            player.AddComponent<PlayerAnimControler>();
            GameObject cam = Child("Main Camera", null);
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 5, -10);
            cam.AddComponent<Camera>();
            cam.AddComponent<CameraFollow>().target = player.transform;

            GameObject managerObject = Child("MyGamemanager", null);
            MyGamemanager manager = managerObject.AddComponent<MyGamemanager>();
            manager.isQuickrace = buildIndex == QuickRace;
            manager.isfreeRide = buildIndex == FreeRide;
            manager.allLvls = Enumerable.Range(0, 15).Select(i => new lvls { toTalLapsCount = Laps(i) }).ToList();
            manager.PausePopUp = Child("PausePopUp", canvas.transform);
            manager.LevelFinishPage_G = Child("LevelFinishPage_G", canvas.transform);
            manager.packsPop = Scaled(Child("packsPop", canvas.transform), 0);
            Fill(manager.packsPop.AddComponent<Tween_Packs>(), manager.packsPop.transform, new Dictionary<string, int> { { "Packs", 6 } });
            // Active from the start: LoadingBar._inst is set in its Start.
            manager.LoadingPage_G = Child("LoadingPage_G", canvas.transform);
            Fill(manager.LoadingPage_G.AddComponent<LoadingBar>(), manager.LoadingPage_G.transform);
            Fill(manager, canvas.transform, null, Places(managerObject, "Bikes", "TotalAiplayers",
                manager.LevelFinishPage_G, "TwoXreward", "doubleReward", manager.PausePopUp, "sound_txt", manager.packsPop, "txt_costs"));
            manager.TwoXreward.AddComponent<Button>();
            manager.TwoXreward.AddComponent<Animation>();
            foreach (GameObject rider in manager.TotalAiplayers) rider.AddComponent<AiAnimationControler>();
            Script<Tween_Pause>(manager.PausePopUp);
            manager.PausePopUp.SetActive(false);
            manager.LevelFinishPage_G.SetActive(false);
            // The finish screen's background and double-reward button show when it plays; the countdown's numbers grow in.
            Tween_LC complete = Script<Tween_LC>(canvas);
            complete.AlphaBG.SetActive(false);
            complete.Btn_Doublereward.SetActive(false);
            Script<Tween_Finish>(canvas);
            foreach (GameObject number in Script<Tween_Counting>(canvas).NumObj) Scaled(number, 0);

            GameObject controls = Child("keyboardControls", null);
            keyboardControls keyboard = controls.AddComponent<keyboardControls>();
            keyboard.SignalLightParent = Child("SignalLightParent", canvas.transform);
            Fill(keyboard, canvas.transform, null, Places(keyboard.SignalLightParent, "signalLIghts"));
            Script<BikeControls_v>(null);
            Script<RankManager>(null);

            AngleFinding angles = Script<AngleFinding>(null);
            for (int i = 1; i < angles.AngleDestination.Length; i++) angles.AngleDestination[i].SetActive(false);
            RCC_AIWaypointsContainer container = Script<RCC_AIWaypointsContainer>(null);
            for (int i = 0; i < container.waypoints.Count; i++)
            {
                GameObject waypoint = container.waypoints[i].gameObject;
                waypoint.transform.localPosition = new Vector3(0, 0, 50 * i);
                waypoint.AddComponent<playerPositonCheker>();
                waypoint.AddComponent<BoxCollider>().enabled = i == 0;
            }
            for (int i = 0; i < 4; i++)
            {
                GameObject checkpoint = Child("Checkpoint" + i, null);
                checkpoint.AddComponent<WrongWayPointIndexIncrease>();
                checkpoint.AddComponent<BoxCollider>();
            }
            GameObject track = Child("TrackPoint", null);
            track.AddComponent<AudioSource>();
            track.AddComponent<TrackPoint>();
            Script<ObjectMove>(null);

            GameObject upObject = Child("Text_Up", null);
            Text_Up up = upObject.AddComponent<Text_Up>();
            up.GameCanvas = canvas;
            up.MainText = Child("MainText", upObject.transform);
            up.MainText.AddComponent<Text>();
            up.MainText.SetActive(false);
            Fill(up, upObject.transform);
            Script<Text_Up2>(null).gameObject.AddComponent<GUIText>();
        }

        /// <summary>Laps of each career level: 2 for levels 1 to 5, 3 for 6 to 10, 4 for 11 to 15.</summary>
        public static int Laps(int level) { return 2 + level / 5; }

        // ---- building blocks ----

        public static GameObject Child(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent;
            return go;
        }

        static GameObject Scaled(GameObject go, float scale)
        {
            go.transform.localScale = new Vector3(scale, scale, scale);
            return go;
        }

        /// <summary>An object named after the script, under parent, with the script added and filled.</summary>
        static T Script<T>(GameObject parent) where T : Component
        {
            GameObject go = Child(typeof(T).Name, parent == null ? null : parent.transform);
            T script = go.AddComponent<T>();
            Fill(script, go.transform);
            return script;
        }

        /// <summary>Field names to the object their children go under: an object, then its field names, and so on.</summary>
        static Dictionary<string, Transform> Places(params object[] items)
        {
            Dictionary<string, Transform> at = new Dictionary<string, Transform>();
            Transform current = null;
            foreach (object item in items)
            {
                if (item is GameObject go) current = go.transform;
                else at[(string)item] = current;
            }
            return at;
        }

        /// <summary>
        /// Fills the editor fields of a script (or of a [Serializable] class inside one) that nothing set
        /// yet: every public instance field not [HideInInspector] of an engine object type, a
        /// [Serializable] class of the game, or an array or List of those. GameObjects and components
        /// are new children of parent (or of at[field]) named after the field, array elements after the
        /// field and the index ("AllbikesSet0"); other engine objects (Sprite, AudioClip, Texture2D) are
        /// new instances of that name. Numbers, bools and strings keep their values.
        /// </summary>
        public static void Fill(object target, Transform parent, Dictionary<string, int> lengths = null, Dictionary<string, Transform> at = null)
        {
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = f.FieldType;
                Type element = ElementType(type);
                if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector), true) || !Fillable(element ?? type)) continue;
                object current = f.GetValue(target);
                if (current is ICollection collection ? collection.Count > 0 : current != null) continue;
                Transform where;
                if (at == null || !at.TryGetValue(f.Name, out where)) where = parent;
                if (element == null)
                {
                    f.SetValue(target, Make(type, f.Name, where, lengths));
                    continue;
                }
                int n;
                if ((lengths == null || !lengths.TryGetValue(f.Name, out n)) && !Lengths.TryGetValue(f.Name, out n)) n = DefaultLength;
                IList list = type.IsArray ? Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < n; i++)
                {
                    object item = Make(element, f.Name + i, where, lengths);
                    if (type.IsArray) list[i] = item; else list.Add(item);
                }
                f.SetValue(target, list);
            }
        }

        static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
            return null;
        }

        static bool Fillable(Type type)
        {
            return typeof(UnityEngine.Object).IsAssignableFrom(type) || Plain(type);
        }

        /// <summary>A [Serializable] class of the game's own.</summary>
        static bool Plain(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.Assembly == typeof(MenuManager).Assembly
                && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(type);
        }

        static object Make(Type type, string name, Transform parent, Dictionary<string, int> lengths)
        {
            if (type == typeof(GameObject)) return Child(name, parent);
            if (type == typeof(Transform)) return Child(name, parent).transform;
            if (typeof(Component).IsAssignableFrom(type)) return Child(name, parent).AddComponent(type);
            if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            object plain = Activator.CreateInstance(type);
            // Its objects go under a child named after the field; a class of numbers only needs none.
            bool holdsObjects = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Any(f => Fillable(ElementType(f.FieldType) ?? f.FieldType));
            if (holdsObjects) Fill(plain, Child(name, parent).transform, lengths);
            return plain;
        }
    }
}
