// Stand-in for Unity UI (UnityEngine.UI, UnityEngine.Events): texts, buttons and images that keep their values.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	/// <summary>
	/// Unlike Unity's UnityEvent, this one has no RemoveListener, so a listener cannot be taken
	/// off.
	/// </summary>
	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) { listeners.Add (call); }

		public void Invoke () {
			foreach (var call in listeners.ToArray ()) call ();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}
}
