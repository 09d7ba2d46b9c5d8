/*
 * Relabels the stage select panel's two Text fields from the code in the PlayerPrefs key
 * "Language", and does so once, when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSceneTexts : MonoBehaviour
{

    //*****************Stage Select Panel***************
    public Text StageModeText;
    public Text ObjectivesButtonText;


    void Awake()
    {
        // Runs only in Awake, so a language changed while this scene is open appears only after
        // the scene loads again.
        LanguageSetup();
    }

    /// <summary>
    /// Exact, case-sensitive match on the code, and every branch sets both fields; an unassigned
    /// field throws here.
    /// </summary>
    private void LanguageSetup()
    {
        if (PlayerPrefs.GetString("Language") == "FR")
        {
            //************************French**************
            StageModeText.text = "Mode Scène";
            ObjectivesButtonText.text = "Des objectifs";
        }
        else if (PlayerPrefs.GetString("Language") == "FP")
        {
            //************************Filipenio**************
            StageModeText.text = "Stage Mode";
            ObjectivesButtonText.text = "Objectives";
        }
        else if (PlayerPrefs.GetString("Language") == "SP")
        {
            //************************Spanish**************
            StageModeText.text = "Stage Mode";
            ObjectivesButtonText.text = "objetivos";
        }
        else if (PlayerPrefs.GetString("Language") == "KO")
        {
            //************************Korean**************
            StageModeText.text = "스테이지 모드";
            ObjectivesButtonText.text = "목표";
        }
        else if (PlayerPrefs.GetString("Language") == "CH")
        {
            //************************Chinese**************
            StageModeText.text = "舞台模式";
            ObjectivesButtonText.text = "目标";
        }
        else if (PlayerPrefs.GetString("Language") == "JP")
        {
            //************************Japanese**************
            StageModeText.text = "ステージモード";
            ObjectivesButtonText.text = "目標";
        }
        else
        {
            //************************English LanguageSetup**************
            StageModeText.text = "Stage Mode";
            ObjectivesButtonText.text = "Objectives";
        }

    }
}
