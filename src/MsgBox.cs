/*
 * Confirmation dialog whose OK action depends on type. Type 0 deletes filename through the Painter
 * on "Main Camera" and destroys the sender entry. Type 1 loads filename with ".save" appended, and
 * type 2 starts the tutorial. Either button then deactivates the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgBox : MonoBehaviour
{
    public string filename;
    public GameObject sender;
    public Text msg;
    public int type;//0删除，1打开，2教程

    public void OnBtnOkClick()
    {
        if (type==0)
        {
            GameObject.Find("Main Camera").GetComponent<Painter>().DeleteSaveFile(filename);
            sender.GetComponent<OnButtonPressed>().isShowDel =false;
            Destroy(sender);
        }
        else if(type == 1)
        {
            GameObject.Find("Main Camera").GetComponent<Painter>().LoadSaveFile(filename + ".save");
        }
        else if(type == 2)
        {
            GameObject.Find("Main Camera").GetComponent<Painter>().Tutorial();
        }

        gameObject.SetActive(false);
    }
    public void OnBtnCancelClick()
    {
        // sender may be unset, so it is checked before its flag is cleared.
        if(sender!=null)
        sender.GetComponent<OnButtonPressed>().isShowDel = false;
        gameObject.SetActive(false);
    }

    public void MsgText(string text)
    {
        msg.text = text;
    }
}
