/*
 * Tests the enum extension methods that read display metadata from member attributes: description,
 * category, board string, UI visibility, and filtering a type's members by category.
 */
using System;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class EnumUtilsTests
    {
        private enum Shown
        {
            [UIVisibility(false)] Off,
            [UIVisibility(true)] On,
            Unmarked
        }

        [Fact]
        public void DisplayMetadataComesFromTheAttributesOrFallsBackToTheName()
        {
            // RadarLine's description, category and board string all differ from its name; for
            // Office2013 only the description does, with a space added.
            Assert.Equal("Line", SeriesTypes.RadarLine.GetDescription());
            Assert.Equal("Radar", SeriesTypes.RadarLine.GetCategory());
            Assert.Equal("Telerik.Windows.Controls.ChartView.RadarLineSeries", SeriesTypes.RadarLine.GetBoardString());

            Assert.Equal("Office 2013", ChartPaletteTypes.Office2013.GetDescription());
            Assert.Equal("Office2013", ChartPaletteTypes.Office2013.GetCategory());
            Assert.Equal("Office2013", ChartPaletteTypes.Office2013.GetBoardString());
            Assert.Equal("Cube", ItemType.Cube.GetDescription());
        }

        [Fact]
        public void UIVisibilityIsTrueUnlessMarkedHidden()
        {
            // Only an explicit UIVisibility(false) hides; a member with no such attribute counts
            // as visible.
            Assert.False(Shown.Off.GetUIVisibility());
            Assert.True(Shown.On.GetUIVisibility());
            Assert.True(Shown.Unmarked.GetUIVisibility());
            Assert.True(SeriesTypes.Pie.GetUIVisibility());
        }

        [Fact]
        public void GetFilteredKeepsTheMembersOfOneCategory()
        {
            // The three Radar members come back in this order; a type with no Radar category gives
            // an empty result.
            Assert.Equal(new Enum[] { SeriesTypes.RadarLine, SeriesTypes.RadarArea, SeriesTypes.RadarPoint },
                EnumUtils.GetFiltered(typeof(SeriesTypes), "Radar"));
            Assert.Empty(EnumUtils.GetFiltered(typeof(ChartPaletteTypes), "Radar"));
        }
    }
}
