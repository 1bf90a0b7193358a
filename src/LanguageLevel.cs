/*
 * Localizes the level's HUD, pause, win and lose labels once, in Awake. English is used whenever
 * LanguageMenu.isEnglish is set; otherwise the device language picks Ukrainian, French, German or
 * Portuguese text. Any other system language, Russian included, falls through the switch and
 * leaves every label as it is in the scene. In each branch, the win menu label and the lose labels
 * copy words from pause and win labels assigned just before them, so those assignments must keep
 * their order.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every Text field has to be assigned in the Inspector, because each branch writes all nineteen of
/// them.
/// </summary>
public class LanguageLevel : MonoBehaviour {

    /// <summary>
    /// Grouped by prefix: HUD captions first, then the pause, win and lose panels.
    /// </summary>
    public Text Distance;
    public Text Record;
    public Text Speed;
    public Text meanSpeed;
    public Text motorRoll;
    public Text PauseContinue;
    public Text PauseRestart;
    public Text PauseExitToMenu;
    public Text WinTitle;
    public Text WinContinue;
    public Text WinMenu;
    public Text WinCoins;
    public Text WinBonus;
    public Text LoseTitle;
    public Text LoseContinue;
    public Text LoseRestart;
    public Text LoseMenu;
    public Text LoseCoins;
    public Text LoseBonus;

    /// <summary>
    /// Awake runs before any Start in the scene, so the labels are already set when the level
    /// begins.
    /// </summary>
    void Awake() {//Управление локализацией игры
        // The static flag from LanguageMenu overrides the system language; when it is false, the
        // device setting decides.
        if (LanguageMenu.isEnglish) {
            motorRoll.text = "T/s"; //Передача и меню
            Distance.text = "Distance:";
            Record.text = "Record:";
            Speed.text = "Speed:";

            meanSpeed.text = "Middle speed";
            PauseContinue.text = "Continue";
            PauseRestart.text = "Restart";
            PauseExitToMenu.text = "Menu";

            WinTitle.text = "You won!";
            WinContinue.text = "Next";
            // Copied from PauseExitToMenu, so it has to come after that assignment.
            WinMenu.text = PauseExitToMenu.text;
            WinCoins.text = "Coins";
            WinBonus.text = "Bonus";

            LoseTitle.text = "You lost!";
            // The lose panel reuses the pause and win wording rather than holding strings of its
            // own.
            LoseContinue.text = PauseContinue.text;
            LoseMenu.text = PauseExitToMenu.text;
            LoseRestart.text = PauseRestart.text;
            LoseCoins.text = WinCoins.text;
            LoseBonus.text = WinBonus.text;
        }

        else {
            // With isEnglish false, an English device matches no case and keeps the scene text.
            switch (Application.systemLanguage) {
                // Each case fills the labels in the same order as the English branch: HUD, pause,
                // win, then lose.
                case SystemLanguage.Ukrainian:
                    motorRoll.text = "О/с";
                    Distance.text = "Відстань:";
                    Record.text = "Рекорд:";
                    Speed.text = "Швидкість:";

                    meanSpeed.text = "Середня швидкість";
                    PauseContinue.text = "Продовжити";
                    PauseRestart.text = "Перезапустити";
                    PauseExitToMenu.text = "Меню";

                    WinTitle.text = "Ти переміг!";
                    WinContinue.text = "Далі";
                    WinMenu.text = PauseExitToMenu.text;
                    WinCoins.text = "Монети";
                    WinBonus.text = "Бонус";

                    LoseTitle.text = "Ти програв!";
                    LoseContinue.text = PauseContinue.text;
                    LoseMenu.text = PauseExitToMenu.text;
                    LoseRestart.text = PauseRestart.text;
                    LoseCoins.text = WinCoins.text;
                    LoseBonus.text = WinBonus.text;
                    break;

                // Same layout as the Ukrainian case, including the copies from pause and win
                // labels at the end.
                case SystemLanguage.French:
                    motorRoll.text = "C/s";
                    Distance.text = "une distance:";
                    Record.text = "un record:";
                    Speed.text = "une allure:";

                    meanSpeed.text = "une allure moyenne";
                    PauseContinue.text = "continuer";
                    PauseRestart.text = "avant";
                    PauseExitToMenu.text = "une carte";

                    WinTitle.text = "Toi triompha!";
                    WinContinue.text = "Au-delà";
                    WinMenu.text = PauseExitToMenu.text;
                    WinCoins.text = "Un monnaies";
                    WinBonus.text = "Un cadeau";

                    LoseTitle.text = "Toi perdit!";
                    LoseContinue.text = PauseContinue.text;
                    LoseMenu.text = PauseExitToMenu.text;
                    LoseRestart.text = PauseRestart.text;
                    LoseCoins.text = WinCoins.text;
                    LoseBonus.text = WinBonus.text;
                    break;
                // German strings follow the same order; the lose labels again copy the pause and
                // win texts set above them.
                case SystemLanguage.German:
                    motorRoll.text = "D/s";
                    Distance.text = "Abstand:";
                    Record.text = "Höchstleistung:";
                    Speed.text = "Flüchtigkeit:";

                    meanSpeed.text = "Durchschnittliche Flüchtigkeit";
                    PauseContinue.text = "zu Fortführen";
                    PauseRestart.text = "Anfangs";
                    PauseExitToMenu.text = "Menü";

                    WinTitle.text = "Du durchsetzte sich!";
                    WinContinue.text = "Weiter";
                    WinMenu.text = PauseExitToMenu.text;
                    WinCoins.text = "Geldstücke";
                    WinBonus.text = "Gabe";

                    LoseTitle.text = "Niederlage!";
                    LoseContinue.text = PauseContinue.text;
                    LoseMenu.text = PauseExitToMenu.text;
                    LoseRestart.text = PauseRestart.text;
                    LoseCoins.text = WinCoins.text;
                    LoseBonus.text = WinBonus.text;
                    break;
                // The last supported language; no default case follows, so unmatched languages
                // leave the scene text untouched.
                case SystemLanguage.Portuguese:
                    motorRoll.text = "G/s";
                    Distance.text = "Distância:";
                    Record.text = "Registro:";
                    Speed.text = "Velocidade:";

                    meanSpeed.text = "Velocidade média";
                    PauseContinue.text = "Continuar";
                    PauseRestart.text = "Restart";
                    PauseExitToMenu.text = "Menu";

                    WinTitle.text = "Você ganhou!";
                    WinContinue.text = "em";
                    WinMenu.text = PauseExitToMenu.text;
                    WinCoins.text = "Moedas";
                    WinBonus.text = "Bônus";

                    LoseTitle.text = "Você perdeu!";
                    LoseContinue.text = PauseContinue.text;
                    LoseMenu.text = PauseExitToMenu.text;
                    LoseRestart.text = PauseRestart.text;
                    LoseCoins.text = WinCoins.text;
                    LoseBonus.text = WinBonus.text;
                    break;
            }
        }
    }
}
