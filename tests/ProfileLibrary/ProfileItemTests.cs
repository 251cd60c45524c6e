// The option items give the label a list shows and the value the profiler reads.
using ATSIICore.Profiling;
using ProfileLibraryMPL;
using ProxyPort;
using Xunit;

namespace Tests.ProfileLibrary
{
    /// <summary>
    /// This shares the Library collection with the dialog tests, so they never run in parallel.
    /// </summary>
    [Collection("Library")]
    public class ProfileItemTests
    {
        [Fact]
        public void ColorSpacesGiveInkCountsAndMaximumTotalInk()
        {
            AItemColorSpace cmyk = new ItemColorSpaceCMYK(), six = new ItemColorSpace6Colors(), eight = new ItemColorSpace8Colors();
            Assert.Equal("CMYK|MG_COLORSPACE_CMYK|4|0|400", Describe(cmyk));
            Assert.Equal("6 Colors|MG_COLORSPACE_6_COLOR|6|2|600", Describe(six));
            Assert.Equal("8 Colors|MG_COLORSPACE_8_COLOR|8|4|800", Describe(eight));
        }

        /// <summary>
        /// string.Join calls ToString on each value, giving label, color-space enum, ink count,
        /// extra spot colors and maximum total ink. In the three cases above, the extra count is
        /// inks minus 4 and the maximum is inks times 100, for example 6 inks give 2 and 600.
        /// </summary>
        static string Describe(AItemColorSpace cs)
        {
            return string.Join("|", cs, cs.GetColorSpace(), cs.NumberOfInks, cs.NumberExtraSpotColor, cs.GetMaxTotalInkAvailable());
        }

        [Fact]
        public void PatchSetsShowTheirSizeAndCompareByTargetTypeAndSubtype()
        {
            AItemNumberOfPatch p917 = new ItemNumberOfPatch917(), it8 = new ItemNumberOfPatchT87_3();
            Assert.Equal("917 Patches", p917.ToString());
            Assert.Equal(mgOutputTargetSubtype.MG_TGT_TRI_PAGE, p917.GetOutputTargetSubType());
            Assert.Equal("1133 Patches", new ItemNumberOfPatch5Colors().ToString());
            Assert.Equal("IT8.7/3", it8.ToString());
            Assert.Equal(mgOutputTargetType.MG_TGT_T87_3, it8.GetOutputTargetType());
            // Two separate 917 items are equal, so Equals is not reference identity, while
            // different patch sets compare unequal.
            Assert.True(p917.Equals(new ItemNumberOfPatch917()));
            Assert.False(p917.Equals(new ItemNumberOfPatch378()));
            Assert.False(it8.Equals(new ItemNumberOfPatchIT87_4()));
        }

        [Fact]
        public void VersionAndBlackGenerationItemsPairLabelAndValue()
        {
            Assert.Equal("ICC Version 4", new ItemICCVersion4().ToString());
            Assert.Equal(mgIccVersion.MG_ICCVERSION_4, new ItemICCVersion4().GetICCVersionNumber());
            Assert.Equal("Light", new ItemBlackGenerationCurveLight().ToString());
            Assert.Equal(mgBlackGeneration.MG_LIGHT, new ItemBlackGenerationCurveLight().GetBlackGenerationCurve());
            // The base item built from MG_LIGHT maps that value to the concrete Light item type.
            Assert.IsType<ItemBlackGenerationCurveLight>(new AItemBlackGenerationCurve(mgBlackGeneration.MG_LIGHT, "Light").GetCurveType());
            Assert.Equal("GCR", new ItemBlackGenerationTypeGCR().ToString());
            Assert.Equal(eBlackGenerationType.eGCR, new ItemBlackGenerationTypeGCR().GetBlackGenerationType());
        }
    }
}
