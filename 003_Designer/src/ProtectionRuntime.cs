// Stand-in for the protection runtime the designer's files call (Invoker, StreamTransformer,
// AssemblyLocator, ig.RangeSource, SequenceOf). It is not rebuilt: every call refuses or returns
// nothing, so no hidden string or resource is ever opened, decoded or run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;

internal sealed class Invoker
{
    public Invoker(ServiceContainer services) { }

    public object qx(Stream stream, string name, object[] args) => throw Refused();

    public void ue(Stream stream, string name, object[] args) => throw Refused();

    internal static Exception Refused() => new NotSupportedException("The protection runtime is not part of this build.");
}

internal static class StreamTransformer
{
    public static Stream alo(Stream stream, byte[] key, string name) => throw Invoker.Refused();
}

internal static class AssemblyLocator
{
    public static Assembly bub(string name) => null;
}

internal class SequenceOf<T> : IEnumerable<T>
{
    public IEnumerator<T> GetEnumerator() => throw Invoker.Refused();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

namespace ig
{
    internal sealed class RangeSource : SequenceOf<int>
    {
        public int bwx;

        public RangeSource(int count) { }
    }
}
