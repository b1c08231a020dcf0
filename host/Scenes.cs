// What the Unity scenes would hold: one builder per scene the game loads by name. Each builder only
// creates the game's real components and sets what a blank object cannot stand for (prefabs,
// arrays and their lengths); the stand-in engine fills the remaining object references.
// Each part of the game builds its own objects in its own file (Scenes.<Part>.cs).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public const string PRELOADER = "preloader";
	public const string MAIN_MENU = "main_menu_NGUI";
	public const string MATCH = "game_spesial_attack";

	// The screens the main menu scene holds, by MenuType, for UIManager's screen switch.
	public static readonly Dictionary<MenuType, UIMenu> Screens = new Dictionary<MenuType, UIMenu>();

	public static void Register()
	{
		EngineLoop.RegisterScene(PRELOADER, () => BuildPreloader());
		EngineLoop.RegisterScene(MAIN_MENU, () =>
		{
			Screens.Clear();
			BuildServices();
			BuildChampionship();
			BuildCrib();
			BuildMenuScreens();
		});
		EngineLoop.RegisterScene(MATCH, () =>
		{
			BuildServices();
			BuildMatch();
		});
	}

	static partial void BuildPreloader();      // Scenes.Preloader.cs: AppPreloader, LoadingScreen, PersistenceManager, PurchaseManager, SoundManager
	static partial void BuildServices();       // Scenes.Services.cs: the service managers a scene needs (server client, achievements, notifications)
	static partial void BuildChampionship();   // Scenes.Championship.cs: the championship screen (KEJUARAAN, WORLD_SERIES) into Screens
	static partial void BuildCrib();           // Scenes.Crib.cs: the crib screen (ROOM) and FurnitureRepository, into Screens
	static partial void BuildMenuScreens();    // Scenes.Menus.cs: UIManager, UIRepository and its dialogs, MainUI, ShopUI, CustomizationUI, MultiplayerUI; runs last
	static partial void BuildMatch();          // Scenes.Match.cs: the match scene

	// A new active object, optionally under a parent.
	public static GameObject Obj(string name, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	// A new object carrying T (the engine fills T's unset object references, as a scene would).
	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	// A prefab: a tree out of the scene, alive only in its clones.
	public static GameObject Prefab<T>(string name, Action<T> setup = null) where T : Component
	{
		GameObject root = EngineLoop.Prefab(new GameObject(name));
		T c = root.AddComponent<T>();
		setup?.Invoke(c);
		return root;
	}
}
