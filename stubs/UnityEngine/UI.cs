// Stand-in for Unity's UI components (UnityEngine.UI): they keep what the scripts set; nothing is
// drawn, and a Button's click is the host calling the handler a scene would wire to it.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour {
		float max = 1, current;

		// Its value stays within 0 (the least value) and maxValue.
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value {
			get { return current; }
			set { current = System.Math.Max (0, System.Math.Min (max, value)); }
		}
	}
}
