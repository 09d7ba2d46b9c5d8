/*
 * Relabels the settings screen's five Text fields from the PlayerPrefs "Language" code and lets
 * the player change that code through LangPanel. Awake applies the stored code and hides the
 * panel. LangButton opens the panel, and LanguageSelected stores the chosen code, relabels at once
 * and closes it. The other menu scripts here read the same key in their own Awake, so a choice
 * made here reaches them when their scenes next load.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsSceneTexts : MonoBehaviour
{

    //*************Settings Screen Texts******************
    public Text SettingsText;
    public Text MusicButtonText;
    public Text SoundButtonText;
    public Text VibrationButtonText;
    public Text SenstivityButtonText;
    //******************************************************
    public GameObject LangPanel;
    void Awake()
    {
        LanguageSetup();
        // Hidden on load, so the picker appears only after LangButton is called.
        LangPanel.SetActive(false);
    }
    public void LanguageSelected(string Code)
    {
        // The code is stored exactly as given; a value that none of the branches match shows the
        // last block's labels.
        PlayerPrefs.SetString("Language", Code);
        LanguageSetup();
        LangPanel.SetActive(false);
    }
    public void LangButton()
    {
        // Only opens the panel; no label or stored code changes until LanguageSelected runs.
        LangPanel.SetActive(true);
    }
    /// <summary>
    /// Each branch must set all five fields, because a branch that skipped one would leave the
    /// previous language's label after a switch; matching is exact and case-sensitive.
    /// </summary>
    private void LanguageSetup()
    {
        if (PlayerPrefs.GetString("Language") == "FR")
        {
            //********French************
            SettingsText.text = "réglage";
            MusicButtonText.text = "la musique";
            SoundButtonText.text = "du son";
            VibrationButtonText.text = "Vibration";
            SenstivityButtonText.text = "Senstivity";
        }
        else if (PlayerPrefs.GetString("Language") == "FP")
        {
            //********Filipenio************
            SettingsText.text = "tagpuan";
            MusicButtonText.text = "Music";
            SoundButtonText.text = "Tunog";
            VibrationButtonText.text = "pagkaba";
            SenstivityButtonText.text = "Senstivity";
        }
        else if (PlayerPrefs.GetString("Language") == "SP")
        {
            //********Spanish************
            SettingsText.text = "ajuste";
            MusicButtonText.text = "Música";
            SoundButtonText.text = "Sonar";
            VibrationButtonText.text = "Vibración";
            SenstivityButtonText.text = "Sensibilidad";
        }
        else if (PlayerPrefs.GetString("Language") == "KO")
        {
            //********Korean************
            SettingsText.text = "환경";
            MusicButtonText.text = "음악";
            SoundButtonText.text = "소리";
            VibrationButtonText.text = "진동";
            SenstivityButtonText.text = "Senstivity";
        }
        else if (PlayerPrefs.GetString("Language") == "CH")
        {
            //********Chinese************
            SettingsText.text = "环境";
            MusicButtonText.text = "音乐";
            SoundButtonText.text = "声音";
            VibrationButtonText.text = "振动";
            SenstivityButtonText.text = "Senstivity";
        }
        else if (PlayerPrefs.GetString("Language") == "JP")
        {
            //********Japanese************
            SettingsText.text = "設定";
            MusicButtonText.text = "音楽";
            SoundButtonText.text = "聞こえる";
            VibrationButtonText.text = "振動";
            SenstivityButtonText.text = "Senstivity";
        }
        else
        {
            //********English************
            SettingsText.text = "Setting";
            MusicButtonText.text = "Music";
            SoundButtonText.text = "Sound";
            VibrationButtonText.text = "Vibration";
            SenstivityButtonText.text = "Senstivity";
        }
    }
}
