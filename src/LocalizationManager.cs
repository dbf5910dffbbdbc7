/*
 * A single shared instance, made on first use, reads key=value lines from the Resources text
 * Lang/Chinese on a Chinese system or Lang/English on any other, and GetValue answers lookups from
 * the dictionary those lines fill.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{
    private static LocalizationManager instance;
    private Dictionary<string, string> dic = new Dictionary<string, string>();

    public static LocalizationManager GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalizationManager();
            }
            return instance;
        }
    }

    private LocalizationManager()
    {
        // 中文系统用中文，其他语言用英文
        string language = "English";
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                language = "Chinese";
                break;
        }

        // 每行 key=value
        TextAsset asset = Resources.Load<TextAsset>("Lang/" + language);
        foreach (string line in asset.text.Split('\n'))
        {
            // Each line is cut at its first '=' and both sides are trimmed, which also drops a
            // trailing '\r'; "a = b=c" gives key "a" and value "b=c", a line with no '=' or
            // starting with one is skipped, and a repeated key keeps its last value.
            int i = line.IndexOf('=');
            if (i > 0)
            {
                dic[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
        }
    }

    // 没有的key返回key本身
    public string GetValue(string key)
    {
        string value;
        if (dic.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }
}
