/*
 * Localizes the gameplay scene's fixed UI labels once, when the component wakes. It reads the
 * saved language code from PlayerPrefs and writes matching strings into the Text fields for the
 * common, pause, game over and stage-mode start panels. Codes FR, FP, SP, KO, CH and JP each have
 * their own string set, and any other stored value falls back to English. Nothing is refreshed
 * after Awake, so changing the language while the scene is open has no effect until the scene
 * loads again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds Inspector-assigned references to the scene's label components. The component only writes
/// their text and never reads it back, so other scripts keep control of which panels are active.
/// </summary>
public class GamePlaySceneTexts : MonoBehaviour
{
    //*********************Common****************************
    public Text SaveMeText;
    /// <summary>
    /// Every field must be linked in the Inspector. A missing link throws a NullReferenceException
    /// during Awake, and that stops the rest of the chosen branch from assigning its labels.
    /// </summary>
    public Text SkipButtonText;
    //*********************Game Over Panel*****************************
    public Text GameOverText;
    public Text GameCompleteText;
    //*********************Pause Panel*******************************
    public Text PausedText;
    public Text ResumeButtonText;
    public Text HomeButtonText;


    //*************************Texts For Stage Mode*************************
    //*****Pause Panel
    public Text PausedStageText;
    /// <summary>
    /// The stage-mode pause labels get the same strings as the common pause labels in each branch,
    /// but they are separate objects, so both sets must stay linked.
    /// </summary>
    public Text ObjectiveButtonStageText;
    public Text ResumeButtonStageText;
    public Text HomeButtonStageText;
    //*********************Game Over Panel*****************************
    public Text GameOverStageText;
    //*********************Start Panel*******************************
    public Text ModeTextStartText;
    /// <summary>
    /// Start-panel labels are written even when that panel is not shown, so the text is already
    /// correct if it is enabled later.
    /// </summary>
    public Text ObjectiveButtonStartText;
    public Text StartButtonText;

    /// <summary>
    /// Awake runs before any Start in the scene, so labels are localized before other scripts'
    /// Start methods can show or read these panels.
    /// </summary>
    void Awake()
    {
        LanguageSetup();
    }

    /// <summary>
    /// Picks exactly one branch and assigns all fifteen labels in it, so no label keeps text from
    /// the scene file. Any new label field needs an assignment in every branch, including the
    /// English one, or it will show its scene text in that language.
    /// </summary>
    void LanguageSetup()
    {
        // The comparison is exact and case-sensitive. For example, a stored "fr" matches none of
        // the codes and leads to English. An unset key also matches none of them and ends in the
        // English branch.
        if (PlayerPrefs.GetString("Language") == "FR")
        {
            //*******French*********
            SaveMeText.text = "   Sauve-moi   ";
            // Only the save-me label is padded with three spaces on each side, and every branch
            // keeps that padding, so any layout tuned around it stays the same across languages.
            SkipButtonText.text = "Sauter";
            GameOverText.text = "Fin du jeu";
            //********************************************
            GameCompleteText.text = "Level Complete";
            //********************************************
            PausedText.text = "Paused";
            ResumeButtonText.text = "reprendre";
            HomeButtonText.text = "Accueil";
            //***************For Stage Mode*****************
            PausedStageText.text = "Paused";
            // The stage pause panel and the start panel share the objectives caption within a
            // branch. Editing one without the other makes the two panels disagree.
            ObjectiveButtonStageText.text = "Des objectifs";
            ResumeButtonStageText.text = "reprendre";
            HomeButtonStageText.text = "Accueil";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "Fin du jeu";
            //**************Start Panel
            ModeTextStartText.text = "Mode Scène";
            // The start-panel mode caption is the only string that differs from every other label
            // in the set.
            ObjectiveButtonStartText.text = "Des objectifs";
            StartButtonText.text = "Démarrer";
        }
        else if (PlayerPrefs.GetString("Language") == "FP")
        {
            //********Filipenio
            SaveMeText.text = "   Sagipin mo ako   ";
            // FP is its own code and is checked separately from FR, so each string set must be
            // edited under the right code.
            SkipButtonText.text = "laktawan";
            GameOverText.text = "Tapos na ang laro";
            //******************************************
            GameCompleteText.text = "Kumpleto na Level";
            //******************************************
            PausedText.text = "Paused";
            ResumeButtonText.text = "Resume";
            HomeButtonText.text = "Home";
            //***************For Stage Mode*****************
            PausedStageText.text = "Paused";
            ObjectiveButtonStageText.text = "Objectives";
            ResumeButtonStageText.text = "Resume";
            HomeButtonStageText.text = "Home";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "Tapos na ang laro";
            //**************Start Panel
            ModeTextStartText.text = "Stage Mode";
            ObjectiveButtonStartText.text = "Objectives";
            StartButtonText.text = "Start";
        }
        else if (PlayerPrefs.GetString("Language") == "SP")
        {
            //********Spanish*****
            SaveMeText.text = "   Sálvame   ";
            // In each branch, the game-over text is repeated for the stage game over panel below.
            // Both assignments need to change together.
            SkipButtonText.text = "Omitir";
            GameOverText.text = "Fin del juego";
            //*******************************
            GameCompleteText.text = "Nivel completado";
            //*******************************
            PausedText.text = "En pausa";
            ResumeButtonText.text = "Currículum";
            HomeButtonText.text = "Casa";
            //***************For Stage Mode*****************
            PausedStageText.text = "En pausa";
            ObjectiveButtonStageText.text = "objetivos";
            ResumeButtonStageText.text = "Currículum";
            HomeButtonStageText.text = "Casa";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "Fin del juego";
            //**************Start Panel
            ModeTextStartText.text = "Modo Escenario";
            ObjectiveButtonStartText.text = "objetivos";
            StartButtonText.text = "Empezar";
        }
        else if (PlayerPrefs.GetString("Language") == "KO")
        {
            //*******Korean
            SaveMeText.text = "   구해줘   ";
            // Korean, Chinese and Japanese strings need a font on these Text components that
            // includes those glyphs, or Unity renders them as missing characters.
            SkipButtonText.text = "버킷";
            GameOverText.text = "게임 끝";
            //***********************************
            GameCompleteText.text = "전체 수준";
            //***********************************
            PausedText.text = "일시 중지";
            ResumeButtonText.text = "이력서";
            HomeButtonText.text = "집";
            //***************For Stage Mode*****************
            PausedStageText.text = "일시 중지";
            ObjectiveButtonStageText.text = "목표";
            ResumeButtonStageText.text = "이력서";
            HomeButtonStageText.text = "집";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "게임 끝";
            //**************Start Panel
            ModeTextStartText.text = "스테이지 모드";
            ObjectiveButtonStartText.text = "목표";
            StartButtonText.text = "스타트";
        }
        else if (PlayerPrefs.GetString("Language") == "CH")
        {
            //********Chinese********
            SaveMeText.text = "   救我   ";
            SkipButtonText.text = "跳跃";
            GameOverText.text = "游戏结束";
            //************************
            GameCompleteText.text = "级别完成";
            //************************
            PausedText.text = "暂停";
            ResumeButtonText.text = "恢复";
            HomeButtonText.text = "家";
            //***************For Stage Mode*****************
            PausedStageText.text = "暂停";
            ObjectiveButtonStageText.text = "目标";
            ResumeButtonStageText.text = "恢复";
            HomeButtonStageText.text = "家";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "游戏结束";
            //**************Start Panel
            ModeTextStartText.text = "舞台模式";
            ObjectiveButtonStartText.text = "目标";
            StartButtonText.text = "开始";
        }
        else if (PlayerPrefs.GetString("Language") == "JP")
        {
            //**************Japanese*********
            SaveMeText.text = "   助けて   ";
            // The JP branch assigns the same fifteen fields in the same order as the others, which
            // keeps branches easy to compare line by line.
            SkipButtonText.text = "スキップ";
            GameOverText.text = "ゲームオーバー";
            //*******************************
            GameCompleteText.text = "完全なレベル";
            //*******************************
            PausedText.text = "一時停止";
            ResumeButtonText.text = "再開する";
            HomeButtonText.text = "ホーム";
            //***************For Stage Mode*****************
            PausedStageText.text = "一時停止";
            ObjectiveButtonStageText.text = "目標";
            ResumeButtonStageText.text = "再開する";
            HomeButtonStageText.text = "ホーム";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "ゲームオーバー";
            //**************Start Panel
            ModeTextStartText.text = "ステージモード";
            ObjectiveButtonStartText.text = "目標";
            StartButtonText.text = "開始";
        }
        else
        {
            //English
            SaveMeText.text = "   Save Me   ";
            // This English block is the default for every unmatched or missing code. It is the
            // reference when adding a new label or language.
            SkipButtonText.text = "Skip";
            GameOverText.text = "Game Over";
            //***************************************
            GameCompleteText.text = "Level Complete";
            //***************************************
            PausedText.text = "Paused";
            ResumeButtonText.text = "Resume";
            HomeButtonText.text = "Home";
            //***************For Stage Mode*****************
            PausedStageText.text = "Paused";
            ObjectiveButtonStageText.text = "Objectives";
            ResumeButtonStageText.text = "Resume";
            HomeButtonStageText.text = "Home";
            //**************************Game Over Panel*******************
            GameOverStageText.text = "Game Over";
            //**************Start Panel
            ModeTextStartText.text = "Stage Mode";
            ObjectiveButtonStartText.text = "Objectives";
            // Once this final assignment runs, no other code in this class touches the labels
            // again.
            StartButtonText.text = "Start";
        }
    }
}
