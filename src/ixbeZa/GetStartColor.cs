/*
 * At start, tints this GUITexture with the current paint colour of the canvas's MobilePaint.
 */
using UnityEngine;

namespace ixbeZa{
public class GetStartColor : MonoBehaviour {
	public GameObject canvas;
	// Use this for initialization
	void Start () {
		this.GetComponent<GUITexture>().color = canvas.GetComponent<MobilePaint>().paintColor;
	}
	
}
}
