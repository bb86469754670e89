/*
 * Holds the data read from one sample attribute together with the tagged type, and defines the
 * parameter object handed to sample constructors that take a renderer choice.
 */
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;

namespace devDept.CustomControls.LoadableSamples
{
    class Sample
    {
        public string Name { get; private set; }
        public licenseType LicenseType { get; private set; }
        public Type Type { get; private set; }
        public rendererType? Renderer { get; private set; }

        public Sample(string name, licenseType licenseType,  rendererType? renderer, Type type)
        {
            Name = name;
            LicenseType = licenseType;
            Renderer = renderer;
            Type = type;
        }
    }

    /// <summary>
    /// Passed as the only argument to a sample's one-parameter constructor when a renderer is set
    /// or no parameterless constructor exists.
    /// </summary>
    public class SampleExtraParams
    {
        public rendererType Renderer { get; private set; }

        public SampleExtraParams(rendererType renderer)
        {
            Renderer = renderer;
        }
    }
}
