/*
 * Switches the UI on and off by GameObject name. In Awake, the windows and buttons arrays are put
 * into dictionaries keyed by object name. Each of ShowWindow and ShowBtn then turns one entry on
 * and every other entry in its array off. ShowBtn remembers which button was showing before, and
 * ShowLastBtn uses that to go back. There are also helpers that show a tip text and create a
 * message box prefab under the Canvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject[] windows;
    public GameObject msg_box;
    public GameObject[] buttons;
    public Text Text_tip;
    /// <summary>
    /// Filled in Awake. ShowWindow and HideWindow need this, so they must not be called before
    /// Awake runs.
    /// </summary>
    public Dictionary<string, GameObject> windowsDic;
    /// <summary>
    /// Not filled or read by any method here.
    /// </summary>
    public Dictionary<string, GameObject> msgboxsDic;
    public Dictionary<string, GameObject> buttonDic;
    /// <summary>
    /// The name of the button that was showing before the last ShowBtn call. It is null until
    /// ShowBtn first runs.
    /// </summary>
    private string lastButton;
    private void Awake()
    {
        RegisterWindows();
        RegisterButtons();
    }

    private void RegisterWindows()
    {
        Debug.Log("注册窗口");
        if (windowsDic == null)
        {
            windowsDic = new Dictionary<string, GameObject>();
        }
        else
        {
            windowsDic.Clear();
        }

        for (int i = 0; i < windows.Length; i++)
        {
            // Dictionary.Add throws if two windows share a name, so every window name must be
            // unique.
            windowsDic.Add(windows[i].name, windows[i]);
            Debug.Log(windows[i].name);
        }
    }

    private void RegisterButtons()
    {
        Debug.Log("注册按钮");
        if (buttonDic == null)
        {
            buttonDic = new Dictionary<string, GameObject>();
        }
        else
        {
            buttonDic.Clear();
        }

        for (int i = 0; i < buttons.Length; i++)
        {
            // As with windows, each button name must be unique or Add throws.
            buttonDic.Add(buttons[i].name, buttons[i]);
            Debug.Log(buttons[i].name);
        }
    }

    /// <summary>
    /// Shows the named window and hides all the others. An unknown name only logs a message and
    /// changes nothing.
    /// </summary>
    public void ShowWindow(string gameObjectName)
    {
        GameObject targetUI;
        if (windowsDic.TryGetValue(gameObjectName, out targetUI))
        {
            // This loop runs over the array, not the dictionary, so the two must hold the same
            // objects.
            for (int j = 0; j < windows.Length; j++)
            {
                if (windows[j] != targetUI)
                {
                    windows[j].SetActive(false);
                }
            }

            targetUI.SetActive(true);
        }
        else
        {
            Debug.Log("没有key");
        }
    }

    public void HideWindow(string gameObjectName)
    {
        GameObject targetUI;
        if (windowsDic.TryGetValue(gameObjectName, out targetUI))
        {
            targetUI.SetActive(false);
        }
        else
        {
            Debug.Log("没有key");
        }
    }

    public void CloseAllWindow()
    {
        for (int j = 0; j < windows.Length; j++)
        {
            windows[j].SetActive(false);
        }
    }

    public void ShowBtn(string gameObjectName)
    {
        // The current button is recorded before the switch, even when the name turns out to be
        // unknown.
        lastButton = GetCurrentBtnName();
        GameObject targetButtonUI;
        if (buttonDic.TryGetValue(gameObjectName, out targetButtonUI))
        {
            for (int j = 0; j < buttons.Length; j++)
            {
                if (buttons[j] != targetButtonUI)
                {
                    buttons[j].SetActive(false);
                }
            }

            targetButtonUI.SetActive(true);
        }
        else
        {
            Debug.Log("没有key");
        }
    }

    /// <summary>
    /// ShowBtn records the current button again here. Calling this twice in a row therefore
    /// switches back and forth between the same two buttons.
    /// </summary>
    public void ShowLastBtn()
    {
        if (lastButton != null)
        {
            ShowBtn(lastButton);
        }
        else
        {
            Debug.Log("之前没有按钮显示！");
        }
    }

    /// <summary>
    /// Returns the name of the first active button. If no button is active it returns buttons[0],
    /// and if the array is empty it returns null.
    /// </summary>
    string GetCurrentBtnName()
    {
        if (buttons.Length == 0)
        {
            Debug.Log("没有按钮，buttons数组为空");
            return null ;
        }

        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].activeSelf)
            {
                return buttons[i].name;
            }
        }
        
        return buttons[0].name ;
    }

    public void ShowMsg(string msg)
    {
        Text_tip.text = msg;
        Text_tip.gameObject.SetActive(true);
    }

    /// <summary>
    /// A new box is created when the Canvas has no "Msg_box(Clone)" child, or when msg_box still
    /// points at the object named "Msg_box". Instantiated copies get the "(Clone)" suffix. The box
    /// is set to type 2, given the text and shown. The method always returns false.
    /// </summary>
    public bool MsgBox(string msg)
    {
        if (GameObject.Find("Canvas").transform.Find("Msg_box(Clone)") == null ||
            msg_box.transform.name == "Msg_box")
        {
            msg_box = Instantiate(Resources.Load("Msg_box"), GameObject.Find("Canvas").transform) as GameObject;
        }

        msg_box.GetComponent<MsgBox>().type = 2;
        msg_box.GetComponent<MsgBox>().MsgText(msg);
        msg_box.SetActive(true);

        return false;
    }


    // Update is called once per frame
    void Update()
    {
    }
}
