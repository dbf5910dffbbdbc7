/*
 * Makes a save-file entry respond to press length. Holding it longer than delay (0.5 s) opens a
 * delete confirmation, and a short tap opens a load confirmation. Both reuse a "Msg_box(Clone)"
 * under "Canvas" or create one from Resources. They then fill its MsgBox with this entry's SetText
 * filename, a type and localized text. isShowDel records that the long press fired, so the click
 * after release doesn't also open the load dialog. MonoPInvokeCallbackAttribute is an empty
 * attribute that takes a Type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}

public class OnButtonPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerExitHandler
{
    private bool isDown = false;
    private float lastIsDownTime;

    public GameObject msg_box;
    private float lastPositionY;

    public bool isShowDel=false;
    private float delay=0.5f;

    void Update()
    {
        //按下后0.5s，算长按
        if (isDown && Time.time - lastIsDownTime > delay)
        {
            Debug.Log("长按");

            isShowDel = true;
            
            // A new box is created when none exists under Canvas, or when msg_box still refers to
            // the prefab, whose name lacks "(Clone)".
            if (GameObject.Find("Canvas").transform.Find("Msg_box(Clone)")==null || msg_box.transform.name == "Msg_box")
                msg_box = (GameObject)Instantiate(Resources.Load("Msg_box"), GameObject.Find("Canvas").transform);
            msg_box.GetComponent<MsgBox>().type = 0;
            msg_box.GetComponent<MsgBox>().filename = gameObject.GetComponent<SetText>().filename;
            msg_box.GetComponent<MsgBox>().sender = gameObject;
            string isDeleteTheFile = LocalizationManager.GetInstance.GetValue("isDeleteTheFile");
            msg_box.GetComponent<MsgBox>().MsgText(isDeleteTheFile);
            msg_box.SetActive(true);
            
            // Restarts the timer, so while the button is still held the dialog is set up again
            // every 0.5 s rather than every frame.
            lastIsDownTime = Time.time;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;//是否按下了
        lastIsDownTime = Time.time;//记录时间
        lastPositionY = gameObject.transform.position.y;//上移面板，高度偏移，误以为是点击事件
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;//抬起设为false
        Debug.Log("OnClickUp");
    }
    public void OnClick()//释放后调用UnityEvent
    {
        if (!isShowDel)
        {
            // Opens only if the entry moved less than 0.1 units up or down since the press.
            if (Math.Abs(gameObject.transform.position.y - lastPositionY) < 0.1f)
            {
                if (GameObject.Find("Canvas").transform.Find("Msg_box(Clone)") == null || msg_box.transform.name == "Msg_box")
                    msg_box = (GameObject)Instantiate(Resources.Load("Msg_box"), GameObject.Find("Canvas").transform);
                msg_box.GetComponent<MsgBox>().filename = gameObject.GetComponent<SetText>().filename;
                msg_box.GetComponent<MsgBox>().sender = gameObject;
                msg_box.GetComponent<MsgBox>().type = 1;
                string isOpenTheFile = LocalizationManager.GetInstance.GetValue("isOpenTheFile");
                msg_box.GetComponent<MsgBox>().MsgText(isOpenTheFile);
                msg_box.SetActive(true);
            }
        }
        isShowDel = false;//抬起设为false
        isDown = false;
    }

    /// <summary>
    /// Leaving the entry cancels the hold timer. isShowDel is cleared only in OnClick.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;//是否按下了
    }
}
