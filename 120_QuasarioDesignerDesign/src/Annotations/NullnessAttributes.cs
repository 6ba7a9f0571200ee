// The two code-analysis markers the annotations and view models of this part use (Annotations.cs,
// ApplyEngravingViewModel, EngravingDeviceLoader).
using System;

namespace Quasario.Designer.Design.Annotations
{
    /// <summary>
    /// The marked element's value is never null. A marker for code analysis only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
        AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Class |
        AttributeTargets.Interface | AttributeTargets.GenericParameter)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// The marked method raises PropertyChanged for the property named by its argument. A marker
    /// for code analysis only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
