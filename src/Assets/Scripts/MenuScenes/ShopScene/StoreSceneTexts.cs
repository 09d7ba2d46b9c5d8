/*
 * Relabels the store's coin, gem, buy, get-more and power-up Text fields from the PlayerPrefs
 * "Language" code, once in Awake. BuyButton and GetMoreButtonText are arrays, so one loop per
 * branch gives every button in each array the same word. The single fields are set directly
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreSceneTexts : MonoBehaviour
{
    //*****************Store Buttons Texts**************
    public Text CoinText;
    public Text GemsText;
    /// <summary>
    /// Every element gets the same label; an empty array just skips its loop, but a null element
    /// throws and leaves the rest of the branch unset.
    /// </summary>
    public Text[] BuyButton;
    /// <summary>
    /// Same rule as BuyButton; it is filled by the second loop in each branch.
    /// </summary>
    public Text[] GetMoreButtonText;

    //*****************Power Up Buttons*********************
    public Text BuyButtonText;
    public Text UpgradeButtonText;
    public Text NowText;
    public Text UpgradeText;


    void Awake()
    {
        // Called only here, so a language chosen elsewhere shows in the store the next time this
        // object loads.
        LanguageSetup();
    }

    /// <summary>
    /// Exact, case-sensitive match on the code, with anything unmatched using the last block. An
    /// array left null makes its Length throw, which stops the branch before the single fields are
    /// set.
    /// </summary>
    void LanguageSetup()
    {
        if (PlayerPrefs.GetString("Language") == "FR")
        {
            //French
            CoinText.text = "la monnaie";
            GemsText.text = "Gems";
            // The bound comes from the array itself, so buttons can be added or removed in the
            // Inspector without changing this code; three elements get indices 0, 1 and 2.
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "Acheter";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "Avoir plus";
            }

            BuyButtonText.text = "Acheter";
            UpgradeButtonText.text = "améliorer";
            NowText.text = "Maintenant";
            UpgradeText.text = "Mettre à jour";
        }
        else if (PlayerPrefs.GetString("Language") == "FP")
        {
            //Filipenio
            CoinText.text = "mga barya";
            GemsText.text = "Gems";
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "Bilhin";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "Kumuha ng Higit";
            }

            BuyButtonText.text = "Bilhin";
            UpgradeButtonText.text = "pagtaas";
            NowText.text = "Ngayon";
            UpgradeText.text = "Update";
        }
        else if (PlayerPrefs.GetString("Language") == "SP")
        {
            //Spanish
            CoinText.text = "Monedas";
            GemsText.text = "Gemas";
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "Comprar";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "Obtener más";
            }

            BuyButtonText.text = "Comprar";
            UpgradeButtonText.text = "Mejorar";
            NowText.text = "Ahora";
            UpgradeText.text = "Actualizar";
        }
        else if (PlayerPrefs.GetString("Language") == "KO")
        {
            //Korean
            CoinText.text = "동전";
            GemsText.text = "보석";
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "사기";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "받기 더";
            }

            BuyButtonText.text = "사기";
            UpgradeButtonText.text = "치받이";
            NowText.text = "지금";
            UpgradeText.text = "최신 정보";
        }
        else if (PlayerPrefs.GetString("Language") == "CH")
        {
            //Chinese
            CoinText.text = "硬币";
            GemsText.text = "宝石";
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "购买";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "得到更多";
            }

            BuyButtonText.text = "购买";
            UpgradeButtonText.text = "升级";
            NowText.text = "现在";
            UpgradeText.text = "更新";
        }
        else if (PlayerPrefs.GetString("Language") == "JP")
        {
            //Japanese
            CoinText.text = "コイン";
            GemsText.text = "宝石";
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "購入";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "得るより多くの";
            }

            BuyButtonText.text = "購入";
            UpgradeButtonText.text = "アップグレード";
            NowText.text = "今";
            UpgradeText.text = "更新";
        }
        else
        {
            //English
            CoinText.text = "Coins";
            GemsText.text = "Gems";
            for (int i = 0; i < BuyButton.Length; i++)
            {
                BuyButton[i].text = "Buy";
            }
            for (int i = 0; i < GetMoreButtonText.Length; i++)
            {
                GetMoreButtonText[i].text = "Get More";
            }

            BuyButtonText.text = "Buy";
            UpgradeButtonText.text = "Upgrade";
            NowText.text = "Now";
            UpgradeText.text = "Update";
        }
    }
}
