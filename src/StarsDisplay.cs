/*
 * Sets up one level card: its best score, earned stars and locked state. levelChanger is the level
 * number used in the PlayerPrefs keys. Level 1 has no price child and is never locked here.
 * OpenPerCoins spends the price read from the card to unlock the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsDisplay : MonoBehaviour {
   GameObject howToOpenText;
    GameObject recordText;
    Image[] stars = new Image[3];
    public int levelChanger = 0;

    int Cost;

    void Awake()
    {
        recordText = transform.FindChild("record").gameObject;

        // The price is parsed from the text under the card's fifth child, so that text must be a
        // whole number.
        if (levelChanger != 1)
            Cost = int.Parse(this.transform.GetChild(4).GetChild(0).GetComponent<Text>().text);

        if (PlayerPrefs.HasKey("Level" + levelChanger + "Record"))
        {
            // The saved record is added to the end of whatever text the label already shows.
            recordText.GetComponent<Text>().text += PlayerPrefs.GetInt("Level" + levelChanger + "Record");
        }
        else
            recordText.GetComponent<Text>().text += "0";

        


        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = transform.GetChild(i + 1).GetComponent<Image>();
        }

        if(levelChanger !=1)
            howToOpenText = transform.GetChild(4).gameObject;

    }

    void Start ()
    {
        //Load Stars
        if (PlayerPrefs.HasKey("Level" + levelChanger))
        {
            // Level{n} holds the star count, and that many stars from the first are made fully
            // opaque white.
            for (int i = 0; i < PlayerPrefs.GetInt("Level" + levelChanger); i++)
            {
                stars[i].color = new Color32(255, 255, 255, 255);
            }
        }

        //Check if opened
        if (levelChanger != 1 && PlayerPrefs.HasKey("IsLevel" + levelChanger + "Opened"))
        {
            if (PlayerPrefs.GetInt("IsLevel" + levelChanger + "Opened") == 1)
            {
                this.gameObject.GetComponent<Button>().interactable = true;

                howToOpenText.gameObject.SetActive(false);
                recordText.gameObject.SetActive(true);
                for (var i = 0; i < stars.Length; i++)
                {
                    stars[i].gameObject.SetActive(true);
                }
            }
            else
            {
                this.gameObject.GetComponent<Button>().interactable = false;

                howToOpenText.gameObject.SetActive(true);
                recordText.gameObject.SetActive(false);
                for (var i = 0; i < stars.Length; i++)
                {
                    stars[i].gameObject.SetActive(false);
                }
            }
        }

        
    }

    public void OpenPerCoins()
    {
        // Example: a price of 1000 with 1200 coins leaves 200 and unlocks the card at once. With
        // 900 coins nothing changes.
        if (PlayerPrefs.GetInt("Coins") >= Cost)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - Cost);
            PlayerPrefs.SetInt("IsLevel" + levelChanger + "Opened", 1);

            this.gameObject.GetComponent<Button>().interactable = true;
            
            howToOpenText.gameObject.SetActive(false);
            recordText.gameObject.SetActive(true);
            for (var i = 0; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(true);
            }
        }
        else
            print("Nomoney");
    }
}
