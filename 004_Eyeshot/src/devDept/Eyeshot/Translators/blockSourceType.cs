namespace devDept.Eyeshot.Translators
{
    /// <summary>Used to indicate what a block source type is (only non-exploded).
    /// </summary>
    public enum blockSourceType : byte
    {
        /// <summary>Default</summary>
        Default = 0,
        /// <summary>Anonymous</summary>
        Anonymous = 1,
        /// <summary>Exploded</summary>
        Exploded = 2
    }
}
