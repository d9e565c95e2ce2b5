/*
 * Binds a UI slider to a paint component's brush size: the slider starts at the current size, and
 * each change writes the new value back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ixbeZa
{
    public class BrushSizeUI : MonoBehaviour
    {
        public MobilePaint mobilePaint;
        Slider slider;

        // Use this for initialization
        void Start()
        {
            if (mobilePaint == null)
            {
                Debug.LogError("No MobilePaint assigned at " + transform.name);
            }
            slider = GetComponent<Slider>();
            slider.value = mobilePaint.brushSize;
            slider.onValueChanged.AddListener((value) =>
            {
                // The float is truncated, so a slider value of 4.9 gives brush size 4.
                mobilePaint.brushSize = (int)value;
            });
        }
    }
}
