/*
 * Serializable group of audio clips, one per UI action, so they can all be assigned together as
 * one nested Inspector field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALSALIO {
	[Serializable]
	public class Sounds {
		public AudioClip buttonSound;
		public AudioClip colourPickingSound;
		public AudioClip eraserSound;
		public AudioClip brushSound;
		public AudioClip quackQuackSound;
		public AudioClip saveSound;
		public AudioClip homeSound;
		public AudioClip clearSound;
		public AudioClip helpSound;
	}
}
