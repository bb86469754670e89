using devDept.Eyeshot;

namespace devDept.CustomControls.LoadableSamples
{
    partial class SampleListEntry
    {
        /// <summary>
        /// Whether the installed edition may load this sample; <paramref name="requiredEdition"/> is the
        /// edition the sample is tagged with.
        /// </summary>
        public bool IsEnabled(out licenseType requiredEdition)
        {
            requiredEdition = _licenseType;
            return _enabled;
        }
    }
}
