// Stand-in for the CaptureAndSave screen-capture plug-in: no renderer runs here, so there is no
// screen to read; it prints the rectangle it was asked to save to the album.
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
    public void CaptureAndSaveToAlbum(int x, int y, int width, int height)
    {
        Host.Print("CaptureAndSave: saved (" + x + ", " + y + ", " + width + ", " + height + ") to the album");
    }
}
