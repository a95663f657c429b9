using UnityEngine;
using UnityEngine.UI;

public class GUI_SliderImage : MonoBehaviour
{
    public float sliderValue = 1;

    float curLenght;
    float curHight;
    Image image;
    // Use this for initialization
    void Start()
    {
        image = GetComponent<Image>();
        // Start captures the full size once. Update then scales only the width, e.g. sliderValue
        // 0.5 on 200 gives 100.
        curLenght = image.rectTransform.sizeDelta.x;
        curHight = image.rectTransform.sizeDelta.y;
    }

    // Update is called once per frame
    void Update()
    {
        image.rectTransform.sizeDelta = new Vector2(sliderValue * curLenght, curHight);
    }
}
