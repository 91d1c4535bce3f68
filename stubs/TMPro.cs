// Stands in for TextMeshPro's dropdown: its options, value and change event, with nothing drawn.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Dropdown : MonoBehaviour
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<string> options = new List<string>();
        private int shown;

        public int value
        {
            get => shown;
            set
            {
                shown = value;
                onValueChanged.Invoke(value);
            }
        }

        public void SetValueWithoutNotify(int input) => shown = input;

        // A new list, since a copy made by Instantiate shares its original's.
        public void ClearOptions() => options = new List<string>();

        public void AddOptions(List<string> options) => this.options.AddRange(options);
    }
}
