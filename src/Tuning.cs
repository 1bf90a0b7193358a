/*
 * Drives the garage panel: picks the active car and buys part upgrades with coins, persisting both
 * in PlayerPrefs. Each car's upgrades live under "Tuning" plus the car id as six integer levels
 * joined by 'f', in the order Motor, transmission, brake, nitro, benzino, tire. OpenTuningPanel
 * must run before TuningCar, because it sets tuningingCar, the car that purchases apply to; both
 * end by refreshing price labels through CostUpdate. ChangeCar writes the "Car" key and disables
 * that car's TAKE button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tuning : MonoBehaviour {
	private Transform TuningPanel;
	private Transform detailsPanel;
	private Transform carsPanel;
    public AudioClip buySound;
	/// <summary>
	/// Car whose upgrades TuningCar edits; it is set only by OpenTuningPanel and is 0 until that
	/// runs.
	/// </summary>
	private int tuningingCar;
    /// <summary>
    /// Separator between the six levels in each stored tuning string, for example "2f0f5f1f0f3".
    /// </summary>
    private char del = 'f';
	/// <summary>
	/// Highest level a part can reach, matching the five entries in each cost array and in
	/// tuningProgress.
	/// </summary>
	private int maxTuning = 5;
	/// <summary>
	/// Number of car entries under ScollRectCars that SetOffCurrentCarTakeButton resets.
	/// </summary>
	private int carsCount = 5;
	/// <summary>
	/// Price of the next upgrade, indexed by current level: a motor at level 0 pays 650 to reach
	/// level 1, and at level 4 pays 3000 to reach 5. The other cost arrays use the same indexing.
	/// </summary>
	private int[] costMotor = {650,1100,1750,2200,3000};
	private int[] costTransmission = {400,1000,1500,2200,2850};
	private int[] costBrake = {250,400,850,1200,1650};
	private int[] costNitro = {350,700,1300,1950,2600};
	private int[] costBenzino = {300,750,1500,2200,2800};
	private int[] costTires = {275,550,780,1150,1500};
	/// <summary>
	/// Bar fill for levels 1 to 5, indexed by level minus one; level 0 is drawn as 0.1 in
	/// OpenTuningPanel.
	/// </summary>
	private float[] tuningProgress = {0.2F, 0.4F, 0.6F, 0.8F, 1.0F};
	/// <summary>
	/// Car selected for driving, loaded from "Car"; PlayerPrefs.GetInt returns 0 when the key is
	/// absent.
	/// </summary>
	private int currentCar = 0;

	/// <summary>
	/// Child 0 of this panel is the parts panel and child 1 the car list. The TAKE buttons are set
	/// up here so the stored car already shows as chosen.
	/// </summary>
	void Awake()
	{
		TuningPanel = transform;
		detailsPanel = TuningPanel.GetChild (0);
		carsPanel = TuningPanel.GetChild (1);
		currentCar = PlayerPrefs.GetInt ("Car");
		SetOffCurrentCarTakeButton (currentCar);
	}

	/// <summary>
	/// For each of the six parts, writes under child 1 of the part's entry either the price of its
	/// next level or the fixed max label once the level reaches maxTuning. carforT must hold six
	/// numeric strings, or indexing or int.Parse throws.
	/// </summary>
	private void CostUpdate(string[] carforT)
	{
		if (int.Parse (carforT [0]) < maxTuning)
			detailsPanel.GetChild (0).Find ("Motor").GetChild (1).GetComponent<Text> ().text = costMotor [int.Parse (carforT [0])].ToString ();
		else
			detailsPanel.GetChild (0).Find ("Motor").GetChild (1).GetComponent<Text> ().text = "Макс.";

		if (int.Parse (carforT [1]) < maxTuning)
			detailsPanel.GetChild (0).Find ("transmission").GetChild (1).GetComponent<Text> ().text = costTransmission [int.Parse (carforT [1])].ToString ();
		else
			detailsPanel.GetChild (0).Find ("transmission").GetChild (1).GetComponent<Text> ().text = "Макс.";

        if (int.Parse (carforT [2]) < maxTuning)
			detailsPanel.GetChild (0).Find ("brake").GetChild (1).GetComponent<Text> ().text = costBrake [int.Parse (carforT [2])].ToString ();
		else
			detailsPanel.GetChild (0).Find ("brake").GetChild (1).GetComponent<Text> ().text = "Макс.";

		if (int.Parse (carforT [3]) < maxTuning)
			detailsPanel.GetChild (0).Find ("nitro").GetChild (1).GetComponent<Text> ().text = costNitro [int.Parse (carforT [3])].ToString ();
		else
			detailsPanel.GetChild (0).Find ("nitro").GetChild (1).GetComponent<Text> ().text = "Макс.";

		if (int.Parse (carforT [4]) < maxTuning)
			detailsPanel.GetChild (0).Find ("benzino").GetChild (1).GetComponent<Text> ().text = costBenzino [int.Parse (carforT [4])].ToString ();
		else
			detailsPanel.GetChild (0).Find ("benzino").GetChild (1).GetComponent<Text> ().text = "Макс.";

		if (int.Parse (carforT [5]) < maxTuning)
			detailsPanel.GetChild (0).Find ("tire").GetChild (1).GetComponent<Text> ().text = costTires [int.Parse (carforT [5])].ToString ();
		else
			detailsPanel.GetChild (0).Find ("tire").GetChild (1).GetComponent<Text> ().text = "Макс.";

	}


	/// <summary>
	/// Buys one level of part carPart (0 Motor through 5 tire) for tuningingCar. The buy goes
	/// through only if the next level is at most maxTuning and Coins covers its price. It then
	/// rebuilds the string, deducts coins, updates the bar and plays buySound if Sound.Enabled.
	/// Example: a level-2 brake with 1000 coins costs costBrake[2] = 850 to reach level 3, leaving
	/// 150 coins and a fill of 0.6.
	/// </summary>
	public void TuningCar(int carPart)
	{
		
		// The rebuilt string below joins all six parts, so the stored value must hold six fields.
		string[] carforTuning = PlayerPrefs.GetString ("Tuning" + tuningingCar).Split (del);
		switch (carPart) {
		case 0:
			int newTuningProgress = int.Parse (carforTuning [carPart]) + 1;
			// At level 5 the first test fails and short-circuits, so costMotor is never indexed at
			// 5.
			if (newTuningProgress <= maxTuning && PlayerPrefs.GetInt ("Coins") >= costMotor[newTuningProgress - 1]) {
				carforTuning [carPart] = newTuningProgress.ToString();
				string newTune = carforTuning [0] + del + 
					carforTuning [1] + del + 
					carforTuning [2] + del +
					carforTuning [3] + del +
					carforTuning [4] + del +
					carforTuning [5];
				PlayerPrefs.SetString ("Tuning" + tuningingCar, newTune);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - costMotor [newTuningProgress - 1]);
				detailsPanel.GetChild (0).Find ("Motor").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [newTuningProgress - 1];
				if (Sound.Enabled)
					GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (buySound);
			}
			// PlayerPrefs.Save runs whether or not the purchase happened; print logs the stored
			// string.
			Save ();
			print ( PlayerPrefs.GetString ("Tuning" + tuningingCar));
			break;
		// Cases 1 to 5 repeat the Motor logic with their own cost array and child name.
		case 1:
            int newTuningProgress2 = int.Parse (carforTuning [carPart]) + 1;
			if (newTuningProgress2 <= maxTuning && PlayerPrefs.GetInt ("Coins") >= costTransmission[newTuningProgress2 - 1]) {
				carforTuning [carPart] = newTuningProgress2.ToString();
				string newTune = carforTuning [0] + del + 
					carforTuning [1] + del + 
					carforTuning [2] + del +
					carforTuning [3] + del +
					carforTuning [4] + del +
					carforTuning [5];
				PlayerPrefs.SetString ("Tuning" + tuningingCar, newTune);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - costTransmission [newTuningProgress2 - 1]);
				detailsPanel.GetChild (0).Find ("transmission").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [newTuningProgress2 - 1];
                if (Sound.Enabled)
                    GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (buySound);
            }
			Save ();
			print ( PlayerPrefs.GetString ("Tuning" + tuningingCar));
			break;
		case 2:
            int newTuningProgress3 = int.Parse (carforTuning [carPart]) + 1;
			if (newTuningProgress3 <= maxTuning && PlayerPrefs.GetInt ("Coins") >= costBrake[newTuningProgress3 - 1]) {
				carforTuning [carPart] = newTuningProgress3.ToString();
				string newTune = carforTuning [0] + del + 
					carforTuning [1] + del + 
					carforTuning [2] + del +
					carforTuning [3] + del +
					carforTuning [4] + del +
					carforTuning [5];
				PlayerPrefs.SetString ("Tuning" + tuningingCar, newTune);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - costBrake [newTuningProgress3 - 1]);
				detailsPanel.GetChild (0).Find ("brake").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [newTuningProgress3 - 1];
				if (Sound.Enabled)
					GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (buySound);
			}
			Save ();
			print ( PlayerPrefs.GetString ("Tuning" + tuningingCar));

			break;
		case 3:
            int newTuningProgress4 = int.Parse (carforTuning [carPart]) + 1;
			if (newTuningProgress4 <= maxTuning && PlayerPrefs.GetInt ("Coins") >= costNitro[newTuningProgress4 - 1]) {
				carforTuning [carPart] = newTuningProgress4.ToString();
				string newTune = carforTuning [0] + del + 
					carforTuning [1] + del + 
					carforTuning [2] + del +
					carforTuning [3] + del +
					carforTuning [4] + del +
					carforTuning [5];
				PlayerPrefs.SetString ("Tuning" + tuningingCar, newTune);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - costNitro [newTuningProgress4 - 1]);
				detailsPanel.GetChild (0).Find ("nitro").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [newTuningProgress4 - 1];
				if (Sound.Enabled)
					GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (buySound);
			}
			Save ();
			print ( PlayerPrefs.GetString ("Tuning" + tuningingCar));
			break;
		case 4:
            int newTuningProgress5 = int.Parse (carforTuning [carPart]) + 1;
			if (newTuningProgress5 <= maxTuning && PlayerPrefs.GetInt ("Coins") >= costBenzino[newTuningProgress5 - 1]) {
				carforTuning [carPart] = newTuningProgress5.ToString();
				string newTune = carforTuning [0] + del + 
					carforTuning [1] + del + 
					carforTuning [2] + del +
					carforTuning [3] + del +
					carforTuning [4] + del +
					carforTuning [5];
				PlayerPrefs.SetString ("Tuning" + tuningingCar, newTune);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - costBenzino [newTuningProgress5 - 1]);
				detailsPanel.GetChild (0).Find ("benzino").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [newTuningProgress5 - 1];
				if (Sound.Enabled)
					GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (buySound);
			}
			Save ();
			print ( PlayerPrefs.GetString ("Tuning" + tuningingCar));
			break;
		case 5:
            int newTuningProgress6 = int.Parse (carforTuning [carPart]) + 1;
			if (newTuningProgress6 <= maxTuning && PlayerPrefs.GetInt ("Coins") >= costTires[newTuningProgress6-1]) {
				carforTuning [carPart] = newTuningProgress6.ToString();
				string newTune = carforTuning [0] + del + 
					carforTuning [1] + del + 
					carforTuning [2] + del +
					carforTuning [3] + del +
					carforTuning [4] + del +
					carforTuning [5];
				PlayerPrefs.SetString ("Tuning" + tuningingCar, newTune);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - costTires [newTuningProgress6 - 1]);
				detailsPanel.GetChild (0).Find ("tire").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [newTuningProgress6 - 1];
				if (Sound.Enabled)
					GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (buySound);
			}
			Save ();
			print ( PlayerPrefs.GetString ("Tuning" + tuningingCar));
			break;

		};
		// Runs after every call, so a label switches to the next level's cost or to the max label
		// right after a buy.
		CostUpdate (carforTuning);
	}
	/// <summary>
	/// Writes pending PlayerPrefs changes to persistent storage.
	/// </summary>
	private void Save()
	{
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Makes carId the car to drive, stores it under "Car" and refreshes the TAKE buttons;
	/// tuningingCar is left unchanged.
	/// </summary>
	public void ChangeCar(int carId)
	{
		PlayerPrefs.SetInt ("Car", carId);
		currentCar = carId;
		SetOffCurrentCarTakeButton (carId);
	}

	/// <summary>
	/// First re-enables and relabels every car's TAKE button, then disables and relabels the one
	/// for carId. With carId below carsCount, exactly one button ends up non-interactive. Each
	/// label text is set and then passed to LanguageMenu.SetChangeButtonText.
	/// </summary>
	private void SetOffCurrentCarTakeButton(int carId)
	{
		for(int i= 0 ; i<carsCount;i++)
        {
            // Path: ScollRectCars, its first child, entry i, then the TAKE button.
            var anotherCar = transform.FindChild ("ScollRectCars").GetChild (0).GetChild (i).FindChild ("TAKE").GetComponent<Button> ();
            anotherCar.interactable = true;
            anotherCar.transform.GetChild(0).GetComponent<Text>().text = "Выбрать";
            LanguageMenu.SetChangeButtonText(anotherCar.transform.GetChild(0).GetComponent<Text>());
        }
        var currentCarB = transform.FindChild ("ScollRectCars").GetChild (0).GetChild (carId).FindChild ("TAKE").GetComponent<Button> ();
        currentCarB.interactable = false;
        currentCarB.transform.GetChild(0).GetComponent<Text>().text = "Текущая";
        LanguageMenu.SetChangeButtonText(currentCarB.transform.GetChild(0).GetComponent<Text>());
    }

    /// <summary>
    /// Loads carId's six levels and sets each part's bar to tuningProgress[level - 1], or to 0.1 at
    /// level 0 so the bar is not empty. It then refreshes prices, swaps the car list for the parts
    /// panel and records carId for later TuningCar calls.
    /// </summary>
    public void OpenTuningPanel(int carId)
	{
		string[] tune = PlayerPrefs.GetString ("Tuning" + carId).Split (del);
		if (int.Parse (tune [0]) > 0)
			detailsPanel.GetChild (0).Find ("Motor").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [int.Parse (tune [0])-1];
		else
			detailsPanel.GetChild (0).Find ("Motor").GetChild (0).GetComponent<Image>().fillAmount = 0.1f;

		if (int.Parse (tune [1]) > 0)
			detailsPanel.GetChild (0).Find ("transmission").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [int.Parse (tune [1])-1];
		else
			detailsPanel.GetChild (0).Find ("transmission").GetChild (0).GetComponent<Image>().fillAmount = 0.1f;

		if (int.Parse (tune [2]) > 0)
			detailsPanel.GetChild (0).Find ("brake").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [int.Parse (tune [2])-1];
		else
			detailsPanel.GetChild (0).Find ("brake").GetChild (0).GetComponent<Image>().fillAmount = 0.1f;

		if (int.Parse (tune [3]) > 0)
			detailsPanel.GetChild (0).Find ("nitro").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [int.Parse (tune [3])-1];
		else
			detailsPanel.GetChild (0).Find ("nitro").GetChild (0).GetComponent<Image>().fillAmount = 0.1f;

		if (int.Parse (tune [4]) > 0)
			detailsPanel.GetChild (0).Find ("benzino").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [int.Parse (tune [4])-1];
		else
			detailsPanel.GetChild (0).Find ("benzino").GetChild (0).GetComponent<Image>().fillAmount = 0.1f;

		if (int.Parse (tune [5]) > 0)
			detailsPanel.GetChild (0).Find ("tire").GetChild (0).GetComponent<Image>().fillAmount = tuningProgress [int.Parse (tune [5])-1];
		else
			detailsPanel.GetChild (0).Find ("tire").GetChild (0).GetComponent<Image>().fillAmount = 0.1f;

		CostUpdate (tune);

		carsPanel.gameObject.SetActive (false);
		detailsPanel.gameObject.SetActive (true);

		// Assigned last, so if parsing above throws, the previously opened car stays the purchase
		// target.
		tuningingCar = carId;
	}
}
