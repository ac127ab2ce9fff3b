/*
 * A dialog whose buttons switch the localization language through ChangeLanguage; BackBtn just
 * hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class LangeuageDialog : MonoBehaviour
{

    public LanguageType languageType;
    public void BackBtn()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    /// <param name="language"></param>
    public void ChangeLanguage(LanguageType language)
    {
        // The enum member's name is used as the language name, so LanguageType.Chinese becomes
        // "Chinese".
        LocalizationManager.CurrentLanguage = language.ToString();
    }
    //按钮的点击事件
    /// <summary>
    /// 切换中文语言
    /// </summary>
    public void ChangeChinese()
    {
        ChangeLanguage(LanguageType.Chinese);
    }
    /// <summary>
    /// 切换英文语言
    /// </summary>
    public void ChangeEnglish()
    {
        ChangeLanguage(LanguageType.English);
    }
    /// <summary>
    /// 切换印尼语言
    /// </summary>
    public void ChangIndonesia()
    {
        ChangeLanguage(LanguageType.Indonesian);
    }
}
