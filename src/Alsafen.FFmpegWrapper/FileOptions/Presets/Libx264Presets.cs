/*
 * Holds two fixed libx264 encoder option sets, each handed to PresetUtility.ApplyPreset as
 * name/value string options. Both sets use GOP size 250, minimum keyframe interval 25, qmin 10,
 * qmax 51, three B-frames and the same rate-control values. They differ in motion search,
 * partitions, subpel refinement, reference frames, trellis, b_strategy and flags2. AlsafenPresets
 * uses the fast set for the first pass and the high quality set for the second.
 */
using Alsafen.FFmpegWrapper.Options;
using Alsafen.FFmpegWrapper.Options.Video;

namespace Alsafen.FFmpegWrapper.FileOptions.Presets
{
    /// <summary>
    /// Contains libx264 presets.
    /// </summary>
    public static class Libx264Presets
    {
        #region Methods
        /// <summary>
        /// Lighter analysis for a first pass: partitions and flags2 switch features off with minus
        /// signs, motion search is diamond, subq is 2, there is one reference frame and trellis is
        /// 0.
        /// </summary>
        public static void ApplyFastFirstPassPreset(IEditableOutputFileOptions fileOptions)
        {
            PresetUtility.ApplyPreset(
                fileOptions,
                new StringOutputValueOption("coder", "1"),
                new StringOutputValueOption("flags", "+loop"),
                new StringOutputValueOption("cmp", "+chroma"),
                new StringOutputValueOption("partitions", "-parti8x8-parti4x4-partp8x8-partp4x4-partb8x8"),
                new StringOutputValueOption("me_method", "dia"),
                new StringOutputValueOption("subq", "2"),
                new StringOutputValueOption("me_range", "16"),
                new StringOutputValueOption("g", "250"),
                new StringOutputValueOption("keyint_min", "25"),
                new StringOutputValueOption("sc_threshold", "40"),
                new StringOutputValueOption("i_qfactor", "0.71"),
                new StringOutputValueOption("b_strategy", "1"),
                new StringOutputValueOption("qcomp", "0.6"),
                new StringOutputValueOption("qmin", "10"),
                new StringOutputValueOption("qmax", "51"),
                new StringOutputValueOption("qdiff", "4"),
                new StringOutputValueOption("bf", "3"),
                new StringOutputValueOption("refs", "1"),
                new StringOutputValueOption("directpred", "3"),
                new StringOutputValueOption("trellis", "0"),
                new StringOutputValueOption("flags2", "-bpyramid-wpred-mixed_refs-dct8x8+fastpskip+mbtree"),
                new StringOutputValueOption("wpredp", "2")
                );
        }

        /// <summary>
        /// Heavier analysis: partitions and flags2 switch features on with plus signs, motion
        /// search is uneven multi-hexagon, subq is 8, there are four reference frames, trellis is 1
        /// and b_strategy is 2.
        /// </summary>
        public static void ApplyHighQualityPreset(IEditableOutputFileOptions fileOptions)
        {
            // Changing any name or value here changes that encoder setting for every caller of
            // this preset, including AlsafenPresets' second pass.
            PresetUtility.ApplyPreset(
                fileOptions,
                new StringOutputValueOption("coder", "1"),
                new StringOutputValueOption("flags", "+loop"),
                new StringOutputValueOption("cmp", "+chroma"),
                new StringOutputValueOption("partitions", "+parti8x8+parti4x4+partp8x8+partb8x8"),
                new StringOutputValueOption("me_method", "umh"),
                new StringOutputValueOption("subq", "8"),
                new StringOutputValueOption("me_range", "16"),
                new StringOutputValueOption("g", "250"),
                new StringOutputValueOption("keyint_min", "25"),
                new StringOutputValueOption("sc_threshold", "40"),
                new StringOutputValueOption("i_qfactor", "0.71"),
                new StringOutputValueOption("b_strategy", "2"),
                new StringOutputValueOption("qcomp", "0.6"),
                new StringOutputValueOption("qmin", "10"),
                new StringOutputValueOption("qmax", "51"),
                new StringOutputValueOption("qdiff", "4"),
                new StringOutputValueOption("bf", "3"),
                new StringOutputValueOption("refs", "4"),
                new StringOutputValueOption("directpred", "3"),
                new StringOutputValueOption("trellis", "1"),
                new StringOutputValueOption("flags2", "+wpred+mixed_refs+dct8x8+fastpskip+mbtree"),
                new StringOutputValueOption("wpredp", "2")
                );
        }
        #endregion
    }
}
