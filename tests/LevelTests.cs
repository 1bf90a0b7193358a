/*
 * Tests the level scene through the shared scene host. Each test starts a level through
 * MenuScript.levelBttns, the same call the map buttons make. It then advances time with Host.Run,
 * Frame or Step, and presses controls by sending a named handler through Click. Results are read
 * back from objects found by slash paths, from PlayerPrefs and from the car's CarScript. Most
 * expected numbers trace back to LevelScene: the finish at x 63, fuel cans at 20 and 42, the
 * platform target at y 2, and seven stone or bridge layouts. The banked coin totals assume a
 * starting balance of 200 coins.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level jobs L1-L16, then the rules they rest on.</summary>
public class LevelTests : SceneTest
{
    const string Gas = "Interface/GamePanel/Gas";
    const string Brake = "Interface/GamePanel/Brake";

    /// <summary>
    /// Starts level n from the menu, as the map button does, and runs the menu's last frame and two
    /// frames of the level.
    /// </summary>
    static void Play(int level)
    {
        Menu();
        MenuScript.levelBttns(level);
        Host.Run(0.06f);
    }

    /// <summary>
    /// The tag lookup walks only active objects, so this finds the car the level enabled. It then
    /// takes the root's child 0, where LevelScene put CarScript.
    /// </summary>
    static CarScript Car { get { return GameObject.FindGameObjectWithTag("CAR").transform.GetChild(0).GetComponent<CarScript>(); } }
    static Interface Hud { get { return Camera.main.GetComponent<Interface>(); } }

    static void Drive(float seconds)
    {
        // Gas stays held after Drive returns. Tests that need it released send ClickUp themselves.
        Click(Gas, "ControlButton.ClickDown");
        Host.Run(seconds);
    }

    static bool Shown(string path)
    {
        // activeInHierarchy is used so that an object under a hidden panel counts as not shown.
        return Host.Find(path).activeInHierarchy;
    }

    [Fact]
    public void L1_LevelStartEnablesTheCarAndTheLevel()
    {
        Menu();
        // These values are set before levelBttns, because the level start reads the chosen car and
        // the stored record.
        PlayerPrefs.SetInt("Car", 3);
        PlayerPrefs.SetInt("Level2Record", 30);
        MenuScript.levelBttns(2);
        Host.Run(0.04f);

        Assert.True(Shown("LEVELS/Level2"));
        Assert.False(Shown("LEVELS/Level1"));
        Assert.True(Shown("Car3"));
        Assert.False(Shown("Car0"));
        Assert.Equal("30", TextOf("Interface/GamePanel/record"));
        // The record marker fills record over finish distance: 30 / 63 ≈ 0.476.
        Assert.Equal(30f / 63f, Get<Image>("Interface/GamePanel/MapProgress/RecordMarker").fillAmount, 3);
        Assert.True(Shown("Interface/tutorial"));

        Click("Interface/GamePanel/Pause", "Interface.pauseOn");
        Click("Interface/pp/Restart", "Interface.RestartTheLevel");
        Host.Run(0.04f);
        // After a restart the tutorial is not shown again.
        Assert.False(Shown("Interface/tutorial"));
    }

    [Fact]
    public void L2_GasDrivesTheWheelsAndBurnsFuelAndBrakeTurnsThemBack()
    {
        Play(1);
        Drive(1f);

        Assert.True(Car.grounded);
        // Gas drives the motor speed negative, and after one second it is expected near -400.
        Assert.InRange(Car.backWheel.motorSpeed, -420f, -380f);
        // Both wheel joints carry the same motor speed.
        Assert.Equal(Car.backWheel.motorSpeed, Car.GetComponents<WheelJoint2D>()[1].motor.motorSpeed);
        // A 10-unit tank drops to about 9 after one second of gas.
        Assert.InRange(Car.currentFuel, 8.9f, 9.1f);
        Assert.True(Car.transform.position.x > 0f);

        Click(Gas, "ControlButton.ClickUp");
        Click(Brake, "ControlButton.ClickDown");
        Host.Run(2f);
        Assert.Equal(200f, Car.backWheel.motorSpeed);
        // Two seconds of braking leave the fuel where gas left it, so braking burns none.
        Assert.InRange(Car.currentFuel, 8.9f, 9.1f);

        Click(Brake, "ControlButton.ClickUp");
        Host.Run(1f);
        // With both buttons up, the motor speed returns to zero within a second.
        Assert.Equal(0f, Car.backWheel.motorSpeed);
    }

    [Fact]
    public void L2_TuningRaisesTopSpeedAndTank()
    {
        Play(1);
        Drive(3f);
        float plainSpeed = Car.backWheel.motorSpeed;
        float plainTank = Car.fuelSize;

        PlayerPrefs.SetInt("Car", 4);
        Play(1);
        Drive(3f);

        // The base car tops out at -1000 with a 10-unit tank. Car 4 reaches -1800 with a 22-unit
        // tank.
        Assert.Equal(-1000f, plainSpeed);
        Assert.Equal(10f, plainTank);
        Assert.Equal(-1800f, Car.backWheel.motorSpeed);
        Assert.Equal(22f, Car.fuelSize);
    }

    [Fact]
    public void L3_HudShowsDistanceSpeedAndFuel()
    {
        Play(1);
        Drive(2f);
        // A zero-length frame lets the HUD catch up with the car's position before x is read.
        PlayerLoop.Step(0f);
        float x = Car.transform.position.x;

        // Distance shows the whole units driven over the finish's x. For example, x 7.8 shows
        // "7/63".
        Assert.Equal((int)x + "/63", TextOf("Interface/GamePanel/distance"));
        Assert.Equal(x / 63f, Get<Image>("Interface/GamePanel/MapProgress/Progress").fillAmount, 3);
        Assert.Equal(((int)x).ToString(), TextOf("Interface/GamePanel/record"));
        Assert.Equal(((int)Math.Abs(Car.backWheel.motorSpeed * 3)).ToString(), TextOf("Interface/GamePanel/speedometer1"));
        Assert.Equal(((int)Math.Abs(Car.GetComponent<Rigidbody2D>().velocity.x * 30)).ToString(), TextOf("Interface/GamePanel/speedometer2"));
        // Fuel shows the whole units left to the first can at x 20. For example, x 7.8 gives
        // (int)12.2 = 12.
        Assert.Equal(((int)(20f - x)).ToString(), TextOf("Interface/GamePanel/fuelText"));
        // The mean speed is expected to be at least 1 and below the current ground speed.
        Assert.InRange(int.Parse(TextOf("Interface/GamePanel/cSpeedText")), 1, int.Parse(TextOf("Interface/GamePanel/speedometer2")) - 1);
    }

    [Fact]
    public void L4_CoinsArePlantedOnTheGroundAndCollected()
    {
        Play(1);
        Transform coins = Host.Find("LEVELS/Level1/Coins").transform;
        Vector2[] ground = Get<PolygonCollider2D>("LEVELS/Level1/Map/Ground0").points;
        // Three fixed coins plus 2 * 7 * 6 = 84 generated ones gives 87, the count collected at
        // the finish.
        Assert.Equal(3 + 2 * 7 * 6, coins.childCount);
        for (int k = 0; k < 6; k++)
        {
            // Generated coin k stands on ground point 18 + k of the first piece, 0.2 above it.
            Assert.Equal(ground[18 + k].x, coins.GetChild(3 + k).position.x);
            Assert.Equal(ground[18 + k].y + 0.2f, coins.GetChild(3 + k).position.y, 4);
        }

        GameObject first = coins.GetChild(0).gameObject;
        Drive(2.5f);
        // After 2.5 seconds the three fixed coins at x 3 to 5 are taken. A taken coin rises above
        // its start and fades.
        Assert.Equal(3, Car.coinsInt);
        Assert.True(first.GetComponent<CoinsEffect>().isGot);
        Assert.True(first.transform.localPosition.y > 2f);
        Assert.True(first.GetComponent<SpriteRenderer>().color.a < 1f);

        Host.Run(2f);
        // A destroyed object tests false, so the collected coin is gone within two more seconds.
        Assert.False(first);
    }

    [Fact]
    public void L5_FuelCanRefillsTheTankAndPointsToTheNextCan()
    {
        Play(1);
        Drive(5f);
        PlayerLoop.Step(0f);

        // By now the can at x 20 has refilled the tank and been removed, and the fuel figure
        // counts toward the can at 42.
        Assert.True(Car.currentFuel > 9f);
        Assert.Equal(1, Host.Find("LEVELS/Level1/Benzino").transform.childCount);
        Assert.Equal(((int)(42f - Car.transform.position.x)).ToString(), TextOf("Interface/GamePanel/fuelText"));
    }

    [Fact]
    public void L6_PauseContinueRestartAndMenu()
    {
        Play(1);
        Click("Interface/GamePanel/Pause", "Interface.pauseOn");
        Assert.True(Shown("Interface/pp"));
        Assert.False(Shown("Interface/GamePanel"));
        // Pausing stops time by setting timeScale to 0.
        Assert.Equal(0f, Time.timeScale);

        // Escape toggles the pause panel off and back on.
        Host.Execute("key Escape");
        Assert.False(Shown("Interface/pp"));
        Assert.Equal(1f, Time.timeScale);
        Host.Execute("key Escape");
        Assert.True(Shown("Interface/pp"));
        Click("Interface/pp/Continue", "Interface._continue");
        Assert.True(Shown("Interface/GamePanel"));
        Assert.Equal(1f, Time.timeScale);

        Drive(2.5f);
        Click("Interface/GamePanel/Pause", "Interface.pauseOn");
        Click("Interface/pp/Restart", "Interface.RestartTheLevel");
        Host.Run(0.04f);
        Assert.Equal(0, Car.coinsInt);
        // A restart puts the car back at its root x of 0 and clears the coins taken.
        Assert.Equal(0f, Car.transform.position.x);

        Drive(2.5f);
        Click("Interface/GamePanel/Pause", "Interface.pauseOn");
        Click("Interface/pp/Menu", "Interface.gotomenu");
        // Going to the menu banks 200 plus the 3 coins of the second drive.
        Assert.Equal(203, PlayerPrefs.GetInt("Coins"));
        Host.Run(0.04f);
        // A Canvas being found means the menu scene is loaded.
        Assert.NotNull(GameObject.Find("Canvas"));
    }

    [Fact]
    public void L6_EscapeDoesNotPauseOverTheResultScreen()
    {
        Play(1);
        Hud.Win();
        // Once the win panel is up, Escape does not open the pause panel.
        Host.Execute("key Escape");

        Assert.False(Shown("Interface/pp"));
        Assert.True(Shown("Interface/WinPanel"));
    }

    [Fact]
    public void L6_CoinsAreBankedOnceWhicheverEndFires()
    {
        Play(1);
        Car.coinsInt = 10;
        Hud.Lose();
        // A loss with 10 coins banks 210. A later win and a return to the menu add nothing more.
        int banked = PlayerPrefs.GetInt("Coins");
        Hud.Win();
        Click("Interface/WinPanel/Menu", "Interface.gotomenu");

        Assert.Equal(200 + 10, banked);
        Assert.Equal(banked, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void L7_FinishWinsStarsRecordAndCoins()
    {
        Play(1);
        // Fourteen seconds of gas carry the car past the finish at x 63.
        Drive(14f);

        Assert.True(Shown("Interface/WinPanel"));
        Assert.False(Shown("Interface/GamePanel"));
        Assert.False(Host.Find(Gas).activeSelf);
        Assert.Equal(87, Car.coinsInt);
        // All 87 coins give 3 stars, and the record is the full distance of 63.
        Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(63, PlayerPrefs.GetInt("Level1Record"));
        Assert.Equal("87", TextOf("Interface/WinPanel/Score"));
        // The bonus is (int)(mean speed / 150 * coins). For example, a mean of 60 gives 60 / 150 *
        // 87 = 34.8, so 34.
        int bonus = (int)(float.Parse(TextOf("Interface/GamePanel/cSpeedText")) / 150f * 87);
        Assert.Equal(bonus.ToString(), TextOf("Interface/WinPanel/Bonus"));
        // The banked total is 200 plus the coins plus the bonus.
        Assert.Equal(200 + 87 + bonus, PlayerPrefs.GetInt("Coins"));

        Click("Interface/WinPanel/Next", "Interface.NextLevel");
        Host.Run(0.04f);
        // NextLevel raises LevelNumber to 2 and enables Level2.
        Assert.Equal(2, Interface.LevelNumber);
        Assert.True(Shown("LEVELS/Level2"));
    }

    [Theory]
    [InlineData(29, 0, 1, 1)]
    [InlineData(58, 0, 2, 2)]
    [InlineData(85, 0, 3, 3)]
    [InlineData(58, 3, 3, 2)]
    [InlineData(29, 2, 2, 1)]
    public void L7_StarsFollowTheCoinsAndTheSavedCountIsNeverLowered(int coins, int saved, int expected, int lit)
    {
        Play(1);
        PlayerPrefs.SetInt("Level1", saved);
        Car.coinsInt = coins;
        Hud.Win();

        Assert.Equal(expected, PlayerPrefs.GetInt("Level1"));
        for (int i = 0; i < 3; i++)
            Assert.Equal(i < lit ? 255f : 0.3f,
                Get<Image>("Interface/WinPanel/Star" + (i + 1)).color.a);
    }

    [Fact]
    public void L8_EmptyTankLosesAndContinueRefuelsAtADoublingPrice()
    {
        Play(1);
        Drive(1f);
        Car.currentFuel = 0.01f;
        // A nearly empty tank needs just one more frame of running to trigger the loss.
        Host.Frame();

        Assert.True(Shown("Interface/LosePanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(PlayerPrefs.GetInt("Level1Record") > 0);
        Assert.Equal("0", TextOf("Interface/LosePanel/Score"));
        Assert.Equal("0", TextOf("Interface/LosePanel/Bonus"));
        // The first continue costs 1 dollar.
        Assert.Equal("1", TextOf("Interface/LosePanel/Continue/Price/Text"));

        // This rotation turns the car upside down, 180 degrees about z. Continue is expected to
        // stand it upright again at identity, where w is 1.
        Car.transform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
        Click("Interface/LosePanel/Continue", "Interface.ContinueTheGame");
        // Paying the continue leaves 4 dollars, the tank at 7.5 and the gas released.
        Assert.Equal(4, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal(7.5f, Car.currentFuel);
        Assert.Equal(1f, Car.transform.localRotation.w);
        Assert.False(Shown("Interface/LosePanel"));
        Assert.False(Car.ControlCar[0].clickedIs);

        Host.Frame();
        Car.currentFuel = 0.01f;
        Drive(0.1f);
        Assert.True(Shown("Interface/LosePanel"));
        // The second continue doubles the price to 2.
        Assert.Equal("2", TextOf("Interface/LosePanel/Continue/Price/Text"));
    }

    [Fact]
    public void L8_ContinueTakesBackWhatTheLossBankedSoTheRunBanksOnce()
    {
        Play(1);
        Drive(1f);
        Car.coinsInt = 30;
        Car.currentFuel = 0.01f;
        Host.Frame();
        // The loss banks 200 + 30 + bonus. Continuing takes that back to 200, and the later win
        // banks 200 + 40 + bonus once.
        Assert.Equal(230 + int.Parse(TextOf("Interface/LosePanel/Bonus")), PlayerPrefs.GetInt("Coins"));

        Click("Interface/LosePanel/Continue", "Interface.ContinueTheGame");
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));

        Car.coinsInt = 40;
        Hud.Win();
        Assert.Equal(240 + int.Parse(TextOf("Interface/WinPanel/Bonus")), PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void L8_ContinueIsDisabledWithoutEnoughDollars()
    {
        Play(1);
        PlayerPrefs.SetInt("Dollars", 0);
        Car.currentFuel = 0f;
        Host.Frame();

        // Without dollars the continue button turns non-interactable, and the host reports the
        // click as refused.
        Assert.False(Get<Button>("Interface/LosePanel/Continue").interactable);
        Assert.EndsWith("can't be clicked", Host.Click("Interface/LosePanel/Continue", "Interface.ContinueTheGame"));
    }

    [Fact]
    public void L9_LevelLabelsFollowTheLanguage()
    {
        // The culture is set before Play, because the level's labels take their language when the
        // level starts.
        CultureInfo.CurrentUICulture = new CultureInfo("uk-UA");
        Play(1);

        Assert.Equal("Відстань:", TextOf("Interface/GamePanel/DistanceLabel"));
        Assert.Equal("Продовжити", TextOf("Interface/pp/Continue/Text"));
        Assert.Equal("Ти переміг!", TextOf("Interface/WinPanel/Title"));
        Assert.Equal("Продовжити", TextOf("Interface/LosePanel/Continue/Text"));
    }

    [Fact]
    public void L10_CameraFollowsTheCarAndTheBackgroundMoves()
    {
        Play(1);
        Host.Run(1f);
        // Before any driving, the background stands at y 0.
        Assert.Equal(0f, Host.Find("LEVELS/Level1/BG").transform.position.y);
        Drive(3f);
        Transform camera = Host.Find("Main Camera").transform;
        Transform background = Host.Find("LEVELS/Level1/BG").transform;

        // The camera trails the car by at most 3 units and never leads it.
        Assert.InRange(camera.position.x, Car.transform.position.x - 3f, Car.transform.position.x);
        Assert.True(background.position.x > 0f);

        SmoothCamera smooth = camera.GetComponent<SmoothCamera>();
        // AddZ and AddO raise the background's sorting order to 5, which the pause shows in
        // debugZ. SubZ and SubO bring both the order and z back to 0.
        smooth.AddZ();
        smooth.AddO();
        Assert.Equal(5, background.GetComponent<SpriteRenderer>().sortingOrder);
        Click("Interface/GamePanel/Pause", "Interface.pauseOn");
        Assert.Equal("BG: 5 Map: 0", TextOf("Interface/GamePanel/debugZ"));
        smooth.SubZ();
        smooth.SubO();
        Assert.Equal(0f, background.localPosition.z);
        Assert.Equal(0, background.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void L11_GroundMeshesAreBuiltFromTheColliders()
    {
        Play(1);
        Mesh mesh = Get<MeshFilter>("LEVELS/Level1/Map/Ground1").mesh;

        // A 64-point outline gives 64 vertices, and its 62 triangles give 3 * 62 = 186 indices.
        Assert.Equal(64, mesh.vertices.Length);
        Assert.Equal(3 * 62, mesh.triangles.Length);
        // The triangles' areas are expected to add up to the polygon's own shoelace area, to 2
        // decimals.
        Assert.Equal(Area(Get<PolygonCollider2D>("LEVELS/Level1/Map/Ground1").points, mesh.triangles), Area(mesh.vertices), 2);
    }

    [Fact]
    public void L11_TriangulatorCutsAConcavePolygonAndNeedsThreePoints()
    {
        // This U shape is a 3 by 3 square with a 1 by 2 notch, so its area is 9 - 2 = 7. Its 8
        // corners give 6 triangles.
        Vector2[] u = { new Vector2(0, 0), new Vector2(3, 0), new Vector2(3, 3), new Vector2(2, 3), new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 3), new Vector2(0, 3) };
        int[] triangles = new Triangulator(u).Triangulate();

        Assert.Equal(3 * 6, triangles.Length);
        Assert.Equal(7f, Area(u, triangles), 4);
        // Two points make no triangle, so the result is empty.
        Assert.Empty(new Triangulator(new[] { new Vector2(0, 0), new Vector2(1, 1) }).Triangulate());
    }

    static float Area(Vector2[] points, int[] triangles)
    {
        float area = 0f;
        for (int t = 0; t < triangles.Length; t += 3)
        {
            Vector2 a = points[triangles[t]], b = points[triangles[t + 1]], c = points[triangles[t + 2]];
            // Each triangle adds half the absolute cross product of two of its edges. For example,
            // (0,0), (3,0), (3,3) gives |3 * 3 - 0 * 3| / 2 = 4.5.
            area += Math.Abs((b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x)) / 2f;
        }
        return area;
    }

    static float Area(Vector3[] polygon)
    {
        float area = 0f;
        // This is the shoelace sum. p trails q by one point and starts at the last point, so the
        // closing edge is counted first.
        for (int p = polygon.Length - 1, q = 0; q < polygon.Length; p = q++)
            area += polygon[p].x * polygon[q].y - polygon[q].x * polygon[p].y;
        return Math.Abs(area) / 2f;
    }

    [Fact]
    public void L12_PlatformsTravelToTheirMarkerAndBack()
    {
        Play(1);
        Transform platform = Host.Find("LEVELS/Level1/Platform").transform;
        // The target is 2 below the platform at y 4, so its world y is 2.
        Assert.Equal(2f, Host.Find("LEVELS/Level1/Target").transform.position.y);

        // After 2.1 seconds the platform rests near y 2 and stays there through 2.5 more seconds.
        // Within 2 seconds after that it has risen more than 1.
        Host.Run(2.1f);
        float bottom = platform.localPosition.y;
        Assert.InRange(bottom, 1.95f, 2f);
        Host.Run(2.5f);
        Assert.Equal(bottom, platform.localPosition.y);
        Host.Run(2f);
        Assert.True(platform.localPosition.y > bottom + 1f);

        // The markers are two units either side of the holder at x 55, y 3.
        Assert.Equal(new Vector3(53f, 3f), Host.Find("Left").transform.position);
        Assert.Equal(new Vector3(57f, 3f), Host.Find("Right").transform.position);
    }

    [Fact]
    public void L13_TrafficLightCycles()
    {
        Play(1);
        string light = "LEVELS/Level1/TrafficLight/";
        Func<string, Color> lamp = name => Get<SpriteRenderer>(light + name).color;
        // The light starts on red with the yellow lamp black.
        Assert.Equal(Color.red, lamp("Red"));
        Assert.Equal(Color.black, lamp("Yellow"));

        // Each light is timed from the frame the last one came on, so the cycle runs a frame late each step.
        Host.Run(3.1f);
        // Red and yellow show together before green. Then green runs about 3 seconds, yellow about
        // 1.5, and red comes back.
        Assert.Equal(Color.red, lamp("Red"));
        Assert.Equal(Color.yellow, lamp("Yellow"));
        Host.Run(1.5f);
        Assert.Equal(Color.black, lamp("Red"));
        Assert.Equal(Color.green, lamp("Green"));
        Host.Run(3f);
        Assert.Equal(Color.yellow, lamp("Yellow"));
        Assert.Equal(Color.black, lamp("Green"));
        Host.Run(1.5f);
        Assert.Equal(Color.red, lamp("Red"));
        Assert.Equal(Color.black, lamp("Yellow"));
    }

    [Fact]
    public void L14_StoneTrapsDropAStoneEvery8SecondsThatLasts10Point2()
    {
        Play(1);
        Transform level = Host.Find("LEVELS/Level1").transform;
        // Only direct children of the level named Stone are counted, which includes the copies the
        // trap makes.
        Func<int> stones = () => { int n = 0; for (int i = 0; i < level.childCount; i++) if (level.GetChild(i).name == "Stone") n++; return n; };
        GameObject first = Host.Find("LEVELS/Level1/Stone");

        Host.Run(7.9f);
        Assert.Equal(1, stones());
        Host.Run(0.2f);
        // A second stone appears at 8 seconds, placed at the first stone's spot, (28, 6).
        Assert.Equal(2, stones());
        Assert.Equal(new Vector3(28f, 6f), level.GetChild(level.childCount - 1).localPosition);
        Host.Run(2.1f);
        // The first stone is gone after about 10.2 seconds, leaving one.
        Assert.False(first);
        Assert.Equal(1, stones());
    }

    [Fact]
    public void L15_BridgesAreLaidAsAnArchOrADip()
    {
        Play(1);
        // The seven pieces of level 1 rise by 0.02 a step to 0.06 at the middle and fall back.
        // Level 2 mirrors this as a dip.
        Assert.Equal(new[] { 0f, 0.02f, 0.04f, 0.06f, 0.04f, 0.02f, 0f }, Heights());

        Play(2);
        Assert.Equal(new[] { 0f, -0.02f, -0.04f, -0.06f, -0.04f, -0.02f, 0f }, Heights());
    }

    static float[] Heights()
    {
        Transform bridge = Host.Find("LEVELS/Level" + Interface.LevelNumber + "/Bridge").transform;
        float[] heights = new float[bridge.childCount];
        for (int i = 0; i < heights.Length; i++)
        {
            heights[i] = (float)Math.Round(bridge.GetChild(i).localPosition.y - bridge.GetChild(0).localPosition.y, 3);
            // Pieces are laid 0.176 apart along x.
            Assert.Equal(0.176f * i, bridge.GetChild(i).localPosition.x, 3);
        }
        return heights;
    }

    [Fact]
    public void L16_QuittingFromALevelSavesTheTime()
    {
        Play(1);
        Host.Execute("quit");

        // Quitting stores LastTimePlayed as a date string, and only its day is compared.
        Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(PlayerPrefs.GetString("LastTimePlayed")).Date);
    }
}
