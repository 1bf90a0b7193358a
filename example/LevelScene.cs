/*
 * Builds the level scene in a fixed order. First come the LEVELS root with its CoinGenerator, an
 * inactive coin template and six inactive levels from Level. Then come the camera carrying
 * Interface and SmoothCamera, the canvas carrying LanguageLevel with its four panels, and five
 * inactive cars. The scripts' fields (Interface, LanguageLevel, CarScript, CoinGenerator) are
 * filled directly with the objects made here, so those scripts hold references instead of
 * searching for them. Every panel is filled first and deactivated last, and the level start
 * decides which level and car get enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds the level scene (build index 1) in code: six maps, five cars, the HUD and its panels, the
/// scene's own Russian labels and blank placeholder art.
/// </summary>
public static class LevelScene
{
    /// <summary>Top points of a ground piece, one every half unit; two more close it below.</summary>
    public const int GroundTopPoints = 62;
    /// <summary>
    /// This is the x of the last top point: (62 - 1) * 0.5 = 30.5. Placing piece p at p * 30.5
    /// makes the second piece start where the first ends, and the finish lands at 2 * 30.5 + 2 =
    /// 63.
    /// </summary>
    public const float PieceWidth = (GroundTopPoints - 1) * 0.5f;

    public static void Build()
    {
        // LEVELS comes first, so CoinGenerator starts before Interface and its coins count.
        GameObject levels = Make("LEVELS", null);
        CoinGenerator generator = levels.AddComponent<CoinGenerator>();
        GameObject prefabs = Make("Prefabs", null);
        // The coin template sits under a root that is then switched off. Lookups that walk only
        // active objects, such as FindGameObjectsWithTag("coins"), therefore never see it as a
        // coin of the map.
        generator.coinPrefab = Coin(prefabs, 0f, 0f);
        prefabs.SetActive(false);
        // Levels are named Level1 to Level6, which is how the level number reaches its objects by
        // path.
        for (int n = 1; n <= 6; n++)
            Level(levels, n);

        GameObject camera = Make("Main Camera", null);
        camera.transform.localPosition = new Vector3(0f, 2f, -10f);
        // The MainCamera tag is what lets Camera.main, and so the Interface on this object, be
        // found.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Interface hud = camera.AddComponent<Interface>();
        camera.AddComponent<SmoothCamera>();

        GameObject canvas = Make("Interface", null);
        LanguageLevel language = canvas.AddComponent<LanguageLevel>();

        hud.GamePanel = Make("GamePanel", canvas);
        GameObject progress = Make("MapProgress", hud.GamePanel);
        Picture("Back", progress);
        Picture("RecordMarker", progress);
        Picture("Progress", progress);
        hud.Record = Label("record", hud.GamePanel, "0");
        hud.distance = Label("distance", hud.GamePanel, "0/0");
        hud.speedometer1 = Label("speedometer1", hud.GamePanel, "0");
        hud.speedometer2 = Label("speedometer2", hud.GamePanel, "0");
        hud.cSpeedText = Label("cSpeedText", hud.GamePanel, "0");
        hud.fuelText = Label("fuelText", hud.GamePanel, "0");
        hud.debugZ = Label("debugZ", hud.GamePanel, "");
        language.Distance = Label("DistanceLabel", hud.GamePanel, "Дистанция:");
        language.Record = Label("RecordLabel", hud.GamePanel, "Рекорд:");
        language.Speed = Label("SpeedLabel", hud.GamePanel, "Скорость:");
        language.meanSpeed = Label("MeanSpeedLabel", hud.GamePanel, "Средняя скорость");
        language.motorRoll = Label("MotorRollLabel", hud.GamePanel, "Об/с");
        // Gas and brake are kept in locals because every car's ControlCar is given them below, in
        // the order gas, brake.
        ControlButton gas = Make("Gas", hud.GamePanel).AddComponent<ControlButton>();
        ControlButton brake = Make("Brake", hud.GamePanel).AddComponent<ControlButton>();
        Button("Pause", hud.GamePanel, "||");

        // pp holds the pause buttons and stays hidden until a pause.
        hud.pp = Make("pp", canvas);
        language.PauseContinue = Caption(Button("Continue", hud.pp, "Продолжить"));
        language.PauseRestart = Caption(Button("Restart", hud.pp, "Заново"));
        language.PauseExitToMenu = Caption(Button("Menu", hud.pp, "Меню"));
        hud.pp.SetActive(false);

        hud.WinPanel = Make("WinPanel", canvas);
        language.WinTitle = Label("Title", hud.WinPanel, "Ты победил!");
        hud.coinsCount = Label("Score", hud.WinPanel, "0");
        hud.bonusCount = Label("Bonus", hud.WinPanel, "0");
        language.WinCoins = Label("CoinsLabel", hud.WinPanel, "Монеты");
        language.WinBonus = Label("BonusLabel", hud.WinPanel, "Бонус");
        // Three stars start dimmed to alpha 0.3. The win screen brightens as many as were earned.
        hud.stars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            hud.stars[i] = Picture("Star" + (i + 1), hud.WinPanel);
            hud.stars[i].color = new Color(1f, 1f, 1f, 0.3f);
        }
        language.WinContinue = Caption(Button("Next", hud.WinPanel, "Далее"));
        language.WinMenu = Caption(Button("Menu", hud.WinPanel, "Меню"));
        hud.WinPanel.SetActive(false);

        hud.LosePanel = Make("LosePanel", canvas);
        language.LoseTitle = Label("Title", hud.LosePanel, "Ты проиграл!");
        // The Price child is added after Button has made its label, so the label stays child 0 and
        // Caption still reads the button text. The price text, not the label, shows the continue
        // cost, starting at "1".
        GameObject cont = Button("Continue", hud.LosePanel, "Продолжить");
        Label("Text", Make("Price", cont), "1");
        language.LoseContinue = Caption(cont);
        language.LoseRestart = Caption(Button("Restart", hud.LosePanel, "Заново"));
        language.LoseMenu = Caption(Button("Menu", hud.LosePanel, "Меню"));
        // Unlike the win panel, these two texts are not handed to Interface here, so they are
        // reached by name under LosePanel.
        Label("Score", hud.LosePanel, "0");
        Label("Bonus", hud.LosePanel, "0");
        language.LoseCoins = Label("CoinsLabel", hud.LosePanel, "Монеты");
        language.LoseBonus = Label("BonusLabel", hud.LosePanel, "Бонус");
        hud.LosePanel.SetActive(false);

        hud.tutorial = Label("tutorial", canvas, "Жми газ, чтобы ехать, и тормоз, чтобы тормозить").gameObject;
        hud.tutorial.SetActive(false);

        hud.Cars = new GameObject[5];
        // The CAR tag sits on the root Car0 to Car4, while CarScript, the physics body and both
        // wheel joints sit on its child "car". A lookup by tag then takes child 0 to reach the
        // script.
        for (int i = 0; i < 5; i++)
        {
            GameObject car = Make("Car" + i, null, 0f, 2f);
            car.tag = "CAR";
            GameObject body = Make("car", car);
            CarScript carScript = body.AddComponent<CarScript>();
            // Each car gets the win panel as its FinishPanel and shares the same two control
            // buttons.
            carScript.FinishPanel = hud.WinPanel;
            carScript.ControlCar = new[] { gas, brake };
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<WheelJoint2D>();
            body.AddComponent<WheelJoint2D>();
            body.AddComponent<Collider2D>();
            // All cars start inactive, and the level start enables only the chosen one.
            car.SetActive(false);
            hud.Cars[i] = car;
        }
    }

    static Text Caption(GameObject button)
    {
        // This relies on Build.Button putting the caption Text at child 0. A button whose first
        // child has no Text gives null.
        return button.transform.GetChild(0).GetComponent<Text>();
    }

    static GameObject Coin(GameObject parent, float x, float y)
    {
        // Coins carry the "coins" tag, a sprite, a collider and CoinsEffect. The template and the
        // three fixed coins of each level are made the same way.
        GameObject coin = Make("Coin", parent, x, y);
        coin.tag = "coins";
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<Collider2D>();
        coin.AddComponent<CoinsEffect>();
        return coin;
    }

    static void Level(GameObject levels, int n)
    {
        GameObject level = Make("Level" + n, levels);
        GameObject map = Make("Map", level);
        for (int p = 0; p < 2; p++)
        {
            GameObject piece = Make("Ground" + p, map, p * PieceWidth, 0f);
            // The seed is n + p, so level 1 uses seeds 1 and 2 and level 2 uses 2 and 3. A level's
            // second piece therefore has the same shape as the next level's first piece.
            piece.AddComponent<PolygonCollider2D>().points = Ground(n + p);
            piece.AddComponent<MeshFilter>();
            piece.AddComponent<MeshRenderer>();
            // ColliderToMesh sits beside the PolygonCollider2D, MeshFilter and MeshRenderer it
            // works from. It turns the collider's points into the piece's visible mesh.
            piece.AddComponent<ColliderToMesh>();
        }
        Make("BG", level).AddComponent<SpriteRenderer>();

        GameObject coins = Make("Coins", level);
        for (int i = 0; i < 3; i++)
            Coin(coins, 3f + i, 2f);
        GameObject cans = Make("Benzino", level);
        // The fuel cans sit at x 20 and 42. The HUD's fuel figure counts down to whichever can is
        // next.
        foreach (float x in new[] { 20f, 42f })
        {
            GameObject can = Make("Can", cans, x, 2f);
            can.AddComponent<SpriteRenderer>();
            can.AddComponent<Collider2D>();
        }
        // The finish is two units past the end of the second piece, at x 63, the full distance the
        // HUD shows.
        Make("Finish", level, 2f * PieceWidth + 2f, 2f).AddComponent<Collider2D>();

        GameObject platform = Make("Platform", level, 35f, 4f);
        platform.AddComponent<SpriteRenderer>();
        platform.AddComponent<Platform>();
        // The target hangs two units below the platform at local y 4, so its world y is 2.
        Make("Target", platform, 0f, -2f);

        GameObject stone = Make("Stone", level, 28f, 6f);
        stone.AddComponent<SpriteRenderer>();
        stone.AddComponent<Collider2D>();
        stone.AddComponent<StoneTrap>();

        GameObject light = Make("TrafficLight", level, 12f, 3f);
        light.AddComponent<TrafficLight>();
        foreach (string lamp in new[] { "Red", "Yellow", "Green" })
            Make(lamp, light).AddComponent<SpriteRenderer>();

        GameObject bridge = Make("Bridge", level, 48f, 1f);
        bridgeTime arch = bridge.AddComponent<bridgeTime>();
        arch.countImpair = 6;
        // Odd levels get UpperBridge true and even levels false. Level 1 is laid as an arch and
        // level 2 as a dip.
        arch.UpperBridge = n % 2 == 1;
        Make("Piece", bridge).AddComponent<SpriteRenderer>();

        GameObject horizontal = Make("PlatformHorizontal", level, 55f, 3f);
        horizontal.AddComponent<PlatformHorizontal>();
        Make("Platform", horizontal).AddComponent<SpriteRenderer>();
        // The markers sit two units either side of x 55, at world x 53 and 57.
        Make("Left", horizontal, -2f, 0f);
        Make("Right", horizontal, 2f, 0f);

        level.SetActive(false);
    }

    /// <summary>A hilly top surface from left to right, closed by two points below.</summary>
    static Vector2[] Ground(int seed)
    {
        // The array holds the 62 top points and 2 closing points, 64 in all.
        Vector2[] points = new Vector2[GroundTopPoints + 2];
        for (int i = 0; i < GroundTopPoints; i++)
            points[i] = new Vector2(i * 0.5f, (float)(1.2 * Math.Sin(i * 0.25 + seed)));
        // The outline goes down at the right end to y -5 and back along the bottom to x 0. The
        // polygon thus closes without crossing its top edge.
        points[GroundTopPoints] = new Vector2(PieceWidth, -5f);
        points[GroundTopPoints + 1] = new Vector2(0f, -5f);
        return points;
    }
}
