/*
 * Gates features by product edition and forwards other license queries to a handle obtained from
 * ResourceStreamProvider. Each query method fetches that handle and a resource stream, passes a
 * name string and boxed arguments through qx or ue, and casts the returned object to the expected
 * type. EnsureLicensed and the tier checks rely on IsEditionAllowed, which compares the license
 * manager's ProductEdition with a required level.
 */
using System;
using System.IO;
using System.Reflection;

internal static class LicenseChecks
{
    private const Int32 UnrestrictedEdition = 0;
    private const Int32 BaseEdition = 1;
    private const Int32 RestrictedEdition = 2;
    private const Byte TierThree = 3;
    private const Byte TierFour = 4;

    static object handlerObject;
    static MethodInfo firstMethod;
    static MethodInfo secondMethod;
    static MethodInfo thirdMethod;
    static MethodInfo fourthMethod;
    static MethodInfo fifthMethod;
    private readonly static Boolean enabled = true;
    private static Boolean? cachedFlag = default(Boolean?);
    private static Boolean? cachedResult = default(Boolean?);
    /// <summary>
    /// enabled is readonly and set only in its initializer, so this always returns true.
    /// </summary>
    internal static Boolean IsEnabled() { return enabled; }
    private static System.Reflection.MethodInfo ResolveMethod(Int32 data)
    {
        return (System.Reflection.MethodInfo)ResourceStreamProvider.GetServiceHandle().qx(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", new Object[] { (Object)data });
    }
    internal static Double[] GetDoubleArray()
    {
        return (Double[])ResourceStreamProvider.GetServiceHandle().qx(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", (Object[])null);
    }
    /// <summary>
    /// args[1] is read back in the finally block, so bubbles gets whatever the call wrote into the
    /// array, or false, even when the call throws.
    /// </summary>
    internal static Boolean InvokeWithFlagOut(Boolean data, out Boolean bubbles)
    {
        Object[] args = new Object[] { (Object)data, (Object)false };
        Invoker invoker = ResourceStreamProvider.GetServiceHandle();
        Stream stream = ResourceStreamProvider.OpenResourceStream();
        try
        {
            return (Boolean)invoker.qx(stream, "Dog,Ec-4Lc", args);
        }
        finally { bubbles = (Boolean)args[1]; }
    }
    internal static Boolean[] GetBoolArray()
    {
        return (Boolean[])ResourceStreamProvider.GetServiceHandle().qx(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", (Object[])null);
    }
    internal static void InvokeWithArgs(Byte val1, Object val2, Boolean val3)
    {
        ResourceStreamProvider.GetServiceHandle().ue(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", new Object[] { (Object)val1, val2, (Object)val3 });
    }
    internal static void SendFlag(Boolean data)
    {
        ResourceStreamProvider.GetServiceHandle().ue(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", new Object[] { (Object)data });
    }
    internal static Boolean GetBoolResult()
    {
        return (Boolean)ResourceStreamProvider.GetServiceHandle().qx(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", (Object[])null);
    }
    internal static Boolean CheckNamedFeature(String data)
    {
        return (Boolean)ResourceStreamProvider.GetServiceHandle().qx(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", new Object[] { data });
    }
    /// <summary>
    /// Throws NotAvailableException when the edition check fails. If the boolean query returns
    /// true, it first logs the exception message, extra's type name and the current edition, so
    /// extra must be non-null on that path.
    /// </summary>
    internal static void EnsureLicensed(Byte data, Object extra)
    {
        if (!IsEditionAllowed(data))
        {
            devDept.NotAvailableException notAvailableException = new devDept.NotAvailableException();
            if ((Boolean)ResourceStreamProvider.GetServiceHandle().qx(ResourceStreamProvider.OpenResourceStream(), "" + "" + "" + "", (Object[])null))
                devDept.Diagnostic.Logger.Instance.Error(String.Format(StringDecoder.Decode(871569812), notAvailableException.Message, extra.GetType().Name, devDept.LicenseManager.ProductEdition), (Exception)null, Array.Empty<Object>());
            throw notAvailableException;
        }
    }
    /// <summary>
    /// Edition 2 with a non-empty logger stack is allowed outright. Otherwise a nonzero requirement
    /// fails only when the edition is above 1 and below the requirement: edition 2 with requirement
    /// 3 is refused, while edition 1 with requirement 4 passes, as does any edition with
    /// requirement 0.
    /// </summary>
    private static Boolean IsEditionAllowed(Byte data)
    {
        if ((Int32)devDept.LicenseManager.ProductEdition == RestrictedEdition && !devDept.Diagnostic.Logger.Instance.stack.IsEmpty)
            return true;
        Int32 required = data;
        if (required != UnrestrictedEdition && (Int32)devDept.LicenseManager.ProductEdition > BaseEdition && (Int32)devDept.LicenseManager.ProductEdition < required)
            return false;
        return true;
    }
    /// <summary>
    /// Shortcuts for requirement levels 3 and 4; with edition 2 and an empty logger stack, both
    /// return false.
    /// </summary>
    internal static Boolean IsTierThreeLicensed()
    {
        return IsEditionAllowed(TierThree);
    }
    internal static Boolean IsTierFourLicensed()
    {
        return IsEditionAllowed(TierFour);
    }
}
