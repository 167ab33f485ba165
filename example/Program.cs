using System;
using UnityEngine;

// The start: does Unity's part for one scene (builds it, runs the frame loop, feeds a short scripted
// input as a player and the scene's UI buttons would) and prints how the scene ended.
public static class Program
{
    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "level";
        if (scene == "menu") PlayMenu();
        else if (scene == "training") PlayTraining();
        else PlayLevel(args.Length > 1 ? int.Parse(args[1]) : 0);
    }

    public static void PlayMenu()
    {
        Host.Reset();
        Scenes.Menu();
        Host.Frame();
        MainMenu menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
        menu.PlayBtn();
        menu.OpenUrl("https://example.com/privacy");
        menu.MoreFunBtn();
        menu.RemoveAdsUp();
        menu.RestorePurchases();
        menu.OnShowLeaderBoard();
        Press(KeyCode.Escape);
        Console.WriteLine("Exit dialog shown: " + menu.ExitDialog.activeSelf);
        menu.Exit();
    }

    // Engine slider up, aim, fire until the enemy turret is down, then take `track` at the junction.
    public static void PlayLevel(int track)
    {
        Host.Reset();
        Scenes.Level();
        Host.Frame();
        LevelManager.Instance.Game_Elements.engimeSlider.value = 20;
        ShootEnemyDown();
        Console.WriteLine("Enemy turret down, train health " + UnityEngine.Object.FindObjectOfType<TrainHandler>().GetComponent<Health>().CurrentHealth);
        RailRoad junction = UnityEngine.Object.FindObjectOfType<RailRoad>();
        Host.Until(() => junction.junctionPanel.activeSelf, 1200);
        Console.WriteLine("Junction reached, time scale " + Time.timeScale);
        UnityEngine.Object.FindObjectOfType<TrainHandler>().ChoosePath(track);
        GameElements ui = LevelManager.Instance.Game_Elements;
        Host.Until(() => ui.LevelComplete.activeSelf || ui.LevelFailed.activeSelf, 1200);
        PrintResult();
    }

    // Each step in order: two keys, a mouse movement, a held UI button, driving into the ammo box and
    // shooting the enemy turret down; then the scene asks for the vehicle selection 5 s later.
    public static void PlayTraining()
    {
        Host.Reset();
        Scenes.Training();
        Host.Frame();
        Press("Jump");
        Press("Fire1");
        Input.SetAxis("Mouse X", 1);
        Host.Run(70);
        Input.SetAxis("Mouse X", 0);
        HoldButtonTutorial hold = UnityEngine.Object.FindObjectOfType<HoldButtonTutorial>();
        hold.UpDown(true);
        Host.Run(70);
        hold.UpDown(false);
        LevelManager.Instance.Game_Elements.engimeSlider.value = 20;
        Host.Until(() => UnityEngine.Object.FindObjectOfType<AmmoPickup>() == null, 600);
        LevelManager.Instance.Game_Elements.engimeSlider.value = 0;
        ShootEnemyDown();
        Host.Until(() => Host.sceneAsked != null, 600);
        Console.WriteLine("Tutorial text: " + TutorialManager.Instance.expText.text.Replace("\n", " "));
        PrintResult();
    }

    // Aim (Fire2), then hold Fire1 until the enemy turret is down.
    static void ShootEnemyDown()
    {
        Press("Fire2");
        Health enemy = UnityEngine.Object.FindObjectOfType<AITurretHandler>().GetComponent<Health>();
        Input.SetButton("Fire1", true);
        Host.Until(() => enemy.isDead, 600);
        Input.SetButton("Fire1", false);
    }

    public static void Press(string button)
    {
        Input.SetButton(button, true);
        Host.Frame();
        Input.SetButton(button, false);
        Host.Frame();
    }

    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Host.Frame();
        Input.SetKey(key, false);
    }

    static void PrintResult()
    {
        GameElements ui = LevelManager.Instance.Game_Elements;
        GameObject panel = ui.LevelFailed.activeSelf ? ui.LevelFailed : ui.LevelComplete;
        Console.WriteLine(panel.name + " panel: " + (panel.activeSelf ? panel.GetComponentInChildren<UnityEngine.UI.Text>().text : "not shown"));
    }
}
