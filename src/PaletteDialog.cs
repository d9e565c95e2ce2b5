/*
 * Mouse clicks on this object toggle a modal background on or off and move a canvas between
 * layers, both flipping together.
 */
using UnityEngine;

public class PaletteDialog : MonoBehaviour {
	public GameObject modalBackground;
	public GameObject canvas;
	
	void OnMouseDown () {
		OpenPalette();
	}
	void OpenPalette() {
		ToggleModalBackground();
		
	}
	
	void ClosePalette() {
		ToggleModalBackground();
		
	}
	
	public void ToggleModalBackground() {
		// Any layer other than 0 goes back to 0; layer 2 is Unity's default Ignore Raycast layer.
		if (canvas.layer == 0) {
			canvas.layer = 2;
		}
		else {
			canvas.layer = 0;
		}
		if (modalBackground.activeSelf) {
			modalBackground.SetActive(false);
		}
		else {
			modalBackground.SetActive(true);
		}
	}
	
	
}
