using System;
using System.Reflection;

using Ralvelia.ElnoLin.Binding.Models;

namespace Ralvelia.ElnoLin.Binding
{
    public static class BindingUtilities
    {
        /// <summary>
        /// Binds a property of a component to a value model both ways. The property takes the
        /// model's value at once and whenever the model changes; when the component raises its
        /// &lt;propertyName&gt;Changed event, the model takes the property's new value.
        /// </summary>
        public static void BindProperty(object component, string propertyName, IValueModel valueModel)
        {
            PropertyInfo property = component.GetType().GetProperty(propertyName);
            property.SetValue(component, valueModel.Value, null);
            valueModel.ValueChanged += delegate
            {
                property.SetValue(component, valueModel.Value, null);
            };

            EventInfo changedEvent = component.GetType().GetEvent(propertyName + "Changed");
            if (changedEvent != null)
            {
                changedEvent.AddEventHandler(component, new EventHandler(delegate
                {
                    valueModel.Value = property.GetValue(component, null);
                }));
            }
        }
    }
}
