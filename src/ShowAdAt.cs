/*
 * Counts mouse or touch releases and shows a fullscreen ad on every showAdAtClick-th one.
 */
using UnityEngine;

public class ShowAdAt : MonoBehaviour {

	public int showAdAtClick=30;
	int clicksCounter = 0;

	void Update () {
		if(Input.GetMouseButtonUp(0)){
			clicksCounter++;
			
			// With 30, ads appear on releases 30, 60 and so on; a zero value would make the modulo
			// throw.
			if(clicksCounter%showAdAtClick==0){
				AdController.SharedInstance().ShowBestFullscreenAd();
			}

		}
	}
}
