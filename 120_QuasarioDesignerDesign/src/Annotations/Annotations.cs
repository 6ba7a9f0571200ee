namespace Quasario.Designer.Design.Annotations
{
    // ReSharper disable all

    /// <summary>
    ///     Indicates that the marked parameter is a structured message template.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public sealed class StructuredMessageTemplateAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of StructuredMessageTemplateAttribute class.
        /// </summary>
        public StructuredMessageTemplateAttribute()
        {
        }
    }

    /// <summary>
    ///     Indicates that the value of the marked element could be retrieved from the named value provider.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field |
                           System.AttributeTargets.Parameter, AllowMultiple = true)]
    public sealed class ValueProviderAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of ValueProviderAttribute.
        /// </summary>
        /// <param name="name">Name of the value provider.</param>
        public ValueProviderAttribute([NotNull] string name)
        {
            // The name is stored unchecked. NotNull is only a marker, so nothing here rejects
            // null. AllowMultiple lets one element carry several providers, each instance holding
            // one name.
            Name = name;
        }

        /// <summary>
        ///     Returns name of value provider.
        /// </summary>
        [NotNull]
        public string Name { get; }
    }

    /// <summary>
    ///     Indicates that the marked parameter holds the name of a parameter of the calling method.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of InvokerParameterNameAttribute
        /// </summary>
        public InvokerParameterNameAttribute()
        {
        }
    }

    /// <summary>
    ///     Indicates whether the marked element is meant to be localized.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of LocalizationRequiredAttribute with <see cref="Required" /> set to <c>true</c>
        /// </summary>
        public LocalizationRequiredAttribute() : this(@required: true)
        {
        }

        /// <summary>
        ///     Initializes new instance of LocalizationRequiredAttribute
        /// </summary>
        /// <param name="required"><c>true</c> if value should be localized; otherwise <c>false</c></param>
        public LocalizationRequiredAttribute(bool required)
        {
            // The parameterless constructor chains here with true, so a bare LocalizationRequired
            // means Required is true. Pass false to mark an element as not meant for localization.
            Required = required;
        }

        /// <summary>
        ///     Returns <c>true</c> if string is meant to be localized; otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if should be localized; otherwise, <c>false</c>.</value>
        public bool Required { get; }
    }

    /// <summary>
    ///     Indicates that the value of marked type (or its derivatives)
    ///     cannot be compared using '==' or '!=' operators and <c>Equals()</c>
    ///     should be used instead.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct |
                           System.AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes a new instance of the CannotApplyEqualityOperatorAttribute class.
        /// </summary>
        public CannotApplyEqualityOperatorAttribute()
        {
        }
    }

    /// <summary>
    ///     When applied to an attribute class, specifies the type that classes marked with that attribute
    ///     are required to derive from.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(System.Attribute))]
    public sealed class BaseTypeRequiredAttribute : System.Attribute
    {
        /// <summary>
        ///     Specfies the type that is required to be a base type of the annotated type.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] System.Type baseType)
        {
            // This attribute is applied to itself with typeof(System.Attribute), so it may only
            // mark attribute classes. AllowMultiple lets one attribute class require several base
            // types. The type is stored as given and is not validated.
            BaseType = baseType;
        }
        /// <summary>
        ///     Gets the type required to be a base type of the annotated type.
        /// </summary>
        [NotNull]
        public System.Type BaseType { get; }
    }

    /// <summary>
    ///     Indicates that the marked parameter is evaluated/used instantly.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public sealed class InstantHandleAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of InstantHandleAttribute
        /// </summary>
        public InstantHandleAttribute()
        {
        }
    }

    /// <summary>
    ///     Indicates that the function is pure, which means it doesn't modify objects
    ///     out of function scope.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class PureAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of the <see cref="PureAttribute" /> class.
        /// </summary>
        public PureAttribute()
        {
        }
    }

    /// <summary>
    ///     Prohibit referencing of non-static methods in delegate calls within the marked scope.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class RequireStaticDelegateAttribute : System.Attribute
    {
        /// <summary>
        ///     Report assignment to the delegate as error (instead of warning).
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RequireStaticDelegateAttribute" /> class.
        /// </summary>
        public RequireStaticDelegateAttribute()
        {
        }
    }

    /// <summary>
    ///     Indicates that the marked method is a source template.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class SourceTemplateAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of the <see cref="SourceTemplateAttribute" /> class.
        /// </summary>
        public SourceTemplateAttribute()
        {
        }
    }

    /// <summary>
    ///     ASP.NET MVC attribute that allows virtual location formats to be specified
    ///     in areas.
    /// </summary>
    /// <example><code>
    /// [AspMvcAreaMasterLocationFormat("~/Views/{2}/{1}/{0}.cshtml")]
    /// public class ProductAreaRegistration: AreaRegistration {}
    /// </code></example>
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Property |
                           System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : System.Attribute
    {
        /// <summary>
        ///     Initializes new instance of the <see cref="AspMvcAreaMasterLocationFormatAttribute" />
        /// </summary>
        public AspMvcAreaMasterLocationFormatAttribute([NotNull] string format)
        {
            // The format is kept exactly as written. Its placeholders, as in the example, are
            // filled by the analysis tooling and never by this class. AllowMultiple allows several
            // formats on one target.
            Format = format;
        }

        /// <summary>
        /// Getter-only, so the format cannot change after the attribute is constructed.
        /// </summary>
        [NotNull]
        public string Format { get; }
    }
}
