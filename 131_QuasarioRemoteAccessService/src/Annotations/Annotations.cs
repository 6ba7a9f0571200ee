using System;

// ReSharper disable once CheckNamespace

namespace Quasario.RemoteAccessService.Annotations
{
  /// <summary>
  /// Marks a property, field or parameter as taking its values from a named provider. AllowMultiple
  /// lets one member name several providers. Like every type in this file it has no behavior of its
  /// own and matters only to tools that read the attributes.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
  public sealed class ValueProviderAttribute : System.Attribute
  {
    /// <summary>
    /// A new <see cref="ValueProviderAttribute"/> with the value provider name.
    /// </summary>
    /// <param name="name">Name of the value provider.</param>
    public ValueProviderAttribute([NotNull] string name)
    {
      // The name is stored as given. Null is not rejected at runtime, because NotNull here is only
      // a marker for analysis.
      Name = name;
    }

    /// <summary>
    /// The name of the value provider.
    /// </summary>
    [NotNull]
    public string Name { get; }
  }

  /// <summary>
  /// A parameter-only marker with no state. Its presence alone is the signal.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InvokerParameterNameAttribute : System.Attribute
  {
    public InvokerParameterNameAttribute()
    {
    }
  }

  /// <summary>
  /// This attribute indicates whether a value, be it a property, field, method or method's return value, is required to be localized.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public sealed class LocalizationRequiredAttribute : System.Attribute
  {
    /// <summary>
    /// Default.
    /// </summary>
    public LocalizationRequiredAttribute()
     : this(true)
    {
    }

    /// <summary>
    /// Creates an instance with the specified value.
    /// </summary>
    /// <param name="required">If <see langword="true"/> then the value must be localized.</param>
    public LocalizationRequiredAttribute(bool required)
    {
      // The parameterless constructor chains here with true, so a bare [LocalizationRequired]
      // means the value must be localized.
      Required = required;
    }

    /// <summary>
    /// Whether the value must be localized.
    /// </summary>
    public bool Required { get; }
  }

  /// <summary>
  /// This attribute indicates that in the given scope the == and != operators cannot be used for comparison.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct| AttributeTargets.Interface)]
  public sealed class CannotApplyEqualityOperatorAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Indicates the required type of an attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  [BaseTypeRequired(typeof(System.Attribute))]
  public sealed class BaseTypeRequiredAttribute : System.Attribute
  {
    /// <summary>
    /// Specifies the type an attribute is building upon.
    /// </summary>
    /// <param name="baseType">Type that must be inherited.</param>
    public BaseTypeRequiredAttribute([NotNull] Type baseType)
    {
      // This attribute is itself marked BaseTypeRequired(typeof(System.Attribute)), so any class
      // carrying it is expected to derive from System.Attribute. The type is stored without a null
      // check.
      BaseType = baseType;
    }

    /// <summary>
    /// The type that is required for the attribute to be valid.
    /// </summary>
    [NotNull]
    public Type BaseType { get; }
  }

  /// <summary>
  /// Applies only to parameters and takes no arguments.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InstantHandleAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Indicates that the marked method is guaranteed not to change the state of the object.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class PureAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Applies only to methods and takes no arguments.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class SourceTemplateAttribute : System.Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute that allows to set location format for master with areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
  public sealed class AspMvcAreaMasterLocationFormatAttribute : System.Attribute
  {
    /// <summary>
    /// ASP.NET MVC attribute that allows to set location format for master with areas.
    /// </summary>
    /// <param name="format">The format.</param>
    public AspMvcAreaMasterLocationFormatAttribute([NotNull] string format)
    {
      // The six location-format attributes share one shape: they apply to assemblies, properties
      // or fields, may repeat, and store a single format string without checking it. Placeholders
      // such as {0}, {1} and {2} in the examples are left for the reading tool to fill in.
      Format = format;
    }

    /// <summary>
    /// The location format.
    /// </summary>
    [NotNull]
    public string Format { get; }
  }

  /// <summary>
  /// ASP.NET MVC attribute that allows to set location format for partial view with areas.
  /// Example: `AreaViewLocationFormat = "~/Features/{2}/{1}/{0}.cshtml"`.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
  public sealed class AspMvcAreaPartialViewLocationFormatAttribute : System.Attribute
  {
    /// <summary>
    /// ASP.NET MVC attribute that allows to set location format for partial view with areas.
    /// </summary>
    /// <param name="format">The format.</param>
    public AspMvcAreaPartialViewLocationFormatAttribute([NotNull] string format)
    {
      Format = format;
    }

    /// <summary>
    /// The location format.
    /// </summary>
    [NotNull]
    public string Format { get; }
  }

  /// <summary>
  /// ASP.NET MVC attribute that allows to set location format for view with areas.
  /// Example: `AreaViewLocationFormat = "~/Features/{2}/{1}/{0}.cshtml"`.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
  public sealed class AspMvcAreaViewLocationFormatAttribute : System.Attribute
  {
    /// <summary>
    /// ASP.NET MVC attribute that allows to set location format for view with areas.
    /// </summary>
    /// <param name="format">The format.</param>
    public AspMvcAreaViewLocationFormatAttribute([NotNull] string format)
    {
      Format = format;
    }

