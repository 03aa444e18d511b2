// The scene as the engine would load it: the objects with the child indexes and components that the
// scripts use, the UIManager's references and two level prefabs.
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Objects reach the frame loop only through the roots in Engine.scene, so hanging them under
    /// the canvas is what lets their scripts run.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Result panels start hidden and carry their own AudioSource, one of the five that the mute
    /// test expects MusicAndSoundFunction to switch.
    /// </summary>
    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Make(name, parent, false);
        panel.AddComponent<AudioSource>();
        return panel;
    }

    static GameObject Label(string name, Transform parent, string text = "")
    {
        GameObject label = Make(name, parent);
        label.AddComponent<Text>().text = text;
        return label;
    }

    // Every level may go on; the second one ends in a Root piece.
    static GameObject Level(string name, bool lastIsRoot)
    {
        // The level root goes neither into Engine.scene nor under a parent, so the prefab's own
        // scripts never run; only the copies GameManager makes under itself do.
        GameObject level = new GameObject(name);
        level.AddComponent<Controllers>().nextLevelPermission = true;
        Make("Piece", level.transform);
        GameObject last = Make(lastIsRoot ? "RootPiece" : "Piece", level.transform);
        if (lastIsRoot)
            last.AddComponent<Root>();
        return level;
    }

    public static UIManager Build()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        GameObject canvas = new GameObject("Canvas");
        // Camera first: Camera.main returns the first camera found among the roots, and Print
        // shows the roots in this order.
        Engine.scene.Add(camera);
        Engine.scene.Add(canvas);
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<BannerReklam>();
        canvas.AddComponent<InstertitialReklam>();
        UIManager ui = canvas.AddComponent<UIManager>();
        Transform root = canvas.transform;

        ui.mainMenuPanel = Make("MainMenuPanel", root);
        Transform menu = ui.mainMenuPanel.transform;
        Make("Title", menu);
        Label("LevelLabel", menu);
        // These buttons take indexes 2 to 6, after Title at 0 and LevelLabel at 1, so LoadingLabel
        // lands at index 7, where the intro and spinner tests look.
        for (int i = 2; i < 7; i++)
            Make("Button" + i, menu);
        Make("Spinner", Label("LoadingLabel", menu, "Loading").transform).AddComponent<UIRotate>().speed = 90;

        ui.gamePanel = Make("GamePanel", root, false);
        // PauseButton at index 2 and Item3 at index 3 are the children the pause and replay tests
        // check.
        for (int i = 0; i < 4; i++)
            Make(i == 2 ? "PauseButton" : "Item" + i, ui.gamePanel.transform);
        // GameManager sits under the hidden game panel, so its Start, which builds the saved
        // level, waits for the first frame after the panel is shown.
        ui.gameManager = Make("GameManager", ui.gamePanel.transform).AddComponent<GameManager>();
        ui.gameManager.prefabs = new[] { Level("Level A", false), Level("Level B", true) };

        ui.successPanel = Panel("SuccessPanel", root);
        ui.failedPanel = Panel("FailedPanel", root);
        ui.finishPanel = Panel("FinishPanel", root);
        ui.scorePanel = Make("ScorePanel", root, false);
        for (int i = 0; i < 4; i++)
            Label("Total" + i, ui.scorePanel.transform);
        ui.gameManager.scoreManager = ui.scorePanel.AddComponent<ScoreManager>();

        ui.pausePanel = Make("PausePanel", root, false);
        // The path Buttons, SoundButton (child 2), MutedIcon (child 1) is the one the mute test
        // follows; the muted icon starts hidden.
        Transform buttons = Make("Buttons", ui.pausePanel.transform).transform;
        Make("ContinueButton", buttons);
        Make("ReplayButton", buttons);
        Transform sound = Make("SoundButton", buttons).transform;
        Make("SoundIcon", sound);
        Make("MutedIcon", sound, false);

        ui.quitPanel = Make("QuitPanel", root, false);
        ui.companyLogo = Make("CompanyLogo", root);
        return ui;
    }
}
