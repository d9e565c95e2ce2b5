/*
 * Shows the dish's mood: weeping when new dirt is set, happy while dragging, smiling when a drag
 * stops and laughing once washed, each set by Dirt.
 */
using UnityEngine;

[RequireComponent (typeof (UnityEngine.UI.Image))]
public class Face : MonoBehaviour
{
	public Sprite happyFace;
	public Sprite smilingFace;
	public Sprite weepingFace;
	public Sprite laughingFace;
	
	private UnityEngine.UI.Image image;
	
	void Awake ()
	{
		image = GetComponent <UnityEngine.UI.Image> ();
	}
	
	public void OnInit ()
	{
		image.sprite = weepingFace;
	}
	
	public void OnDragBegin ()
	{
		image.sprite = happyFace;
	}
	
	public void OnDragEnd ()
	{
		image.sprite = smilingFace;
	}
	
	public void OnDishWashingComplete ()
	{
		image.sprite = laughingFace;
	}
}
