/*
 * UI button handlers for quitting and for showing or hiding the menu, pen color, eraser size and
 * play speed windows. Windows are opened through the shared uimanager by name. The menu, pen and
 * eraser windows are closed by deactivating GameObjects assigned in the inspector. The play speed
 * window is closed through uimanager.HideWindow instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Btn : MonoBehaviour
{
    public GameObject win_menu;


    public GameObject win_pen_panel;
    public GameObject win_erase_panel;

    public UIManager uimanager;


    public void OnBtnCloseClick()
    {
        Debug.Log("退出");
        // Application.Quit is ignored when running inside the Unity editor, so only the log line
        // shows there.
        Application.Quit();
    }

    /// <summary>
    /// Panels open only while the state is State.stop, the play speed panel only while State.play.
    /// The hide handlers have no such check, so a panel can always be closed.
    /// </summary>
    public void OnBtnMenuClick()
    {
        if(GameState.state == State.stop)
        {
            Debug.Log("菜单");
            uimanager.ShowWindow("Win_Menu");
        }
    }
    public void OnBtnMenu_HideClick()
    {
        Debug.Log("菜单关闭");
        // Closes the assigned win_menu object directly, without going through uimanager.
        win_menu.SetActive(false);
    }

    public void OnBtnPenColorPanelClick()
    {
        if (GameState.state == State.stop)
        {
            Debug.Log("打开画笔设置面板");
            uimanager.ShowWindow("Win_PenColor");
        }
    }
    public void OnBtnPenColorPanel_HideClick()
    {
        Debug.Log("画笔面板关闭");
        win_pen_panel.SetActive(false);
    }

    public void OnBtnEraseSizePanelClick()
    {
        if (GameState.state == State.stop)
        {
            Debug.Log("打开橡皮尺寸调节面板");
            uimanager.ShowWindow("Win_EraseSize");
        }
    }
    public void OnBtnEraseSizePanel_HideClick()
    {
        Debug.Log("橡皮尺寸面板关闭");
        win_erase_panel.SetActive(false);
    }

    public void OnBtnPlaySpeedPanelClick()
    {
        if (GameState.state == State.play)
        {
            Debug.Log("打开调节播放速度面板");
            uimanager.ShowWindow("Win_PlaySpeed");
        }
    }
    public void OnBtnPlaySpeedPanel_HideClick()
    {
        Debug.Log("播放速度调节面板关闭");
        uimanager.HideWindow("Win_PlaySpeed");
    }
}
