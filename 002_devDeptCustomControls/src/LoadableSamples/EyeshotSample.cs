/*
 * Declares an attribute that marks a control class as a loadable sample, giving its list name, the
 * license edition it needs and an optional renderer; the selector finds these by reflection and
 * lists one entry per attribute.
 */
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;

namespace devDept.CustomControls.LoadableSamples
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EyeshotSample : Attribute
    {

        public string Name { get; private set; }
        public licenseType LicenseType { get; private set; }
        /// <summary>
        /// Stays null unless the three-argument constructor is used, which lets the entry loader
        /// choose which sample constructor to call.
        /// </summary>
        public rendererType? Renderer { get; private set; }

        public EyeshotSample(string sampleName, licenseType licenseType)
        {
            Name = sampleName;
            LicenseType = licenseType;
        }

        public EyeshotSample(string sampleName) : this(sampleName, licenseType.EyeshotUltimate2024) { }

        public EyeshotSample(string sampleName, licenseType licenseType, rendererType renderer) : this(sampleName, licenseType)
        {
            Renderer = renderer;
        }
    }
}
