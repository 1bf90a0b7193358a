/*
 * Runs the in-level HUD and the end of a run for a driving level. Start reads the chosen car and
 * level number from PlayerPrefs, switches that level on, and measures the track from the car to
 * the "Finish" object. Update then refreshes the distance, record, fuel and speed texts each
 * frame, while MeanSpeed reschedules itself every 0.3 seconds to average the speed readout. Win
 * and Lose freeze time, grade stars, compute a speed bonus and bank coins in PlayerPrefs;
 * coinsAdded lets Win, Lose or gotomenu bank a run only once, and ContinueTheGame takes a loss's
 * banking back before resuming.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Needs a SmoothCamera on the same GameObject, because Start takes it with GetComponent.
/// </summary>
public class Interface : MonoBehaviour {
    public GameObject tutorial;
    /// <summary>
    /// Taken from the selected car's first child in Start; Update and the end-of-run methods read
    /// its coins, wheels, fuel and finish panel.
    /// </summary>
    private CarScript cs;
    private SmoothCamera sc;

    public GameObject[] Cars; //Существующие автомобили

    public GameObject currentCar; //Текущий выбранный автомобиль
    public Text coinsCount; //Счетчик монет
    public Text bonusCount;
    public Text speedometer1; //Счетчик оборотов
    public Text speedometer2; //Счетчик скорости
    public Text distance; //Текст дистанции
    public Text Record; //Текст рекорда
    public Text debugZ;
    public Text cSpeedText; //Текст средней скорости
    public Text fuelText;
    int coinsCountOnLevel; //Количество монет на уровне
    Rigidbody2D speedOfCar;

    /// <summary>
    /// Coin thresholds for one, two and three stars, filled by LoadLevel and compared with
    /// cs.coinsInt in Win.
    /// </summary>
    int[] levelTask = new int[3]; //Массив с заданиями уровня

    /// <summary>
    /// Static, so a value set through SetLevel or NextLevel survives a scene load. It is 1-based,
    /// because LoadLevel takes LEVELS child LevelNumber - 1, and it is part of every per-level
    /// PlayerPrefs key.
    /// </summary>
    public static int LevelNumber; // Номер уровня
    public Image[] stars; //Массив со звездами

    int currentCarId;

    public GameObject pp; //Пауза
    public GameObject LosePanel; //Меню проигрыша
    public GameObject GamePanel; //Меню игры
    public GameObject WinPanel; //Меню победы

    WheelJoint2D CarsTire; //Колесо автомобиля
    GameObject FinishSpot; //  Точка Финиша

    /// <summary>
    /// Goes negative once the car is past the finish.
    /// </summary>
    float finishOffset; //Дистанция до финишной точки
    float mapsLength; // Длина уровня
    float record; //Рекорд с конкретного уровня
    float currentDistance; // Текущая дистанция

    /// <summary>
    /// Children of "Benzino" in hierarchy order. currentFuel indexes the next one and equals Length
    /// once all of them have been passed.
    /// </summary>
    GameObject[] FuelOnMap;
    /// <summary>
    /// After a collapse in MeanSpeed, the first entry is the previous mean, so it counts as a
    /// single sample.
    /// </summary>
    List<float> speeds = new List<float>();
    Image MapProgressBar; // Полоса прогресса
    Image MapRecordBar; // Полоса с рекордом

    Transform Map;
    Transform BG;

    bool isPaused = false; //Поставлена ли игра на паузу
    bool coinsAdded = false; //Добавлены ли монеты(чтобы из-за многократного закидывания менюшки монеты не суммировались при одной игре)
    /// <summary>
    /// Set once this run passes the stored record; only then does Lose overwrite the record.
    /// </summary>
    bool isRecord = false;

    int currentFuel = 0;
    /// <summary>
    /// Dollar price of the next continue. ContinueTheGame doubles it (1, 2, 4 within one scene),
    /// and a scene reload sets it back to 1.
    /// </summary>
    int continueCost = 1;

    void Start() {
        // The key is only ever set, so the tutorial appears on the first level start only and is
        // destroyed 8 seconds later.
        if (!PlayerPrefs.HasKey("Tutorial")) {
            tutorial.gameObject.SetActive(true);
            Destroy(tutorial, 8.0f);
            PlayerPrefs.SetInt("Tutorial", 1);
        }

        // On a level's first play, its star count and its record both start at 0.
        if (!PlayerPrefs.HasKey("Level" + LevelNumber + "Record")) {
            PlayerPrefs.SetInt("Level" + LevelNumber, 0);
            PlayerPrefs.SetInt("Level" + LevelNumber + "Record", 0);
        }

        // GetInt gives 0 for a missing key, so with no saved choice the first car in Cars is used.
        currentCarId = PlayerPrefs.GetInt("Car");
        currentCar = Cars[currentCarId];
        Cars[currentCarId].gameObject.SetActive(true);

        record = PlayerPrefs.GetInt("Level" + LevelNumber + "Record");
        Record = GameObject.Find("record").GetComponent<Text>();
        // Under the first child of Interface, child 2 of MapProgress is the progress fill and
        // child 1 is the record fill.
        MapProgressBar = GameObject.Find("Interface").transform.GetChild(0).FindChild("MapProgress").GetChild(2).GetComponent<Image>();
        MapRecordBar = GameObject.Find("Interface").transform.GetChild(0).FindChild("MapProgress").GetChild(1).GetComponent<Image>();

        Record.text = record.ToString();

        // Activates this level and sets the star thresholds; the Finish and Benzino lookups below
        // come after it.
        LoadLevel();

        CarsTire = currentCar.transform.GetChild(0).GetComponent<WheelJoint2D>();
        speedOfCar = Cars[currentCarId].transform.GetChild(0).GetComponent<Rigidbody2D>();
        FinishSpot = GameObject.Find("Finish");

        sc = GetComponent<SmoothCamera>();
        cs = currentCar.transform.GetChild(0).GetComponent<CarScript>();

        currentCar.SetActive(true);
        sc.target = currentCar.transform;
        sc.sc = currentCar.transform.GetChild(0).GetComponent<WheelJoint2D>();

        // Measured once from the car root's start x: a finish at 250 and a car at 10 give 240.
        mapsLength = FinishSpot.transform.position.x - Cars[currentCarId].transform.position.x;

        FuelOnMap = new GameObject[GameObject.Find("Benzino").transform.childCount];

        for (int i = 0; i < FuelOnMap.Length; i++) {
            FuelOnMap[i] = GameObject.Find("Benzino").transform.GetChild(i).gameObject;
        }

        currentFuel = 0;

        // Shows the stored record as a share of the track, so a record of 120 on a 240 track fills
        // half the bar.
        MapRecordBar.fillAmount = record / mapsLength;
        MeanSpeed();
    }

    /// <summary>
    /// Win and Lose leave Time.timeScale at 0, and NextLevel reloads without resetting it, so
    /// normal time is restored here at every scene start.
    /// </summary>
    void Awake() {
        if (Time.timeScale != 1.0f)
            Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Each call appends the current speed from speedometer2 and shows the truncated mean of all
    /// samples. Once more than 63 are stored, the list collapses to its mean and no new sample is
    /// taken on that call. Invoke runs on scaled time, so the loop stalls while the game is paused.
    /// </summary>
    void MeanSpeed() {
        if (speeds.Count > 63) {
            float sum = 0;
            for (int i = 0; i < speeds.Count; i++) {
                sum += speeds[i];
            }

            // The cast truncates: samples 40 and 51 show 45.
            float mean = (int)(sum / speeds.Count);

            speeds.Clear();
            speeds.Add(mean);

            cSpeedText.text = mean.ToString();
            Invoke("MeanSpeed", 0.3f);
        }
        else {
            speeds.Add(float.Parse(speedometer2.text));
            float sum = 0;
            for (int i = 0; i < speeds.Count; i++) {
                sum += speeds[i];
            }

            float mean = (int)(sum / speeds.Count);

            cSpeedText.text = mean.ToString();
            Invoke("MeanSpeed", 0.3f);
        }
    }

    /// <summary>
    /// Sets the static level number that the next Start of this class reads.
    /// </summary>
    public static void SetLevel(int level) {
        LevelNumber = level;
    }

    /// <summary>
    /// Moves the fuel readout to the next pickup and stops at FuelOnMap.Length, the value that
    /// makes Update show "-".
    /// </summary>
    public void IncFuel() {
        if (currentFuel != FuelOnMap.Length)
            currentFuel++;
    }

    void Update() {
        // Shows pickup x minus car x: a pickup at 80 with the car at 50 shows 30, and the value
        // goes negative after the car passes it.
        if (currentFuel != FuelOnMap.Length)
            fuelText.text = "" + (int)-(currentCar.transform.GetChild(0).position.x - FuelOnMap[currentFuel].transform.position.x);
        else
            fuelText.text = "-";

        // Measures from the root's first child, while mapsLength was measured from the root.
        finishOffset = FinishSpot.transform.position.x - Cars[currentCarId].transform.GetChild(0).position.x;
        currentDistance = mapsLength - finishOffset;
        // With mapsLength 240 and 60 still to go, the distance is 180 and the bar is 0.75 full.
        MapProgressBar.fillAmount = currentDistance / mapsLength;

        // While the truncated distance is beyond the stored record, the Record text follows the
        // car.
        if ((int)currentDistance > record) {
            Record.text = "" + (int)currentDistance;
            if (!isRecord)
                isRecord = true;
        }

        // Past the finish the offset is negative, so the distance text keeps its last value.
        if (finishOffset >= 0.0f)
            distance.text = ((int)currentDistance).ToString() + "/" + ((int)mapsLength).ToString();

        // Motor speed times 3 and horizontal velocity times 30, each made absolute and truncated
        // to an integer.
        speedometer1.text = "" + (int)Mathf.Abs(CarsTire.motor.motorSpeed * 3);
        speedometer2.text = "" + (int)Mathf.Abs(speedOfCar.velocity.x * 30);

        // Escape pauses unless the finish panel is up, and resumes when the game is already
        // paused.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPaused && !cs.FinishPanel.activeSelf) {
            pauseOn();
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && isPaused) {
            _continue();
        }
    }

    /// <summary>
    /// Writes the local z of Map and BG into debugZ each time the pause menu opens.
    /// </summary>
    void GetCord() {
        Map = GameObject.Find("Map").transform;
        BG = GameObject.Find("BG").transform;

        debugZ.text = "BG: " + BG.localPosition.z + " Map: " + Map.localPosition.z;
    }

    public void pauseOn() {
        if (!cs.FinishPanel.activeSelf) {
            GamePanel.gameObject.SetActive(false);
            GetCord();
            pp.SetActive(true);
            // A time scale of 0 stops physics and the MeanSpeed loop until _continue or a scene
            // start sets it back to 1.
            Time.timeScale = 0.0f;
            isPaused = true;
        }
    }

    public void _continue() {
        pp.SetActive(false);
        GamePanel.gameObject.SetActive(true);
        Time.timeScale = 1.0f;
        isPaused = false;
    }

    /// <summary>
    /// Reloads build index 1, the same scene NextLevel uses, keeping the current LevelNumber.
    /// </summary>
    public void RestartTheLevel() {
        pp.SetActive(false);
        Time.timeScale = 1.0f;
        isPaused = false;
        SceneManager.LoadScene(1);
    }

    public void gotomenu() {
        Time.timeScale = 1.0f;

        // Banks the collected coins only if Win or Lose has not already done so; no bonus is added
        // on this path.
        if (!coinsAdded) {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + cs.coinsInt);
            coinsAdded = true;
        }
        SceneManager.LoadScene("Menu");
    }

    void LoadLevel() { //Загружаем уровень
        // FindGameObjectsWithTag below returns only active objects, so the level must be switched
        // on before its coins are counted.
        GameObject.Find("LEVELS").transform.GetChild(LevelNumber - 1).gameObject.SetActive(true); //Включаем сначала дефолтный объект, а уже от него и работаем(Child level <=> LEVEL_LEVEL)
        GameObject[] coins = GameObject.FindGameObjectsWithTag("coins"); //Подсчитываем количество монет
        coinsCountOnLevel = coins.Length;

        // Integer division: 10 coins give thresholds 3, 6 and 8, and with no coins levelTask[2] is
        // -2.
        levelTask[0] = coinsCountOnLevel / 3; //Количество монеток до 1 звезды
        levelTask[1] = 2 * coinsCountOnLevel / 3; //Количество монеток до 2 звезд
        levelTask[2] = coinsCountOnLevel - 2; //Количество монеток до 3 звезд

        print(coinsCountOnLevel + ": " + levelTask[0] + "_" + levelTask[1] + "_" + levelTask[2]);
    }

    public void ContinueTheGame() { //Продолжить игру
        Time.timeScale = 1.0f;
        // Motors are zeroed and the control buttons cleared, so input held at the moment of loss
        // does not keep the car driving.
        cs.frontWheel.motorSpeed = 0.0f;
        cs.backWheel.motorSpeed = 0.0f;
        cs.ControlCar[0].clickedIs = false;
        cs.ControlCar[1].clickedIs = false;
        // Lose enables Continue only when Dollars covers continueCost, so this charges the current
        // price before it doubles.
        PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - continueCost);
        continueCost *= 2;
        // The loss banked the coins and its bonus; they are taken back so that the run's end banks
        // them once.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - cs.coinsInt - int.Parse(LosePanel.transform.FindChild("Bonus").GetComponent<Text>().text));
        coinsAdded = false;
        cs.currentFuel = cs.fuelSize * 3f / 4f; //Хп топлива до 75%
        cs.gameObject.transform.localRotation = Quaternion.identity; //переворачиваем машину
        LosePanel.gameObject.SetActive(false);
        GamePanel.gameObject.SetActive(true);
        if (!cs.gameObject.activeInHierarchy)
            cs.gameObject.SetActive(true);
    }

    /// <summary>
    /// Stores the full track length as the record, grades stars, shows the win panel and banks
    /// coins plus the speed bonus.
    /// </summary>
    public void Win() {
        Time.timeScale = 0.0f;

        PlayerPrefs.SetInt("Level" + LevelNumber + "Record", (int)mapsLength);

        for (int i = 0; i < cs.ControlCar.Length; i++) {
            cs.ControlCar[i].clickedIs = false;
            cs.ControlCar[i].gameObject.SetActive(false);
        }

        // The branches only ever raise the stored star count: 3 is always written, 2 only over a
        // value other than 3, and 1 only over 0 or 1. Below levelTask[0], nothing changes.
        if (cs.coinsInt >= levelTask[2]) {
            for (int i = 0; i < stars.Length; i++) //3 звезды за уровень
                stars[i].color = new Color(stars[i].color.r, stars[i].color.g, stars[i].color.b, 255.0f);
            PlayerPrefs.SetInt("Level" + LevelNumber, 3);
        }
        else if (cs.coinsInt >= levelTask[1] && cs.coinsInt < levelTask[2]) {
            for (int i = 0; i < 2; i++) //2 звезды
                stars[i].color = new Color(stars[i].color.r, stars[i].color.g, stars[i].color.b, 255.0f);

            if (PlayerPrefs.GetInt("Level" + LevelNumber) != 3)
                PlayerPrefs.SetInt("Level" + LevelNumber, 2);
        }
        else if (cs.coinsInt >= levelTask[0] && cs.coinsInt < levelTask[1]) {
            stars[0].color = new Color(stars[0].color.r, stars[0].color.g, stars[0].color.b, 255.0f); //1 звезда
            if (PlayerPrefs.GetInt("Level" + LevelNumber) != 3 && PlayerPrefs.GetInt("Level" + LevelNumber) != 2)
                PlayerPrefs.SetInt("Level" + LevelNumber, 1);
        }

        coinsCount = WinPanel.transform.FindChild("Score").GetComponent<Text>();
        bonusCount = WinPanel.transform.FindChild("Bonus").GetComponent<Text>();

        coinsCount.text = cs.coinsInt.ToString();
        // The bonus scales the coins by mean speed over 150: a mean of 75 with 8 coins gives 4
        // after truncation.
        int bonus = (int)((float.Parse(cSpeedText.text) / 150f) * cs.coinsInt);
        bonusCount.text = bonus.ToString();

        WinPanel.gameObject.SetActive(true);

        WinPanel.transform.FindChild("Score").GetComponent<Text>().text = cs.coinsInt.ToString();
        WinPanel.transform.FindChild("Bonus").GetComponent<Text>().text = bonus.ToString();

        GamePanel.gameObject.SetActive(false);

        if (!coinsAdded) {
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + cs.coinsInt + bonus));
            coinsAdded = true;
        }
    }

    public void Lose() {
        Time.timeScale = 0.0f;
        // The record is saved only if this run beat it, as the truncated distance reached.
        if (isRecord) {
            PlayerPrefs.SetInt("Level" + LevelNumber + "Record", (int)currentDistance);
        }
        Button ContinueButton = LosePanel.transform.FindChild("Continue").GetComponent<Button>();
        // Shows the current continue price, then reads it back from that text to compare it with
        // Dollars.
        ContinueButton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "" + continueCost;
        if (PlayerPrefs.GetInt("Dollars") >= int.Parse(ContinueButton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text))
            ContinueButton.interactable = true;
        else
            ContinueButton.interactable = false;

        coinsCount = LosePanel.transform.FindChild("Score").GetComponent<Text>();
        bonusCount = LosePanel.transform.FindChild("Bonus").GetComponent<Text>();

        // These labelled texts are overwritten below with bare numbers. ContinueTheGame parses the
        // Bonus text, so that text has to end up as a plain integer.
        coinsCount.text = "Собрано монет: " + cs.coinsInt.ToString();

        int bonus = (int)((float.Parse(cSpeedText.text) / 150f) * cs.coinsInt);
        bonusCount.text = "Бонус: " + bonus;

        print("Bonus" + bonus);

        LosePanel.gameObject.SetActive(true);

        LosePanel.transform.FindChild("Score").GetComponent<Text>().text = cs.coinsInt.ToString();
        LosePanel.transform.FindChild("Bonus").GetComponent<Text>().text = bonus.ToString();

        GamePanel.gameObject.SetActive(false);

        if (!coinsAdded) {
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + cs.coinsInt + bonus));
            coinsAdded = true;
        }
    }

    public void NextLevel() {
        // The incremented static survives the reload of scene 1, so Start activates the next
        // LEVELS child; Awake resets the time scale that Win set to 0.
        LevelNumber++;
        SceneManager.LoadScene(1);
    }

    public void Menu() {
        SceneManager.LoadScene(0);
    }

    private void OnApplicationQuit() {
        // DateTime.ToString uses the current culture's format, so the stored text depends on the
        // device settings.
        DateTime now = DateTime.Now;
        PlayerPrefs.SetString("LastTimePlayed", now.ToString());
    }
}
