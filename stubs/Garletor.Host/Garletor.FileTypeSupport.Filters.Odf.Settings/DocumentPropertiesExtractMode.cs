// Stand-in for the OpenDocument filters' choice of document properties to extract (Standard and All are the
// short names of StandardProperties and AllProperties).
namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public enum DocumentPropertiesExtractMode
    {
        None,
        StandardProperties,
        AllProperties,
        Standard = StandardProperties,
        All = AllProperties
    }
}
