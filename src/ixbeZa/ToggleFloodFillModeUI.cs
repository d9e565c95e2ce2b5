/*
 * Switches a paint component to fill mode whenever the attached toggle is turned on.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ixbeZa
{
    public class ToggleFloodFillModeUI : MonoBehaviour
    {
        public MobilePaint mobilePaint;

        // Use this for initialization
        void Start()
        {
            if (mobilePaint == null)
            {
                Debug.LogError("No MobilePaint assigned at " + transform.name);
            }
            var toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((a) =>
            {
                SetMode();
            });
        }

        /// <summary>
        /// Only the on state acts, so turning the toggle off leaves the draw mode unchanged here;
        /// the method can also be called directly.
        /// </summary>
        public void SetMode()
        {
            var toggle = GetComponent<Toggle>();
            if (toggle.isOn)
            {
                mobilePaint.SetDrawModeFill();
            }
        }
    }
}
