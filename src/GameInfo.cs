/*
 * Global static settings: a language-change delegate, version numbers, the tutorial speed and
 * candidate names for the save-file list. SearchSaveFileList looks in persistentDataPath for each
 * name in list order and returns the first match, or null if none exists.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameInfo
{
    public delegate void DelegateChangeLang();
    public static DelegateChangeLang changeLang;

    public static int _mainVersion = 1;
    public static int _subVersion = 0;
    public static int _releaseNum = 0;
    public static int _tutorialSpeed = 10;
    public static List<string> saveFileListFileNames = new List<string>()
    {
        "saveFileList_1_0_0.save",
        "saveFileList.save"
    };

    /// <summary>
    /// If both files exist, the earlier list entry, "saveFileList_1_0_0.save", is returned.
    /// </summary>
    public static string SearchSaveFileList()
    {
        for (int i = 0; i < saveFileListFileNames.Count; i++)
        {
            if (System.IO.File.Exists(Application.persistentDataPath + "/" + saveFileListFileNames[i]))
            {
                return saveFileListFileNames[i];
            }
        }
        return null;
    }

    public static string GetLatestSaveFileListFileName()
    {
        // Returns the last entry, "saveFileList.save".
        return saveFileListFileNames[saveFileListFileNames.Count - 1];
    }
}
