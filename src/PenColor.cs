/*
 * Turns the value of a UI scrollbar into Painter settings: pen or eraser size, playback speed, or
 * pen colour, and updates a preview object to match.
 */
using UnityEngine;

using UnityEngine.UI;

public class PenColor : MonoBehaviour {



    public GameObject previewPenColorAndSize;
    public Scrollbar scrollbar;         // 笔工具，点开上下进度条
    public float SizeScale;
    public Painter painter;
    public Text text_frame;             // 播放速度

    public void OnPenSizeChanged()
    {
        previewPenColorAndSize.transform.localScale = new Vector3(0.1f + SizeScale* scrollbar.value, 0.1f+ SizeScale * scrollbar.value);
        // Width runs linearly from 0.005 at value 0 to 0.1 at value 1.
        painter.line_width = 0.005f + 0.095f * scrollbar.value;
    }

    public void OnEraserSizeChanged()
    {
        previewPenColorAndSize.transform.localScale = new Vector3(0.1f + SizeScale* scrollbar.value, 0.1f+ SizeScale * scrollbar.value);
        painter.line_width = 0.005f + 0.095f * scrollbar.value;
        painter.eraser_width = 0.005f + 0.095f * scrollbar.value;
    }

    public void OnPlaySpeedChanged()
     {
         // The scrollbar value is rounded to a step from 0 to 10, and higher steps mean fewer
         // ticks per page. For example, 0.34 gives (int)3.9 = 3, which sets FS to 20.
         int speed = (int)(10 * scrollbar.value + 0.5);
         switch(speed){
             case 0: speed = 100;break;
             case 1: speed = 50;break;
             case 2: speed = 30;break;
             case 3: speed = 20;break;
             case 4: speed = 10;break;
             case 5: speed =  6;break;
             case 6: speed =  5;break;
             case 7: speed =  4;break;
             case 8: speed =  3;break;
             case 9: speed =  2;break;
             case 10: speed =  1;break;
             default:break;
         }
         painter.FS = speed;
         text_frame.text = ((int)(10 * scrollbar.value + 0.5)).ToString();
     }


    public void ChangeColor(Color cl)
    {
        previewPenColorAndSize.GetComponent<Image>().color = cl;
        // While erasing, only the preview colour changes, so the white eraser colour stays.
        if(!painter.erase_flag)
        painter.line_color = cl;
    }
}
