// The start: a short host that plays the engine's part for scene 0, the LiveMenu menu. It builds the
// scene from the real classes, keeps PlayerPrefs in a file beside it, then reads lines from standard
// input. A line names a button (a public method of LiveMenu or Store) and is sent as that button's
// click; "escape" presses Escape. After each line it runs half a second of frames and prints what the
// menu shows. End of input or Application.Quit ends it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    static LiveMenu menu;
    static Store store;

    static void Main()
    {
        EngineHost.Reset();
        EngineHost.Echo = true;
        PlayerPrefs.File = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        EngineHost.RegisterScene(0, BuildMenu);
        EngineHost.LoadLevel(0);
        EngineHost.Step();
        Show();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
                continue;
            Console.WriteLine("> " + line);
            if (line == "escape")
                EngineHost.Press(KeyCode.Escape);
            else if (!Click(line))
                continue;
            EngineHost.Run(0.5f);
            Show();
        }
    }

    /// <summary>Scene 0: the menu with its objects, its store, its click sound, the music and the ads.</summary>
    static void BuildMenu()
    {
        GameObject menuObject = new GameObject("LiveMenu");
        menuObject.AddComponent<AudioSource>();
        menu = menuObject.AddComponent<LiveMenu>();
        EngineHost.Wire(menu);
        foreach (GameObject page in new[] { menu.oneImg, menu.TwoImg, menu.ThreeImg })
        {
            Animation pages = page.AddComponent<Animation>();
            pages.AddClip(new AnimationClip { name = "11Anim1" });
            pages.AddClip(new AnimationClip { name = "11Anim2" });
        }
        store = new GameObject("Store").AddComponent<Store>();
        store.storeGrafix = menu.storeGrafix;
        store.storeCam = menu.storeCam;
        store.playerCam = menu.playerCam;
        store.settings = menu.menuBtns;
        EngineHost.Wire(store);
        menu.store = store;
        // The level buttons lie on the level selection panel, and the store's items on the store.
        foreach (GameObject level in Fields(menu).Where(g => g.name.StartsWith("level")))
            level.transform.parent = menu.selectionIMG.transform;
        foreach (GameObject item in Fields(store).Except(Fields(menu)).Except(new[] { store.noEnghCoins, store.getFree, store.ReviveDialog }))
            item.transform.parent = menu.storeGrafix.transform;
        foreach (GameObject hidden in Fields(menu).Where(g => g.name.EndsWith("clear") || g.name.EndsWith("hover") || g.name.EndsWith("Hover")))
            hidden.SetActive(false);
        foreach (GameObject hidden in new[] { menu.selectionIMG, menu.loadingImg, menu.quitDialog, menu.storeGrafix, menu.storeCam,
            menu.oneImg, menu.TwoImg, menu.ThreeImg, menu.nextbtn, menu.previousbtn, menu.letsAttackAnim,
            store.noEnghCoins, store.getFree, store.ReviveDialog })
            hidden.SetActive(false);
        GameObject music = new GameObject("GameMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<GameMusic>();
        new GameObject("Ads").AddComponent<AdsManager>();
    }

    static bool Click(string button)
    {
        if (menu == null)
        {
            Console.WriteLine("the menu is gone: level " + Application.loadedLevel + " is loaded");
            return false;
        }
        foreach (MonoBehaviour target in new MonoBehaviour[] { menu, store })
        {
            MethodInfo handler = target.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (handler != null)
            {
                handler.Invoke(target, null);
                return true;
            }
        }
        Console.WriteLine("no button " + button);
        return false;
    }

    static GameObject[] Fields(MonoBehaviour target)
    {
        return target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(target)).ToArray();
    }

    static void Show()
    {
        if (menu == null)
        {
            Console.WriteLine("level " + Application.loadedLevel + " loaded");
            return;
        }
        var shown = Fields(menu).Concat(Fields(store)).Where(g => g.activeInHierarchy).Select(g => g.name).Distinct().OrderBy(n => n);
        Console.WriteLine("shows: " + string.Join(", ", shown));
        if (menu.Loading != null)
            Console.WriteLine("loading: " + (menu.Loading.isDone ? "done" : Math.Round(menu.Loading.progress * 100) + "%"));
        Console.WriteLine("MusicOn: " + PlayerPrefs.GetString("MusicOn") + "  SoundOn: " + PlayerPrefs.GetString("SoundOn")
            + "  coins: " + StatsControl.noOfCoins + "  arrows: " + StatsControl.noOfArrows);
    }
}
