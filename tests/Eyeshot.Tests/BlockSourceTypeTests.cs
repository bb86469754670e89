using devDept.Eyeshot.Translators;
using Xunit;

public class BlockSourceTypeTests
{
    // The source kind is stored as one byte in block data: each kind keeps its own bit.
    [Fact]
    public void SourceKindsAreDistinctBitsOfOneByte()
    {
        Assert.Equal(typeof(byte), System.Enum.GetUnderlyingType(typeof(blockSourceType)));
        Assert.Equal(0, (int)(blockSourceType.Anonymous & blockSourceType.Exploded));
        Assert.Equal(blockSourceType.Default, default(blockSourceType));
    }
}
