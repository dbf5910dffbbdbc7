/*
 * Each colour swatch button passes its own Image colour to the PenColor component found under
 * Canvas at Win_PenColor/container.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedColor : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


        gameObject.GetComponent<Button>().onClick.AddListener(changeColor);

    }
    // 颜色选择器设置当前笔刷颜色
    public void changeColor()
    {
        GameObject canvas = GameObject.Find("Canvas");
        canvas.transform.Find("Win_PenColor/container").GetComponent<PenColor>().ChangeColor(gameObject.GetComponent<Image>().color);

    }
}
