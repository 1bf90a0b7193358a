/*
 * Localizes the menu UI once at start-up. It picks a language from Application.systemLanguage and
 * writes fixed strings into Text components, reached by hard-coded child-index paths under the
 * object named Canvas. Awake first sets the static isEnglish flag, which puts English in one group
 * with many other system languages. It then runs at most one of five branches: Ukrainian, the
 * isEnglish group, French, German or Portuguese; any other language leaves the scene's own text as
 * it was. The static SetChangeButtonText later relabels a single caption using the same language
 * order and the same flag, so it relies on an Awake having set isEnglish earlier in the session.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hierarchy under Canvas is addressed by sibling position, not by name, except for the title,
/// howToOpen and record labels. Reordering, adding or removing siblings in the scene therefore
/// changes which object every path reaches. Each of the five language branches repeats the same
/// paths, so any layout change must be mirrored in all of them.
/// </summary>
public class LanguageMenu : MonoBehaviour
{
	/// <summary>
	/// Root object looked up by name in Awake; every path below starts from its transform.
	/// </summary>
	private GameObject Canvas;
	/// <summary>
	/// Static, so every instance shares it and the static SetChangeButtonText can read it. It
	/// starts false and keeps the value the last Awake wrote, including across scene loads, until
	/// another Awake recomputes it.
	/// </summary>
	public static bool isEnglish = false;

	/// <summary>
	/// Unity calls Awake once when the component loads, before Start runs on the scene's objects.
	/// The translated strings are therefore in place before those Start methods run and before the
	/// first frame is drawn.
	/// </summary>
	void Awake ()
	{
		// GameObject.Find returns null when no active object is named "Canvas", and the first
		// GetChild below then throws.
		Canvas = GameObject.Find ("Canvas");
		// The isEnglish group covers English, many other languages and Unknown, and all of them
		// get the English strings. Ukrainian, French, German and Portuguese are not in the list,
		// so they leave isEnglish false and reach their own branches below. A language in neither
		// set, such as Russian, matches no branch at all.
		if (Application.systemLanguage == SystemLanguage.English || Application.systemLanguage == SystemLanguage.Afrikaans || Application.systemLanguage == SystemLanguage.Arabic || Application.systemLanguage == SystemLanguage.Basque || Application.systemLanguage == SystemLanguage.Bulgarian || Application.systemLanguage == SystemLanguage.Catalan || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Czech || Application.systemLanguage == SystemLanguage.Danish || Application.systemLanguage == SystemLanguage.Dutch || Application.systemLanguage == SystemLanguage.Estonian || Application.systemLanguage == SystemLanguage.Faroese || Application.systemLanguage == SystemLanguage.Finnish || Application.systemLanguage == SystemLanguage.Greek || Application.systemLanguage == SystemLanguage.Hebrew || Application.systemLanguage == SystemLanguage.Hungarian || Application.systemLanguage == SystemLanguage.Icelandic || Application.systemLanguage == SystemLanguage.Indonesian || Application.systemLanguage == SystemLanguage.Italian || Application.systemLanguage == SystemLanguage.Japanese || Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Lithuanian || Application.systemLanguage == SystemLanguage.Norwegian || Application.systemLanguage == SystemLanguage.Polish || Application.systemLanguage == SystemLanguage.Romanian || Application.systemLanguage == SystemLanguage.SerboCroatian || Application.systemLanguage == SystemLanguage.Slovak || Application.systemLanguage == SystemLanguage.Slovenian || Application.systemLanguage == SystemLanguage.Spanish || Application.systemLanguage == SystemLanguage.Swedish || Application.systemLanguage == SystemLanguage.Thai || Application.systemLanguage == SystemLanguage.Turkish || Application.systemLanguage == SystemLanguage.Vietnamese || Application.systemLanguage == SystemLanguage.Unknown)
		{
			isEnglish = true;
		} 
		else
		{
			// Written explicitly so that a non-English result from this Awake replaces a true
			// value still held in the static field from an earlier Awake.
			isEnglish = false;
		}
		// Ukrainian is tested before isEnglish. The two cannot both hold, because Ukrainian is
		// absent from the list above, so this order only matters if that list changes.
		if (Application.systemLanguage == SystemLanguage.Ukrainian) 
		{
			// Canvas child 1 → child 2 holds five buttons, indices 0 to 4, and each button's label
			// is its child 0. Judging by the strings, the order is maps, garage, shop, bonus,
			// exit, and every branch keeps it.
			Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Мапи";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Гараж";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Магазин";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Бонуси";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Вихід";

			// Canvas child 2 holds the panels addressed below by index. Under its child 0 → child
			// 1 → child 0 sit six map entries, 0 to 5. The entries are reached by index, but their
			// labels are found by name with FindChild. FindChild returns null when no child has
			// that name, and the following GetComponent call then throws.
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Гори 1";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Лісова місцевість";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Місто";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Зима";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Гори 2";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Вулкан";
			// Only entries 1 to 5 get a howToOpen text; entry 0 is not given one. The coin price
			// rises by 500 per entry, from 5000 for entry 1 to 7000 for entry 5. Each text quotes
			// the title of the previous entry: entry 2, for example, quotes entry 1's title.
			// Renaming a map title therefore means editing the quoted name here as well.
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 монет або пройти мапу\"Гори 1\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 монет або пройти мапу\"Лісова місцевість\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 монет або пройти мапу\"Місто\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 монет або пройти мапу\"Зима\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 монет або пройти мапу\"Гори 2\"";
			// Unlike the howToOpen texts, this loop covers all six entries, entry 0 included.
			for (int i = 0; i < 6; i++) 
			{
				// Only the prefix is set here, with a trailing space, for StarsDisplay to append
				// the record to.
				Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Рекорд: ";
			}
				
			// A single label deep under Canvas child 2 → child 2. The \n in the string makes the
			// Text component show the caption on two lines.
			Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Прибрати \n рекламу";

			// Text under the first child of Canvas child 2 → child 4, set once per Awake.
			Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Заходь щодня і отримуй бонуси!";

			// Six upgrade rows under child 1 → child 0 → child 0, indices 0 to 5. Each row's label
			// is its child 2, not child 0 as for the buttons above.
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Двигун";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Трансмісія";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Гальма";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Прискорювач";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Бензобак";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Шини";
			// Five car entries sit under child 1 → child 1 → child 0, indices 0 to 4, and in each
			// one child 1 → child 0 is the select caption. The test reads that caption as it
			// stands before this Awake changes it. Only the exact literal Выбрано counts as the
			// chosen state and gets the first word; any other text gets the second word. If
			// something rewrites these captions before this Awake runs, the literal no longer
			// matches and every entry gets the second word.
			for (int i = 0; i < 5; i++) 
			{
				if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано")) 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Обрано";
				} 
				else 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Обрати";
				}
			}

			// Gives the upgrade caption, child 2 → child 0, of all five car entries the same word.
			for (int i = 0; i < 5; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Прокачати";
			}

			// Lock hints are set only for car entries 1, 3 and 4. Entry 1's hint is child 3 →
			// child 0 and forms a full sentence. Entries 3 and 4 use child 3 → child 1, and their
			// text ends with a conjunction. The map names quoted here repeat the map titles set
			// above.
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Пройдіть мапу \"Лісова місцевість\"";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Пройдіть мапу \"Зима\" або";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text =  "Пройдіть мапу \"Гори 2\" або";

			// Canvas child 2 → child 3 is the group whose child 0 is this instructions text and
			// whose child 1 → child 0 holds the video entries used in the loop below.
			Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Дивись відео щодня для отримання бонусів. \nЩоб подивитися заблоковане відео, подивись спочатку інші.";

			// Loops over four bonus videos. Child 1 of each gets only the reward prefix.
			for (int i = 0; i < 4; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Нагорода: ";
			}

			// Canvas child 3 carries a Text component directly, with no deeper path.
			Canvas.transform.GetChild(3).GetComponent<Text>().text = "Завантаження...";
		} 
		else if (isEnglish) 
		{
			// English-group branch. It uses the same paths in the same order as the Ukrainian
			// branch; only the strings differ.
			Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Maps";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Garage";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Shop";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Bonus";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Exit";

			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Mountain 1";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Forest locality";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "City";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Winter";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Mountain 2";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Volcano";
			// Same pattern as the other branches: entries 1 to 5 only, prices from 5000 to 7000 in
			// steps of 500, each quoting the previous entry's English title.
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 coins or pass a map\"Mountain 1\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 coins or pass a map\"Forest locality\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 coins or pass a map\"City\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 coins or pass a map\"Winter\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 coins or pass a map\"Mountain 2\"";
			for (int i = 0; i < 6; i++) 
			{
				// Prefix with a trailing space, as in the other branches, so text appended later
				// stays separated.
				Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Record: ";
			}

			Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Hide \n an advertisement";

			Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Get in every day to get bonuses!";

			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Engine";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Transmission";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Brakes";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Accelerating";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Petrol tank";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Tires";
			for (int i = 0; i < 5; i++) 
			{
				// Still compares against the Cyrillic literal, because the branches are exclusive
				// and no code in this Awake has changed these captions before this point.
				if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано")) 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Selected";
				} 
				else 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Select";
				}
			}

			for (int i = 0; i < 5; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Upgrade";
			}

			// Hints for car entries 1, 3 and 4 only, at the same child paths as in the Ukrainian
			// branch.
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Pass a map \"Forest locality\"";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Pass a map \"Winter\" or";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text = "Pass a map \"Mountain 2\" or";

			Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Look video every day for the receipt of bonuses. \nTo look the blocked video, look other at first.";

			for (int i = 0; i < 4; i++) 
			{
				// Reward prefix with a trailing space on video entries 0 to 3.
				Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Reward: ";
			}

			// Loading caption on Canvas child 3, as in every branch.
			Canvas.transform.GetChild(3).GetComponent<Text>().text = "Loading...";
		} 
		else if (Application.systemLanguage == SystemLanguage.French) 
		{
			// French branch. It is reached only when the language is neither Ukrainian nor in the
			// isEnglish group, and it uses the same path layout as above.
			Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Un Cartes";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Un Garage";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Une Boutique";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Un Bonus";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Une Descente";

			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Un monts 1";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Un pays forestier";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Une cité";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Un hiver";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Un monts 2";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Un volcan";
			// Each text quotes the French title of the previous map as set just above, so the
			// quoted names must change together with those titles.
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "Un 5000 monnaies ou dépasser une carte\"Un monts 1\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "Un 5500 monnaies ou dépasser une carte\"Un pays forestier\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "Un 6000 monnaies ou dépasser une carte\"Une cité\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "Un 6500 monnaies ou dépasser une carte\"Un hiver\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "Un 7000 monnaies ou dépasser une carte\"Un monts 2\"";
			for (int i = 0; i < 6; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Un record: ";
			}

			Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Débarrasser \n un prospectus";

			Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Arrive journellement et encaisse un cadeau!";

			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Moteur";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Une boîte un commandes";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Un freins";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Un accélérateur";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Un bac une essence";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Un gouttières";
			for (int i = 0; i < 5; i++) 
			{
				// Same Cyrillic literal test on the caption before this Awake changes it; the two
				// words match the ones SetChangeButtonText uses for French.
				if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано")) 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Choisi";
				} 
				else 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Élire";
				}
			}

			for (int i = 0; i < 5; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Améliorer";
			}

			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Dépassent une carte \"Un pays forestier\"";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Dépassent une carte \"Un hiver\" ou";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text =  "Dépassent une carte \"Un monts 2\" ou";

			Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Regarde une vidéo journellement pour une réception un cadeaux. \nPour regarder une vidéo bouchée, regarde avant autre.";

			for (int i = 0; i < 4; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Une distinction: ";
			}

			// Loading caption; after it the French branch ends and Awake returns.
			Canvas.transform.GetChild(3).GetComponent<Text>().text = "un chargement...";
		} 
		else if (Application.systemLanguage == SystemLanguage.German) 
		{
			// German branch, reached only for German, with the same path layout as the other
			// branches.
			Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Karten";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Schuppen";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Kaufladen";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Gaben";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Ausgang";

			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "des Gebirges 1";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Waldsgegend";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Stadt";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Winter";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "des Gebirges 2";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Vulkan";
			// The quoted names repeat the German titles set just above, one entry back: entry 1
			// quotes entry 0's title, and so on.
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 Geldstücke oder zu durchmachen Karte\"des Gebirges 1\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 Geldstücke oder zu durchmachen Karte\"Waldsgegend\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 Geldstücke oder zu durchmachen Karte\"Stadt\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 Geldstücke oder zu durchmachen Karte\"Winter\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 Geldstücke oder zu durchmachen Karte\"des Gebirges 2\"";
			for (int i = 0; i < 6; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Höchstleistung: ";
			}

			Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Annonce \n zu abdecken";
			Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Hineingeh täglich und bekomm Gaben!";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Motor";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Dose der Abgaben";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Bremsen";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Beschleunigt";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Tank mit Benzin";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Schienen";
			for (int i = 0; i < 5; i++) 
			{
				// Same literal test as the other branches: only the exact Cyrillic value selects
				// the first word.
				if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано")) 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Es ist auserkoren";
				} 
				else 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Zu erwählen";
				}
			}

			for (int i = 0; i < 5; i++) 
			{
				// Same upgrade word for all five car entries.
				Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Zu bessern";
			}

			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Durchmache Karte \"Waldsgegend\"";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Durchmache Karte \"Winter\" oder";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text =  "Durchmache Karte \"des Gebirges 2\" oder";

			Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Anblicke video täglich für Empfang  der Gaben. \nAuf daB zu anblicken unzugänglicher video, anblicke anfangs anderer.";

			for (int i = 0; i < 4; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Belohnung: ";
			}

			// Loading caption on Canvas child 3.
			Canvas.transform.GetChild(3).GetComponent<Text>().text = "Ladung...";
		} 
		else if (Application.systemLanguage == SystemLanguage.Portuguese) 
		{
			// Portuguese branch, the last one tested. For any language that reaches none of the
			// five branches, Awake ends with the scene's text unchanged.
			Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Mapas";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Garagem";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Loja";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Bônus";
			Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Saída";

			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Montanha 1";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "área de floresta";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Cidade";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Inverno";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Montanha 2";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Vulcão";
			// The quoted names repeat the Portuguese titles set just above, one entry back.
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 moedas ou ir mapa\"Montanha 1\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 moedas ou ir mapa\"área de floresta\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 moedas ou ir mapa\"Cidade\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 moedas ou ir mapa\"Inverno\"";
			Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 moedas ou ir mapa\"Montanha 2\"";
			for (int i = 0; i < 6; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Registro: ";
			}

			Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Remova\n os anúncios";

			Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Vem todos os dias e obter bônus!";

			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Motor";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Transmissão";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Freios";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Acelerador";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "PetrolTank";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Pneus";
			for (int i = 0; i < 5; i++) 
			{
				// Same Cyrillic literal test; the two words match the ones SetChangeButtonText
				// uses for Portuguese.
				if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано")) 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Eleito";
				} 
				else 
				{
					Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Selecionar";
				}
			}

			for (int i = 0; i < 5; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Melhorar";
			}

			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Mapa completo \"área de floresta\"";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Mapa completo \"Inverno\" ou";
			Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text =  "Mapa completo \"Montanha 2\" ou";

			Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Veja vídeos diariamente para obter bônus. \nPara ver o vídeo bloqueado primeiro ver os outros.";

			for (int i = 0; i < 4; i++) 
			{
				Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Prêmio: ";
			}

			// Loading caption; this is the last statement Awake can run.
			Canvas.transform.GetChild(3).GetComponent<Text>().text = "Carregamento...";
		}
	}

	/// <summary>
	/// Relabels one caption, passed in by the caller, into the current language. It tests languages
	/// in the same order as Awake: Ukrainian, the isEnglish group, French, German, Portuguese. With
	/// no match the caption is left as it is. A null caption throws at the first caption.text read
	/// inside a matching branch.
	/// </summary>
	public static void SetChangeButtonText(Text caption)
	{
		// Ukrainian, French, German and Portuguese are read from systemLanguage on each call, but
		// the English group depends on the static flag. If no Awake has run yet, isEnglish is
		// still false, so languages in that group match no branch and the caption is not changed.
		if (Application.systemLanguage == SystemLanguage.Ukrainian) 
		{
			// Only the exact literal Выбрать maps to the first word; every other value maps to the
			// second. For example, in the isEnglish branch "Выбрать" becomes "Select" and
			// "Выбрано" becomes "Selected".
			if (caption.text.Equals("Выбрать")) 
			{
				caption.text = "Обрати";
			} 
			else 
			{
				caption.text = "Поточна";
			}
		} 
		else if (isEnglish) 
		{
			// Same literal test; the two English words match the ones Awake writes on the car
			// select captions.
			if (caption.text.Equals("Выбрать")) 
			{
				caption.text = "Select";
			} 
			else 
			{
				caption.text = "Selected";
			}
		} 
		else if (Application.systemLanguage == SystemLanguage.French) 
		{
			// Same literal test; the two French words match the ones Awake writes on the car
			// select captions.
			if (caption.text.Equals("Выбрать")) 
			{
				caption.text = "Élire";
			} 
			else 
			{
				caption.text = "Choisi";
			}
		} 
		else if (Application.systemLanguage == SystemLanguage.German) 
		{
			// Same literal test for German; any caption other than the exact literal gets the
			// second string.
			if (caption.text.Equals("Выбрать")) 
			{
				caption.text = "Zu erwählen";
			} 
			else 
			{
				caption.text = "es ist auserkoren";
			}
		} 
		else if (Application.systemLanguage == SystemLanguage.Portuguese) 
		{
			// Same literal test; the two Portuguese words match the ones Awake writes on the car
			// select captions.
			if (caption.text.Equals("Выбрать")) 
			{
				caption.text = "Selecionar";
			} 
			else 
			{
				caption.text = "Eleito";
			}
		}
	}
}
