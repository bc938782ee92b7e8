/*
 * Holds default and maximum values for the matching settings; the constructor of DALVINIAConfig
 * copies several of them into each new config.
 */
namespace cSharpWrapper
{
    public class sgmDefinition
    {
        /// <summary>
        /// These are static but not const, so a change here only affects configs built afterwards;
        /// DEFAULT_P1 and DEFAULT_P2 lie within these maxima.
        /// </summary>
        public static byte MAX_P1 = 31;
        public static byte MAX_P2 = 127;
        public static MatchingMethodForWrapper DEFAULT_MATCHING_METHOD = MatchingMethodForWrapper.BLOCK_MATCHING;
        public static AggregationModeForWrapper DEFAULT_AGGREGATION_MODE = AggregationModeForWrapper.EIGHTPATHS_VERT_HORIZ_DIAG;
        public static HeightRangeModeForWrapper DEFAULT_HEIGHT_RANGE_MODE = HeightRangeModeForWrapper.DYNAMIC_RANGE;
        public static byte DEFAULT_P1 = 7;
        public static byte DEFAULT_P2 = 100;
        public static ushort MAX_AGGREGATION_COST_THRESHOLD = 256;
        public static ushort DEFAULT_SGM_IMG_HEIGHT = 2056;
        public static ushort DEFAULT_SGM_IMG_PADDING_SIZE = 30;
    };
} // namespace
