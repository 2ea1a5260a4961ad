// Stand-in for Unity UI and events (UnityEngine.UI, UnityEngine.Events): the controls hold their
// values and call their listeners; each shows its state on the screen.
using System.Globalization;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToList()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public override string Show() => "\"" + text + "\"";
    }

    public class Image : Behaviour
    {
        public Sprite sprite, overrideSprite;
        public Color color = Color.white;
        public override string Show() => (overrideSprite ?? sprite) == null ? base.Show() : "image " + (overrideSprite ?? sprite).name;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();
        public override string Show() => !enabled ? "[button off]" : interactable ? "[button]" : "[button locked]";
    }

    /// <summary>Keeps its value between minValue and maxValue, 0 and 1 unless the scene sets them.</summary>
    public class Slider : Behaviour
    {
        float current;
        public float minValue, maxValue = 1;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => current;
            set
            {
                // There is no wholeNumbers rounding here, so values stay fractional where Unity's
                // Slider can round them.
                value = Mathf.Clamp(value, minValue, maxValue);
                if (current != value) { current = value; onValueChanged.Invoke(value); }
            }
        }
        public override string Show() => "slider " + current.ToString("0.###", CultureInfo.InvariantCulture);
    }

    public class Dropdown : Behaviour
    {
        int current;
        public readonly UnityEvent<int> onValueChanged = new UnityEvent<int>();
        public int value
        {
            get => current;
            // Any int is kept and passed to listeners; Unity's Dropdown clamps the value to its
            // options list.
            set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
        public override string Show() => "dropdown " + current;
    }
}
