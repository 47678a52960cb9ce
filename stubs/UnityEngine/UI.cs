// Stand-in for Unity's UI (UnityEngine.UI) and scene management, not the engine: widgets hold their
// values and nothing is drawn. Left out: layout, canvases, events, fading over time.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);

		/// <summary>Nothing is drawn, so the alpha is set at once.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite, overrideSprite;
		public float fillAmount = 1;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Slider : Behaviour
	{
		float _value;
		public float minValue, maxValue = 1;
		public float value { get { return _value; } set { _value = Mathf.Clamp (value, minValue, maxValue); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Only so that the namespace exists: the scripts load scenes through Application.</summary>
	public struct Scene { }
}
