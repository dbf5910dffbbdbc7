/*
 * Pops a tutorial panel open and then pulses an optional target button once. On enable, the
 * panel's scale is set to zero and the button's to one. Each frame, the panel grows by deltaTime
 * on every axis until x reaches 1. With 0.03 that takes 34 frames and stops at about 1.02. From
 * frame 120 on, the button grows by 0.01 a frame to 1.3, then shrinks back to 1, and after that it
 * stays still.
 */
using UnityEngine;

public class Tutorial_Content_Scale : MonoBehaviour
{
    private Vector3 scale;
    private Vector3 scale_Target_Btn;
    public float deltaTime = 0.03f;
    public GameObject Target_Btn;
    private bool twinkle;
    private int index_time;
    bool dir = true;
    private void OnEnable()
    {
        gameObject.GetComponent<RectTransform>().localScale = Vector3.zero;
        if (Target_Btn != null)
        {
            Target_Btn.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        scale = Vector3.zero;
        scale_Target_Btn = Vector3.one;
        dir = true;
        // `twinkle` lets the pulse run only once per enable. `dir` chooses between growing and
        // shrinking.
        twinkle = true;
        index_time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (scale.x < 1)
        {
            scale.x += deltaTime;
            scale.y += deltaTime;
            scale.z += deltaTime;
            gameObject.GetComponent<RectTransform>().localScale = scale;
        }

        

        // index_time counts Update calls from enable, so the pulse waits 120 frames whatever the
        // frame rate.
        if (Target_Btn != null && index_time >= 120 && twinkle)
        {
            if (dir)
            {
                scale_Target_Btn += new Vector3(0.01f, 0.01f, 0.01f);
                // About 30 steps of 0.01 take the scale from 1 to 1.3. The same number of steps
                // brings it back to 1.
                if (scale_Target_Btn.x >= 1.3)
                {
                    dir = false;
                }
            }
            else
            {
                scale_Target_Btn -= new Vector3(0.01f, 0.01f, 0.01f);
                if (scale_Target_Btn.x <= 1)
                {
                    twinkle = false;
                }
            }
            Target_Btn.GetComponent<RectTransform>().localScale = scale_Target_Btn;
        }

        index_time++;
    }
}
