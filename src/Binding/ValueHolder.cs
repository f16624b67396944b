/*
 * Holds one object for two-way binding. Setting it stores the value and raises ValueChanged, but
 * does neither when object.Equals finds the new value equal to the old.
 */
using System;

namespace Ralvelia.ElnoLin.Binding.Models
{
    /// <summary>
    /// Holds one value and raises ValueChanged when a different value is set.
    /// </summary>
    public class ValueHolder : IValueModel
    {
        private object value;

        public event EventHandler ValueChanged;

        public ValueHolder(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                // Skipping equal values ends the echo in BindProperty, where a property's Changed
                // handler writes the same value back to the model; two nulls count as equal.
                if (Equals(this.value, value))
                {
                    return;
                }
                this.value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
