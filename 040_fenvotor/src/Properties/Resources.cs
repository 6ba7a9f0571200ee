// Stand-in for the page's resources: the settings documentation it opens (the original RTF text
// is not in the repository), a placeholder document.
namespace fenvotor.Properties
{
    internal static class Resources
    {
        internal static string DigitalMediaPropertiesDocumentation
        {
            get { return @"{\rtf1\ansi Digital media properties.\par}"; }
        }
    }
}
