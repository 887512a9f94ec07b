// The stand-in for Unity, continued: the UI, event and Boo types that the scripts name.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue, maxValue = 1f;
		public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}

namespace Boo.Lang.Runtime
{
	public class RuntimeServices { }
}
