// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: plain holders. A change of a Text's
// text is passed to EngineHost.TextChanged, where the host shows what the player sees.
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() { current = this; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string value = string.Empty;

        public string text
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                if (EngineHost.TextChanged != null) EngineHost.TextChanged(this);
            }
        }
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        /// <summary>
        /// This is a plain field, so setting it neither clamps it to maxValue nor raises
        /// onValueChanged, both of which Unity's Slider does.
        /// </summary>
        public float value;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
    }

    public class ScrollRect : EventSystems.UIBehaviour
    {
        public RectTransform content;
    }
}
