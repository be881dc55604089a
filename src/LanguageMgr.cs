/*
 * Registers itself as the static Instance in Awake and fills a table of display names for two
 * language codes. It then sets defaultText to the name for Language.CurrentLanguage(), or to
 * "Default" when that code has no entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageMgr : MonoBehaviour {
    
    private static LanguageMgr _instance;
    public SpriteText defaultText;
    private Dictionary<LanguageCode, string> _lang = new Dictionary<LanguageCode, string>();

    public static LanguageMgr Instance
    {
        get { return _instance; }
    }
    void Awake()
    {
        _instance = this;
        _lang.Add(LanguageCode.ZH, "简体中文");
        _lang.Add(LanguageCode.EN, "English");
        LanguageCode cul = Language.CurrentLanguage();
        if (_lang.ContainsKey(cul))
        {
            
            defaultText.Text = _lang[cul];
        }
        else {
            defaultText.Text = "Default";
        }
        
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so a caller's edits change the table this
    /// object holds.
    /// </summary>
    public Dictionary<LanguageCode, string> GetLangDictonary()
    {
        return _lang;
    }
}
