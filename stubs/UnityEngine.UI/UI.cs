// Stand-in for Unity's UI controls: Slider, Image, Text and Button, holding what they show.
using System;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		float slider_value;

		/// <summary>
		/// Kept in 0..1, the default range.
		/// </summary>
		public float value { get { return slider_value; } set { slider_value = Math.Clamp(value, 0f, 1f); } }
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		/// <summary>
		/// The Image on the button's object.
		/// </summary>
		public Image image { get { return GetComponent<Image>(); } }
	}
}
