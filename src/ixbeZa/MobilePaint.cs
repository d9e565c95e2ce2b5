using UnityEngine;

namespace ixbeZa
{
    /// <summary>
    /// The painting canvas: its brush, colour and draw mode, and the drawing it colours, which
    /// starts from the sketch chosen in the selections screen (blank where none was chosen).
    /// </summary>
    public class MobilePaint : MonoBehaviour
    {
        public enum DrawMode { Default, FloodFill }

        public int brushSize = 24;
        public Color paintColor = new Color(1f, 0f, 0f);
        public DrawMode drawMode = DrawMode.Default;
        public Texture2D drawing;
        Texture2D startPicture;

        void Awake()
        {
            startPicture = SelectionsScreen.selectedTexture;
            if (startPicture == null)
            {
                startPicture = new Texture2D(Screen.width, Screen.height) { name = "blank" };
            }
            ClearImage();
        }

        public void SetDrawModeFill()
        {
            drawMode = DrawMode.FloodFill;
        }

        /// <summary>
        /// Puts the drawing back to the picture it started from.
        /// </summary>
        public void ClearImage()
        {
            drawing = startPicture;
        }
    }
}
