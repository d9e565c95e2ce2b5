/*
 * Clicking this object clears the image on the assigned painter's MobilePaint component.
 */
using UnityEngine;

namespace ixbeZa
{
	public class ClearButton : MonoBehaviour 
	{
		public GameObject painter;
		void OnMouseDown()
		{
			painter.GetComponent<MobilePaint> ().ClearImage ();
		}
	}
}
