/*
 * Register fills Engine.scenes with one builder per scene name. Engine.Load runs the matching
 * builder while its building flag is set, so no Awake runs until the whole scene exists and every
 * field below has been assigned. Each builder makes objects through the helpers at the end, which
 * stack components on one another: a Button is a Panel with a Button added, and a Contact carries
 * a tag and a Collider. Objects that several scripts use are made once and given to each of them
 * by reference.
 */
using System;
using System.Linq;
using n_level_handeling;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the four scenes the scripts load, with the objects they use, named and tagged as they
/// look them up and with their fields joined. Panels are objects with an Image; art is left out.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The splash script is made first and its loading field set afterwards; this is safe
        // because its Awake waits until the builder returns.
        Engine.scenes["splash"] = () => Script<splash>("splash").loading = Panel("loading");
        Engine.scenes["main_menu"] = MainMenu;
        Engine.scenes["game_play"] = GamePlay;
        Engine.scenes["level_end"] = LevelEnd;
    }

    static void MainMenu()
    {
        main_UI ui = Script<main_UI>("main_UI");
        ui.click = Sound("click");
        ui.loading_panel = Panel("loading_panel");
        ui.main_menu_panel = Panel("main_menu_panel");
        // Panels made with false start hidden, so GameObject.Find and tag lookups skip them until
        // a script shows them.
        ui.exit_panel = Panel("exit_panel", false);
        ui.quit_exit = Panel("quit_exit", false);
        ui.quit_rateUs = Panel("quit_rateUs", false);
        ui.sound_on = Button("sound_on");
        ui.soundOff = Button("soundOff", false);
        ui.car_selection_pannel = Panel("car_selection_pannel");
        ui.vehicle_sel_cash = Label("vehicle_sel_cash");
        ui.setting_panel = Panel("setting_panel", false);
        Sound("bg_music");

        // The level selection object is named "GameObject". Many counts from 1, so it gets
        // level_btn1 to level_btn10 and lock1 to lock10.
        ui.level_selection = Panel("GameObject", false);
        level_selection levels = ui.level_selection.AddComponent<level_selection>();
        levels.level_btn = Many(10, i => Button("level_btn" + i));
        levels.btns = Many(10, i => Button("lock" + i));
        levels.loading = Panel("level_loading", false);

        GameObject shop = Obj("GunSelection");
        // The shop's Canvas starts disabled, so the example prints it as "canvas off" until a
        // script enables it.
        shop.AddComponent<Canvas>().enabled = false;
        gun_selection guns = shop.AddComponent<gun_selection>();
        guns.guns = Many(6, i => Panel("shop_taxi" + i));
        // The vehicle_sel_cash label is shared with main_UI. The same array is handed to AdManager
        // below, so every cash update writes to the same two Text components.
        guns.total_cash = new[] { Label("shop_cash"), ui.vehicle_sel_cash };
        guns.next_btn = Button("next_btn");
        guns.back_btn = Button("back_btn");
        guns.select = Button("select");
        guns.level_section = ui.level_selection;
        guns.car_selection_pannel = ui.car_selection_pannel;
        guns.click = ui.click;
        guns.cashBar = Panel("cashBar");
        guns.cashBarText = Label("cashBarText");
        guns.buyBtn = Button("buyBtn");
        guns.not_enough_cash = Panel("not_enough_cash");

        Script<AdManager>("AdManager").cash_text = guns.total_cash;
    }

    static void GamePlay()
    {
        level_handeling level = Script<level_handeling>("level_handeling");
        GameObject cash = Label("t_cash");
        // Both level drop points start inactive. Until one is shown, a lookup of the drop_point
        // tag skips them and finds the active drop_point made further down.
        GameObject l3_drop_point = Contact("l3_drop_point", "drop_point", false);
        GameObject l7_drop_point = Contact("l7_drop_point", "drop_point", false);
        GameObject passenger = Obj("passenger", position: new Vector3(0, 0, 5));
        passenger.AddComponent<Animator>();
        char_walk walk = passenger.AddComponent<char_walk>();
        // With the walker disabled, Engine.Begin skips it, so it gets no Start or Update until a
        // script enables it. Its one path point, at (3, 0, 5), is hidden.
        walk.enabled = false;
        walk.char_ = passenger;
        walk.path = new[] { Obj("passenger_point", false, new Vector3(3, 0, 5)).transform };
        // Six taxis, taxi1 to taxi6, all tagged Player and all active, so a Player tag lookup
        // returns taxi1. They share one cash label, both drop points and the passenger.
        level.vehicle = Many(6, i =>
        {
            GameObject taxi = Contact("taxi" + i, "Player");
            taxi.AddComponent<Rigidbody>();
            Player player = taxi.AddComponent<Player>();
            player.cash_text = cash;
            player.l3_drop_point = l3_drop_point;
            player.l7_drop_point = l7_drop_point;
            player.char_walk = passenger;
            return taxi;
        });
        level.snow = Many(6, i => Obj("snow" + i, false));
        level.rain = Many(6, i => Obj("rain" + i, false));
        // Start points sit 100 apart along x from i = 1: start1 at (0, 0, 0), start2 at (100, 0,
        // 0), up to start10 at (900, 0, 0).
        level.jungle_vehicle_position = Many(10, i => Obj("start" + i, false, new Vector3(100 * (i - 1), 0, 0)));
        level.levels = Many(10, i => Obj("level" + i));
        level.chk_point = Obj("chk_point");
        // Textures carry only a name, and the materials are empty, so a script that swaps textures
        // leaves a record by name.
        level.snow_road_textrue = new Texture { name = "snow_road" };
        level.road_texture = new Texture { name = "road" };
        level.snow_grass_texture = new Texture { name = "snow_grass" };
        level.grass_texture = new Texture { name = "grass" };
        level.off_road_texture = new Texture { name = "off_road" };
        level.mountain_texture = new Texture { name = "mountain" };
        level.snow_mountain = new Texture { name = "snow_mountain" };
        level.rend = new Material();
        level.mat_grass = new Material();
        level.mat_off_road = new Material();
        level.mat_moun = new Material();
        level.ok_btn = Button("ok_btn", false);

        playUI hud = Script<playUI>("playUI");
        hud.pause_panel = Panel("pause_panel");
        hud.instructional_panel = Panel("instructional_panel");
        hud.loading = Panel("play_loading");
        hud.click = Sound("click");
        Label("t_check_point");
        Label("t_time");
        Label("instruction_text");
        Panel("img_fill");
        Panel("t_food");
        Obj("RCCCanvas").AddComponent<Canvas>();
        Sound("taxi_sound");

        // cp1 to cp30, each tagged check_point.
        Many(30, i => Contact("cp" + i, "check_point"));
        Contact("pick_point", "pick_point", true, new Vector3(30, 0, 0));
        Contact("drop_point", "drop_point", true, new Vector3(0, 0, -30));
        Contact("hit_obj", "hit_obj");
        Contact("cash_box", "cash_box").AddComponent<cash_add>().cash = 100;

        // In this engine the NavMeshAgent is a MonoBehaviour, so it gets Update and moves the
        // traffic object toward whatever destination is set.
        pathFollower traffic = Script<pathFollower>("traffic", new Vector3(40, 0, 0));
        traffic.gameObject.AddComponent<NavMeshAgent>();
        traffic.path = new[] { Obj("traffic_point1", false, new Vector3(40, 0, 10)).transform, Obj("traffic_point2", false, new Vector3(40, 0, 0)).transform };
        pathFollower2 pedestrian = Script<pathFollower2>("pedestrian", new Vector3(60, 0, 0));
        pedestrian.gameObject.AddComponent<Animator>();
        pedestrian.path = new[] { Obj("pedestrian_point1", false, new Vector3(60, 0, 2)).transform, Obj("pedestrian_point2", false, new Vector3(60, 0, 0)).transform };
        pathFollower2 pedestrian2 = Script<pathFollower2>("pedestrian2", new Vector3(62, 0, 0));
        pedestrian2.gameObject.AddComponent<Animator>();
        // pedestrian2 walks the very array of points that pedestrian uses.
        pedestrian2.path = pedestrian.path;
        Script<waving_char>("waving_char", new Vector3(0, 0, 15)).gameObject.AddComponent<Animator>();
        Script<wheel_rotation>("wheel");
        Script<arrow_script>("arrow");
        // "Untagged" is already a GameObject's default tag, so the soldier is found only by name
        // or by contact.
        Contact("soldier", "Untagged").AddComponent<soldier_enter>();
        Contact("flesh", "Flesh");
    }

    static void LevelEnd()
    {
        level_end end = Script<level_end>("level_end");
        end.level_complete = Panel("level_complete", false);
        end.level_fail = Panel("level_fail", false);
        end.score_text = Label("score_text");
        end.total_cash = Label("total_cash");
        end.rate_us = Panel("rate_us", false);
        // The name "loading" is also used in splash. Only one scene exists at a time, so Find
        // never sees both.
        end.loading = Panel("loading", false);
        end.click = Sound("click");
    }

    /// <summary>
    /// The position is set before SetActive. While a scene is being built, SetActive(true) skips
    /// Awake, and SetActive(false) stops coroutines that do not exist yet.
    /// </summary>
    static GameObject Obj(string name, bool active = true, Vector3 position = default)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// A script's object is always active, so Load's closing pass awakes it.
    /// </summary>
    static T Script<T>(string name, Vector3 position = default) where T : Component, new()
    {
        return Obj(name, true, position).AddComponent<T>();
    }

    static GameObject Panel(string name, bool active = true)
    {
        GameObject panel = Obj(name, active);
        panel.AddComponent<Image>();
        return panel;
    }

    /// <summary>
    /// A button keeps its Panel's Image, so the example prints both its fill and whether it is
    /// clickable.
    /// </summary>
    static GameObject Button(string name, bool active = true)
    {
        GameObject button = Panel(name, active);
        button.AddComponent<Button>();
        return button;
    }

    static GameObject Label(string name)
    {
        GameObject label = Obj(name);
        label.AddComponent<Text>();
        return label;
    }

    static AudioSource Sound(string name)
    {
        return Obj(name).AddComponent<AudioSource>();
    }

    /// <summary>
    /// An object that contacts can name: it carries a Collider.
    /// </summary>
    static GameObject Contact(string name, string tag, bool active = true, Vector3 position = default)
    {
        // The tag goes on before the Collider. Either order works, because the Collider reads the
        // tag through its object.
        GameObject contact = Obj(name, active, position);
        contact.tag = tag;
        contact.AddComponent<Collider>();
        return contact;
    }

    static GameObject[] Many(int count, Func<int, GameObject> make)
    {
        // Indices run from 1 to count. For example, Many(6, ...) calls make with 1 through 6 and
        // keeps them in that order.
        return Enumerable.Range(1, count).Select(make).ToArray();
    }
}
