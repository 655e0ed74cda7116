// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): Text, Button, Toggle and Slider
// keep their state; the host presses buttons and moves sliders, which call their listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) => calls.Add (call);
		public void Invoke () => calls.ForEach (c => c ());
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) => calls.Add (call);
		public void Invoke (T0 arg0) => calls.ForEach (c => c (arg0));
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color (0, 0, 0);
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent ();
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	// Setting a new value calls the listeners, as Unity's slider does.
	public class Slider : Behaviour
	{
		float _value;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get => _value;
			set {
				if (_value == value)
					return;
				_value = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}