    /// <summary>
    /// The location format.
    /// </summary>
    [NotNull]
    public string Format { get; }
  }

  /// <summary>
  /// ASP.NET MVC attribute that allows to set location format for master without areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
  public sealed class AspMvcMasterLocationFormatAttribute : System.Attribute
  {
    /// <summary>
    /// ASP.NET MVC attribute that allows to set location format for master without areas.
    /// </summary>
    /// <param name="format">The format.</param>
    public AspMvcMasterLocationFormatAttribute([NotNull] string format)
    {
      Format = format;
    }

    /// <summary>
    /// The location format.
    /// </summary>
    [NotNull]
    public string Format { get; }
  }

  /// <summary>
  /// ASP.NET MVC attribute that allows to set location format for partial view without areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
  public sealed class AspMvcPartialViewLocationFormatAttribute : System.Attribute
  {
    /// <summary>
    /// ASP.NET MVC attribute that allows to set location format for partial view without areas.
    /// </summary>
    /// <param name="format">The format.</param>
    public AspMvcPartialViewLocationFormatAttribute([NotNull] string format)
    {
      Format = format;
    }

    /// <summary>
    /// The location format.
    /// </summary>
    [NotNull]
    public string Format { get; }
  }

  /// <summary>
  /// ASP.NET MVC attribute that allows to set location format for view without areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
  public sealed class AspMvcViewLocationFormatAttribute : System.Attribute
  {
    /// <summary>
    /// ASP.NET MVC attribute that allows to set location format for view without areas.
    /// </summary>
    /// <param name="format">The format.</param>
    public AspMvcViewLocationFormatAttribute([NotNull] string format)
    {
      Format = format;
    }

    /// <summary>
    /// The location format.
    /// </summary>
    [NotNull]
    public string Format { get; }
  }

  /// <summary>
  /// The AspMvc markers from here on carry no data. They differ only in which member kinds their
  /// AttributeUsage allows.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Unlike its neighbours, this marker applies to parameters only.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : System.Attribute
  {
  }

  /// <summary>
  /// This one applies to classes or methods, unlike the member-level markers around it.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
  public sealed class AspMvcSuppressViewErrorAttribute : System.Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcDisplayTemplateAttribute : System.Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcEditorTemplateAttribute : System.Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcTemplateAttribute : System.Attribute
  {
  }

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcViewComponentAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Allowed on properties and parameters but not on fields.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class AspMvcActionSelectorAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Unlike the surrounding markers this one takes a name, which the constructor stores without a
  /// null check.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class HtmlAttributeValueAttribute : System.Attribute
  {
    public HtmlAttributeValueAttribute([NotNull] string name)
    {
      Name = name;
    }

    [NotNull]
    public string Name { get; }
  }

  /// <summary>
  /// Razor attribute. Indicates that a parameter or a method is a Razor section.
  /// Use this attribute for custom wrappers similar to
  /// <c>System.Web.WebPages.WebPageBase.RenderSection(String)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class RazorSectionAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Indicates how method, constructor invocation, or property access
  /// over collection type affects the contents of the collection.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
  public sealed class CollectionAccessAttribute : System.Attribute
  {
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="collectionAccessType">Specifies whether the contents of the collection is read or updated.</param>
    public CollectionAccessAttribute(CollectionAccessType collectionAccessType)
    {
      // The access kind is stored unchanged and is only read by analysis tools.
      CollectionAccessType = collectionAccessType;
    }

    /// <summary>
    /// Specifies whether the contents of the collection is read or updated.
    /// </summary>
    public CollectionAccessType CollectionAccessType { get; }
  }

  /// <summary>
  /// Indicates that the marked method is an assertion method, i.e. it halts control flow if one of the conditions is satisfied.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class AssertionMethodAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Indicates the condition parameter of the assertion method. The method itself should be
  /// marked by <see cref="AssertionMethodAttribute"/> attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AssertionConditionAttribute : System.Attribute
  {
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="conditionType">Specifies condition type.</param>
    public AssertionConditionAttribute(AssertionConditionType conditionType)
    {
      // Pairs with AssertionMethodAttribute. The method carries that marker, and this value says
      // which form of the marked condition halts control flow.
      ConditionType = conditionType;
    }

    /// <summary>
    /// Specifies condition type.
    /// </summary>
    public AssertionConditionType ConditionType { get; }
  }

  /// <summary>
  /// Obsolete. Use [ContractAnnotation('=> halt')] instead
  /// </summary>
  [AttributeUsage(AttributeTargets.Method), Obsolete("Use [ContractAnnotation('=> halt')] instead")]
  public sealed class TerminatesProgramAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Indicates that a method is a pure LINQ method, a method that does not enumerate an
  /// argument collection but composes it and returns another collection.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class LinqTunnelAttribute : System.Attribute
  {
  }

  /// <summary>
  /// Indicates that <c>IEnumerable</c>, passed as parameter, is not enumerated.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class NoEnumerationAttribute : System.Attribute
  {
  }

  /// <summary>
  /// A parameter-only marker with no arguments. Nothing here validates the pattern at runtime.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class RegexPatternAttribute : System.Attribute
  {
  }
}
