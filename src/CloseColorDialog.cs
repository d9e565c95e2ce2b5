/*
 * On click, hides its GUITexture, then 0.4 seconds later toggles the palette dialog's modal
 * background and shows the texture again.
 */
using UnityEngine;

public class CloseColorDialog : MonoBehaviour {
	public GameObject paletteButton;
	
	void OnMouseDown () {
		Invoke("DelayedToggle", 0.4f);
		this.GetComponent<GUITexture>().enabled = false;
		
	}
	
	void DelayedToggle() {
		paletteButton.GetComponent<PaletteDialog>().ToggleModalBackground();
		this.GetComponent<GUITexture>().enabled = true;
	}
	
}
