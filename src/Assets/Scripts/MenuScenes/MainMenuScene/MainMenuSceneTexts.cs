/*
 * Sets the main menu's labels from the language code stored in PlayerPrefs under "Language", and
 * on a launch flagged by the "Starting" key it may offer a language picker. Awake applies the
 * stored code at once. When the flag is 1, Awake also clears the flag, spawns soundPre and starts
 * a delayed check that shows LangPanel only if mm.first is true. LanguageSelected takes a code
 * from outside, stores it, relabels the open menu and hides the panel, so a choice takes effect
 * without reloading the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class MainMenuSceneTexts : MonoBehaviour
{

    //********Main Menu Texts*********
    public Text StageModeButtonText;
    public Text EndlessModeButtonText;
    public Text FBConnectButtonText;
    //************LeaderBoardTexts*************
    public Text LeaderBoardText;
    public Text LeaderBoardRankText;
    public Text LeaderBoardNameText;
    public Text LeaderBoardScoreText;
    //********Loading Panel Texts*************
    public Text LoadingModeText;
    public Text EndlessUnLockInfoText;

    /// <summary>
    /// Panel for choosing a language; within this class only SetLanguage shows it, while Awake and
    /// LanguageSelected hide it.
    /// </summary>
    public GameObject LangPanel;

    public Text gems10reward, RemoveText, RestoreText;
    /// <summary>
    /// Prefab copied only when Awake finds the Starting flag at 1; the copy is not kept in any
    /// field here.
    /// </summary>
    public GameObject soundPre;
    /// <summary>
    /// Supplies the first flag that SetLanguage reads; it must be assigned, or the coroutine throws
    /// when it reaches mm.first.
    /// </summary>
    public MainMenuScript mm;
    //**********Awake function called at start************
    void Awake()
    {
        // Hidden before anything else, so the panel starts closed even when the Starting branch is
        // skipped.
        LangPanel.SetActive(false);
        // GetInt returns 0 for a missing key, so this path runs only when the key holds exactly 1.
        if (PlayerPrefs.GetInt("Starting") == 1)
        {
            // Clearing the flag first means later loads of this scene skip the branch until the
            // key is set to 1 again.
            PlayerPrefs.SetInt("Starting", 0);
            LangPanel.SetActive(false);
            Instantiate(soundPre);
            // The coroutine is started by its name as a string, so renaming SetLanguage breaks
            // this call without a compile error. Its first step runs now, but the panel check
            // waits until after the delay, long after LanguageSetup below has already relabelled
            // the menu.
            StartCoroutine("SetLanguage");
        }
        // Runs on every Awake, so the labels match the stored code before any picker appears.
        LanguageSetup();
    }
    IEnumerator SetLanguage()
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the panel check would not
        // resume.
        yield return new WaitForSeconds(0.5f);
        // mm.first is read only after the half-second wait, so its value at that moment decides
        // whether the picker shows.
        if (mm.first)
        {
            LangPanel.SetActive(true);
        }
        else
        {
            LangPanel.SetActive(false);
        }
    }
    public void LanguageSelected(string Code)
    {
        // PlayerPrefs holds the value in memory and writes it to disk on PlayerPrefs.Save or a
        // normal quit.
        PlayerPrefs.SetString("Language", Code);
        // Relabelling happens before the panel closes, so the menu behind it already shows the
        // chosen language.
        LanguageSetup();
        LangPanel.SetActive(false);
    }
    /// <summary>
    /// Picks one branch by an exact, case-sensitive match on the stored code; for example "fr"
    /// matches nothing and falls to the last block. Switching language only overwrites fields, so
    /// each branch must set every Text field, or that label keeps the previous language. An
    /// unassigned Text field throws a NullReferenceException and leaves the rest of that branch
    /// unset.
    /// </summary>
    private void LanguageSetup()
    {
        if (PlayerPrefs.GetString("Language") == "FR")
        {
            //****************French Set Up***********************
            gems10reward.text = "5 Gems";
            StageModeButtonText.text = "Mode Scène";
            EndlessModeButtonText.text = "Mode sans fin";
            FBConnectButtonText.text = "Relier";

            LeaderBoardText.text = "Leader Board";
            LeaderBoardRankText.text = "Rang";
            LeaderBoardNameText.text = "Nom";
            LeaderBoardScoreText.text = "Score";

            LoadingModeText.text = "Mode Sans Fin";
            EndlessUnLockInfoText.text = "Débloque après avoir franchi 10 étapes du mode de scène";
            RemoveText.text = "Retirer";
            RestoreText.text = "Restaurer";
        }
        else if (PlayerPrefs.GetString("Language") == "FP")
        {
            //***********************Filipenio Set Up****************
            gems10reward.text = "5 Gems";
            StageModeButtonText.text = "Stage Mode";
            EndlessModeButtonText.text = "Endless Mode";
            FBConnectButtonText.text = "Kaugnay";

            LeaderBoardText.text = "Leader Board";
            LeaderBoardRankText.text = "Rank";
            LeaderBoardNameText.text = "Pangalan";
            LeaderBoardScoreText.text = "Iskor";

            LoadingModeText.text = "Endless Mode";
            EndlessUnLockInfoText.text = "Ina-unlock pagkatapos ng pag-clear ng 10 yugto ng stage mode";
            RemoveText.text = "Tanggalin";
            RestoreText.text = "Ibalik";
        }
        else if (PlayerPrefs.GetString("Language") == "SP")
        {
            //***********************Spanish Set Up***********************
            gems10reward.text = "5 Gemas";
            StageModeButtonText.text = "Stage Mode";
            EndlessModeButtonText.text = "Endless Mode";
            FBConnectButtonText.text = "Conectar";

            LeaderBoardText.text = "Leader Board";
            LeaderBoardRankText.text = "Rango";
            LeaderBoardNameText.text = "Nombre";
            LeaderBoardScoreText.text = "calificar";

            LoadingModeText.text = "Endless Mode";
            EndlessUnLockInfoText.text = "Desbloquea después de pasar 10 etapas del modo de escenario";
            RemoveText.text = "Eliminar";
            RestoreText.text = "Restaurar";
        }
        else if (PlayerPrefs.GetString("Language") == "KO")
        {
            //***********************Korean Set Up*****************
            gems10reward.text = "5 보석";
            StageModeButtonText.text = "스테이지 모드";
            EndlessModeButtonText.text = "무한 모드";
            FBConnectButtonText.text = "잇다";

            LeaderBoardText.text = "리더";
            LeaderBoardRankText.text = "계급";
            LeaderBoardNameText.text = "이름";
            LeaderBoardScoreText.text = "점수";

            LoadingModeText.text = "무한 모드";
            EndlessUnLockInfoText.text = "단계 모드 의 10 단계 를 클리어 한 후 잠금을 해제";
            RemoveText.text = "풀다";
            RestoreText.text = "복원";
        }
        else if (PlayerPrefs.GetString("Language") == "CH")
        {
            //**********************Chinese Set Up*********************
            gems10reward.text = "5 宝石";
            StageModeButtonText.text = "舞台模式";
            EndlessModeButtonText.text = "无尽模式";
            FBConnectButtonText.text = "接通";

            LeaderBoardText.text = "排行榜";
            LeaderBoardRankText.text = "秩";
            LeaderBoardNameText.text = "名称";
            LeaderBoardScoreText.text = "得分了";

            LoadingModeText.text = "无尽模式";
            EndlessUnLockInfoText.text = "清算阶段模式10级后解锁";
            RemoveText.text = "删除";
            RestoreText.text = "恢复";
        }
        else if (PlayerPrefs.GetString("Language") == "JP")
        {
            //*****************Jap Set Up********************
            gems10reward.text = "5 宝石";
            StageModeButtonText.text = "ステージモード";
            EndlessModeButtonText.text = "エンドレスモード";
            FBConnectButtonText.text = "つなぎます";

            LeaderBoardText.text = "リーダーボード";
            LeaderBoardRankText.text = "ランク";
            LeaderBoardNameText.text = "名";
            LeaderBoardScoreText.text = "スコア";

            LoadingModeText.text = "エンドレスモード";
            EndlessUnLockInfoText.text = "Unlocks after clearing 10 stages of stage mode.";
            RemoveText.text = "削除";
            RestoreText.text = "リストア";
        }
        else
        {
            //***********English Set Up**********************
            gems10reward.text = "5 Gems";
            // Default labels for any stored code that matches none of the six above.
            StageModeButtonText.text = "Stage Mode";
            EndlessModeButtonText.text = "Endless Mode";
            FBConnectButtonText.text = "Connect";

            LeaderBoardText.text = "Leaderboard";
            LeaderBoardRankText.text = "Rank";
            LeaderBoardNameText.text = "Name";
            LeaderBoardScoreText.text = "Score";

            LoadingModeText.text = "Endless Mode";
            EndlessUnLockInfoText.text = "Unlocks after clearing 10 stages of stage mode.";
            RemoveText.text = "Remove";
            RestoreText.text = "Restore";
        }
    }
}
