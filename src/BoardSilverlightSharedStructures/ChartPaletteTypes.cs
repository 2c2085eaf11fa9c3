/*
 * Lists the chart colour palettes. Each member's Description attribute holds a readable name that
 * can differ from the identifier, as Office2013 has "Office 2013" and Windows8 has "Windows 8".
 */
using System.ComponentModel;

namespace BoardSilverlightSharedStructures
{
    public enum ChartPaletteTypes
    {
        [Description("Arctic")]
        Arctic,

        [Description("Autumn")]
        Autumn,

        [Description("Cold")]
        Cold,

        [Description("Flower")]
        Flower,

        [Description("Forest")]
        Forest,

        [Description("Grayscale")]
        Grayscale,

        [Description("Ground")]
        Ground,

        [Description("Lilac")]
        Lilac,

        [Description("Natural")]
        Natural,

        [Description("Office 2013")]
        Office2013,

        [Description("Pastel")]
        Pastel,

        [Description("Rainbow")]
        Rainbow,

        [Description("Spring")]
        Spring,

        [Description("Summer")]
        Summer,

        [Description("Warm")]
        Warm,

        [Description("Windows 8")]
        Windows8,

        /// <summary>
        /// Unlike the other palettes, this description does not follow the member name at all, so
        /// matching by description and by name give different keys.
        /// </summary>
        [Description("BOARD")]
        OfficeReorderedInspiredPalette
    }
}
