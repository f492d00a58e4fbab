using System.Collections.Generic;
using SynoRel.concurrent;
using SynoRel.observable;

namespace AGUnityEngine.UI
{
    /// <summary>
    /// A button; a click from the view runs its left-click procedure.
    /// </summary>
    public class ButtonElement : MutableMap<string, object>
    {
        private Procedure leftClick;

        public void setLeftClick(Procedure leftClick)
        {
            this.leftClick = leftClick;
        }

        public void click()
        {
            leftClick.dispatch();
        }
    }

    /// <summary>
    /// A slider. Setting its value tells onSliderChanged, as a Unity slider does.
    /// </summary>
    public class SliderElement : MutableMap<string, object>
    {
        public Procedure<float> onSliderChanged;

        public float value { get; private set; }

        public void setSliderValue(float value)
        {
            this.value = value;
            onSliderChanged.dispatch(value);
        }
    }

    /// <summary>
    /// A toggle; onToggle is told when the view changes it.
    /// </summary>
    public class ToggleElement : MutableMap<string, object>
    {
        public Procedure<bool> onToggle;

        public bool isOn { get; private set; }

        public void setToggle(bool isOn)
        {
            this.isOn = isOn;
            onToggle.dispatch(isOn);
        }
    }

    /// <summary>
    /// A text input; the view sets what is typed.
    /// </summary>
    public class ValueInputElement : MutableMap<string, object>
    {
        public string currentValue { get; set; }
    }

    /// <summary>
    /// An area that can be selected; a select from the view runs its callback.
    /// </summary>
    public class SelectableElement : MutableMap<string, object>
    {
        private Procedure selectCallback;

        public void setSelectCallback(Procedure selectCallback)
        {
            this.selectCallback = selectCallback;
        }

        public void select()
        {
            selectCallback.dispatch();
        }
    }

    /// <summary>
    /// A list view over a sequence of rows.
    /// </summary>
    public class UISequence<T> : MutableMap<string, object>
    {
        private MutableSeq<T> sequence;

        public void setSequence(MutableSeq<T> sequence)
        {
            this.sequence = sequence;
        }

        public IEnumerable<T> rows
        {
            get { return sequence; }
        }
    }
}
