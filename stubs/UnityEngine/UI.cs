// Stand-in for Unity's UI, events and scene management: the members the game's scripts call. Nothing is
// drawn; the example clicks a Button by invoking its onClick and moves a Slider by setting its value.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => calls.Add(call);

		public void Invoke()
		{
			foreach (var call in calls.ToList())
				call();
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => calls.Add(call);

		public void Invoke(T0 arg0)
		{
			foreach (var call in calls.ToList())
				call(arg0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Behaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		// onValueChanged fires only when the value changes.
		public float value
		{
			get => current;
			set
			{
				if (current == value)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The switch happens at the end of the frame.
		public static void LoadScene(string sceneName) => Host.next = sceneName;

		public static AsyncOperation LoadSceneAsync(string sceneName) => Host.loading = new AsyncOperation { scene = sceneName };
	}
}
