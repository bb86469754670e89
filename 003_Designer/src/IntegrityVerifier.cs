/*
 * Computes a 64-bit key from this assembly's name, its public key token and the metadata tokens of
 * its own nested types, stores the key encrypted, and hands it out only to code in this assembly.
 * GetIntegrityKey and ApplyIntegrityKey both check the calling assembly and the frame three levels
 * up the stack, and return 0 or do nothing when either check fails. The key is computed under a
 * lock on the shared BlockCipherState and stored there, so later calls decrypt it instead of
 * hashing again. Adding or reordering types can shift metadata tokens and so change the key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

static class IntegrityVerifier
{
    /// <summary>
    /// Serves as both the stored key and the lock object; a decrypted value of 0 makes
    /// GetIntegrityKey compute the key.
    /// </summary>
    readonly static BlockCipherState key = new BlockCipherState();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long GetIntegrityKey() {
        // Foreign assemblies and failed stack checks get 0, the same value that marks a key not
        // yet computed.
        if((object)Assembly.GetCallingAssembly()!=(object)typeof(IntegrityVerifier).Assembly||!IsCalledInternally())
            return 0L;
        ulong hash;
        List<Byte> list;
        long token;
        byte[] array;
        Int32 @int, num, num2;
        AssemblyName assemblyName;
        BlockCipherState obj;
        // The lock stops the decrypt, compute and store steps of concurrent first calls from
        // interleaving.
        Monitor.Enter((Object)(obj = key));
        try
        {
            token=key.DecryptBlock();
            if(token==0L)
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                list=new List<byte>();
                try
                {
                    assemblyName=executingAssembly.GetName();
                }
                catch
                {
                    assemblyName=new AssemblyName(executingAssembly.FullName);
                }
                array=assemblyName.GetPublicKeyToken();
                if(array!=null&&array.Length==0)
                    array=null;
                if(array!=null)
                    list.AddRange(array);
                // The name adds two UTF-16 bytes per character, so a 10-character name adds 20
                // bytes.
                list.AddRange(Encoding.Unicode.GetBytes(assemblyName.Name));
                num=GetToken(typeof(IntegrityVerifier));
                num2=TokenMixerA.ComputeMixedToken();
                // The two tokens are interleaved in a fixed order: for num 0x0A0B0C0D the num
                // bytes go in as 0x0A, 0x0C, 0x0D, 0x0B, alternating with num2's low, top, second
                // and third bytes.
                list.Add((byte)(num>>0x18));
                list.Add((byte)num2);
                list.Add((byte)(num>>0x08));
                list.Add((byte)(num2>>0x18));
                list.Add((byte)num);
                list.Add((byte)(num2>>0x08));
                list.Add((byte)(num>>0x10));
                list.Add((byte)(num2>>0x10));
                @int=list.Count;
                hash=0UL;
                // For each byte: add it, add the value shifted left by 20, then XOR the value
                // shifted right by 12. Starting from 0, a single byte 1 gives 0x100001 and then
                // 0x100101. Each byte is zeroed once it has been hashed.
                for (num=(Int32)0x00000000;num !=@int ;num=(Int32)0x00000001+num)
                {
                    hash+=list[num];
                    hash+=hash<<(Int32)0x00000014;hash^=hash>>(Int32)0x0000000C;
                    list[num]=(Byte)0x00;
                }
                // Final mixing adds a left shift by 6, XORs a right shift by 22 and adds a left
                // shift by 30; the fixed constant is then XORed in before the value is stored.
                hash+=hash<<(Int32)0x00000006;hash^=hash>>(Int32)0x00000016;
                hash+=hash<<(Int32)0x0000001E;
                token =(Int64) hash;
                token ^= -5080810155518697308L;
                key.EncryptBlock(token);
            }
            return token;
        }
        finally
        {
            Monitor.Exit((Object)obj);
        }
    }
    /// <summary>
    /// XORs buffer in place with the key. Byte i takes array[i &amp; 7] + i, truncated to a byte,
    /// so i = 9 uses array[1] + 9. Running it twice restores the buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyIntegrityKey(byte[] buffer)
    {
        if((object)Assembly.GetCallingAssembly()!=(object)typeof(IntegrityVerifier).Assembly||!IsCalledInternally())
            return;
        long token=GetIntegrityKey();
        Byte[] array=new byte[8];
        // The key bytes are laid out as token bytes 0, 5, 7, 6, 4, 3, 2, 1.
        array[0]=(byte)token;
        array[1]=(byte)(token>>0x28);
        array[2]=(byte)(token>>0x38);
        array[3]=(byte)(token>>0x30);
        array[4]=(byte)(token>>0x20);
        array[5]=(byte)(token>>0x18);
        array[6]=(byte)(token>>0x10);
        array[7]=(byte)(token>>0x08);
        Int32 length = buffer.Length;
        for (Int32 i = (Int32)0x00000000; i !=length ; i=(Int32)0x00000001+i)
            buffer[i] ^= (byte)((int)array[i&(Int32)0x00000007]+i);
    }
    /// <summary>
    /// Adds one frame between the guarded method and the check, which is why frame 3 is the guarded
    /// method's caller; NoInlining keeps these frame counts fixed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsCalledInternally() {
        if (!IsCallerFromThisAssembly())
            return false;
        return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsCallerFromThisAssembly() {
        // Frame 0 is this method, frame 1 is IsCalledInternally, frame 2 is the guarded method and
        // frame 3 is its caller. The check fails on a missing frame or type, on a
        // RuntimeMethodHandle frame as left by reflection calls, or on a type from another
        // assembly.
        StackTrace stackTrace = new StackTrace();
        StackFrame frame = stackTrace.GetFrame(0x03);
        MethodBase methodBase = frame == null ? null : frame.GetMethod();
        Type type = (object)methodBase == null ? null : methodBase.DeclaringType;
        if((object)type == (object)typeof(RuntimeMethodHandle))
            return false;
        if((object)type==null)
            return false;
        if((object)type.Assembly!=(object)typeof(IntegrityVerifier).Assembly)
            return false;
        return true;
    }
    /// <summary>
    /// Returns the metadata token, so values built from it depend on the type's position in this
    /// assembly's metadata.
    /// </summary>
    private static Int32 GetToken(
        Type type
    ) {
        return type.MetadataToken;
    }
    /// <summary>
    /// ComputeMixedToken starts the chain A to C to E to F to B to D, and E also calls B. D only
    /// reads tokens, so the chain ends there and gives one fixed value per build.
    /// </summary>
    private sealed class TokenMixerA
    {
        public TokenMixerA() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 ComputeMixedToken() { return Mixer.MixXorDiff(Mixer.MixSubXor(IntegrityVerifier.GetToken(typeof(TokenMixerB)), Mixer.MixXorDiff(IntegrityVerifier.GetToken(typeof(TokenMixerA)), IntegrityVerifier.GetToken(typeof(TokenMixerE)))), TokenMixerC.ComputeThirdToken()); }
    }
    private sealed class TokenMixerB
    {
        public TokenMixerB() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 ComputeAltToken() { return Mixer.MixXorSubtract(IntegrityVerifier.GetToken(typeof(TokenMixerF)), IntegrityVerifier.GetToken(typeof(TokenMixerD)) ^ Mixer.MixSubXor(IntegrityVerifier.GetToken(typeof(TokenMixerB)), Mixer.MixXorDiff(IntegrityVerifier.GetToken(typeof(TokenMixerC)), TokenMixerD.ComputeFourthToken()))); }
    }
    /// <summary>
    /// Precedence matters here because + and - bind tighter than ^. MixXorSubtract is value1 ^
    /// (value2 - c), MixSubXor is (value1 - c1) ^ (value2 + c2), and MixXorDiff is value1 ^ (value2
    /// - c) ^ (value1 - value2).
    /// </summary>
    private static class Mixer
    {
        internal static Int32 MixXorSubtract(Int32 value1,Int32 value2)
        {
            return value1 ^ value2 - ~unchecked(-~-(-~~-(-~~654168238)));
        }

        internal static Int32 MixSubXor(Int32 value1, Int32 value2) {
            return unchecked(value1 - -~-~~-(-~~-123045539) ^ value2 + -~-~-~~-~-1674820728);
        }

        internal static Int32 MixXorDiff(
            Int32 value1,
            Int32 value2
        ) {
            return value1 ^ (value2 - unchecked(-~~-(-~~-~-~-758030023)) ^ value1 - value2);
        }
    }
    private sealed class TokenMixerC
    {
        public TokenMixerC() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 ComputeThirdToken() {
            return Mixer.MixXorSubtract(IntegrityVerifier.GetToken(typeof(TokenMixerC)),Mixer.MixXorDiff(Mixer.MixSubXor(IntegrityVerifier.GetToken(typeof(TokenMixerE)),IntegrityVerifier.GetToken(typeof(TokenMixerA))),Mixer.MixXorDiff(IntegrityVerifier.GetToken(typeof(TokenMixerF))^unchecked(-~-~-~~-~243065605),TokenMixerE.ComputeFifthToken())));
        }
    }
    private sealed class TokenMixerD
    {
        public TokenMixerD() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 ComputeFourthToken() {
            return Mixer.MixXorDiff(IntegrityVerifier.GetToken(typeof(TokenMixerD)),Mixer.MixXorSubtract(IntegrityVerifier.GetToken(typeof(TokenMixerA)),Mixer.MixSubXor(IntegrityVerifier.GetToken(typeof(TokenMixerB)),Mixer.MixXorDiff(IntegrityVerifier.GetToken(typeof(TokenMixerF)),Mixer.MixXorSubtract(IntegrityVerifier.GetToken(typeof(TokenMixerE)),IntegrityVerifier.GetToken(typeof(TokenMixerC)))))));
        }
    }
    private sealed class TokenMixerE
    {
        public TokenMixerE() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 ComputeFifthToken() {
            return Mixer.MixSubXor(Mixer.MixSubXor(TokenMixerF.ComputeSixthToken(),Mixer.MixXorSubtract(IntegrityVerifier.GetToken(typeof(TokenMixerE)),TokenMixerB.ComputeAltToken())),IntegrityVerifier.GetToken(typeof(TokenMixerC)));
        }
    }
    private sealed class TokenMixerF
    {
        public TokenMixerF() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 ComputeSixthToken() { return unchecked(Mixer.MixXorDiff(Mixer.MixXorSubtract(TokenMixerB.ComputeAltToken() ^ -~~-(-~-~-~~-527758444), IntegrityVerifier.GetToken(typeof(TokenMixerD))), Mixer.MixSubXor(IntegrityVerifier.GetToken(typeof(TokenMixerA)) ^ IntegrityVerifier.GetToken(typeof(TokenMixerC)), -~~-~-~-~-672106769))); }
    }
    /// <summary>
    /// Holds one 64-bit value as two 32-bit words run through 32 rounds of shift, XOR and add. The
    /// rounds are keyed by four constant words that are copied to a local array and zeroed after
    /// each use.
    /// </summary>
    private sealed class BlockCipherState
    {
        const Int32 KeyPlaceholder0 = 0x11111111;
        const Int32 KeyPlaceholder1 = 0x22222222;
        const Int32 KeyPlaceholder2 = 0x33333333;
        const Int32 KeyPlaceholder3 = 0x44444444;
        Int32 lowWord, highWord;
        public BlockCipherState() {
            EncryptBlock(0L);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long DecryptBlock()
        {
            // Foreign or failed callers get a fixed nonzero value, never the stored words.
            if((object)Assembly.GetCallingAssembly()!=(object)typeof(BlockCipherState).Assembly)
                return 2918384L;
            if(!IsCalledInternally())
                return 2918384L;
            int[] array=new int[(Int32)0x00000004];
            array[3] = KeyPlaceholder3;
            array[1] = KeyPlaceholder1;
            array[2] = KeyPlaceholder2;
            array[0] = KeyPlaceholder0;
            int low = lowWord, high = highWord, k, i;
            ulong value;
            int delta = ~unchecked(-(-~~-~-~-~1640531523));
            int sum = ~unchecked(-~-(-~~-~957401309));
            // Mirrors EncryptBlock in reverse: undo the high word with the key word chosen by sum
            // bits 11-12, step sum back by delta, then undo the low word with the key word taken
            // from sum's low two bits.
            for (k = (Int32)0x00000000; k != (Int32)0x00000020; ++k)
            {
                high -= (low << 4 ^ low >> 5) + low ^ sum + array[sum >> 11 & 3];
                sum -= delta;
                low -= (high << 4 ^ high >> 5) + high ^ sum + array[sum & 3];
            }
            for (i = (Int32)0x00000000; i != (Int32)0x00000004; ++i)
            {
                array[i] = 0;
            }
            // Casting low through UInt32 stops sign extension; low = -1 would otherwise set all
            // upper 32 bits.
            value = (UInt64)high << 32;
            value |= (UInt32)low;
            return (Int64)value;
        }
        /// <summary>
        /// Overwrites lowWord and highWord with the encryption of key, with the low 32 bits in num
        /// and the high 32 bits in num3 (0x0000000100000002 gives num 2 and num3 1). Rejected
        /// callers leave both words unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EncryptBlock(long key)
        {
            if((object)Assembly.GetCallingAssembly()!=(object)typeof(BlockCipherState).Assembly)
                return;
            if(!IsCalledInternally())
                return;
            int[] array=new int[(Int32)0x00000004];
            array[1] = KeyPlaceholder1;
            array[0] = KeyPlaceholder0;
            array[2] = KeyPlaceholder2;
            array[3] = KeyPlaceholder3;
            int num,num3,k,i;
            int num2=unchecked(-~~-~-~-~1640531524);
            num = (Int32)key;
            num3 = (Int32)(key>>0x20);
            k = (Int32)0x00000000;
            for (i = (Int32)0x00000000; i != (Int32)0x00000020; ++i)
            {
                num+=(num3<<(Int32)0x00000004^num3>>(Int32)0x00000005)+num3^k+array[k&(Int32)0x00000003];
                k+=num2;
                num3+=(num<<(Int32)0x00000004^num>>(Int32)0x00000005)+num^k+array[k>>(Int32)0x0000000B&(Int32)0x00000003];
            }
            for (num2 = (Int32)0x00000000;num2!=(Int32)0x00000004;++num2)
                array[num2] = (Int32)0x00000000;
            lowWord=num;
            highWord=num3;
        }
    }
}
