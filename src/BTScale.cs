/*
 * Resizes this UI element every frame so that realwidth by realheight scales with its parent.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {

    public RectTransform parentsize;
    
    public float realwidth = 0f;
    public float realheight = 0f;

    void Update()
    {
        
        float width = (parentsize.rect.width / 1032);
        float height = (parentsize.rect.height / 600);

        float scale = 0;
        // The smaller ratio keeps the aspect. For example, a 2064×900 parent gives ratios of 2 and
        // 1.5, so the scale is 1.5.
        if (width < height)
        {
            scale = width;

        }
        else
        {
            scale = height;
        }
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth * scale, realheight * scale);

    }
}
