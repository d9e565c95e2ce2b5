/*
 * Plays a clip from a shared sound set for each paint-screen button; the home button also loads
 * the main menu, and the save button also captures part of the screen.
 */
using UnityEngine;
using ixbeZa;
using UnityEngine.UI;

namespace RALSALIO {
	public class PaintController : MonoBehaviour {

		public int mainMenuLevelIndex;

		public Sounds soundsData;
		public MobilePaint mobilePaint;

		/// <summary>
		/// Assigned in Start, so the click handlers work only after Start has run.
		/// </summary>
		private AudioSource mAudioSource;

		public CaptureAndSave captureAndSave;
		// Use this for initialization
		void Start () {
			mAudioSource = GetComponent<AudioSource>();
		}

		void OnEnable() {
		}

		void OnDisable() {
		}

		public void OnClickHelp() {
			mAudioSource.PlayOneShot(soundsData.helpSound);
		}

		public void OnClickHome() {
			// A muted source loads the menu at once; otherwise the load waits for the home clip's
			// length so the clip can finish.
			if (mAudioSource.mute) {
				Application.LoadLevel(mainMenuLevelIndex);
				return;
			}   
			mAudioSource.PlayOneShot(soundsData.homeSound);
			Invoke("LoadHomeLevel", soundsData.homeSound.length);
		}

		void LoadHomeLevel() {
			Application.LoadLevel(mainMenuLevelIndex);
		}

		public void OnClickSave() {
			mAudioSource.PlayOneShot(soundsData.saveSound);
			// Passes x 0, full width, y at 20% and height at 75% of screen height; a
			// 1000-pixel-tall screen gives 200 and 750.
			captureAndSave.CaptureAndSaveToAlbum(0, (int)(Screen.height*0.2f), Screen.width, (int)(Screen.height*0.75f));
		}

		public void OnClickColor() {
			mAudioSource.PlayOneShot(soundsData.colourPickingSound);
		}

		public void OnClickEraser() {
			mAudioSource.PlayOneShot(soundsData.eraserSound);
		}

		public void PlayShapeAndFillSound(bool isOn) {

			// Only switching the control on plays a sound; switching it off is silent.
			if (isOn) {
				mAudioSource.PlayOneShot(soundsData.buttonSound); 
			}

		}

		public void OnClickClearAll() {
			mAudioSource.PlayOneShot(soundsData.clearSound);
		}

		public void OnClickBrush() {
			mAudioSource.PlayOneShot(soundsData.brushSound);
			
		}

		public void OnClickUndo() {
			mAudioSource.PlayOneShot(soundsData.quackQuackSound);
		}
		


	}
}
