using System;

namespace Ralvelia.ElnoLin.Binding.Models
{
    /// <summary>
    /// A value that others can read, set and watch.
    /// </summary>
    public interface IValueModel
    {
        object Value { get; set; }

        event EventHandler ValueChanged;
    }
}
