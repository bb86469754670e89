/*
 * Decodes strings by numeric id from an encrypted manifest resource and caches the results. Decode
 * serves cache hits. On first use, DecodeCore opens the resource, reads its key header and derives
 * streamKey from initCounter, from IntegrityVerifier's integrity key and from a mixing loop. Each
 * lookup reads an entry under a lock on the cache, then decrypts, optionally decompresses and
 * converts the bytes outside the lock. Entries may redirect to another id, and when the cache
 * reaches a set size the reader and key material are released.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

static class StringDecoder
{
    enum DecodeFlags
    {
        None = 0,
        Initialized = 0x10,
    }
    static DecodeFlags flags;
    static byte[] commonKey;
    static StringDecoder.ResourceReader reader;
    static int streamKey;
    static short fixedKeyLength;
    static int initCounter;
    static byte[] publicKeyToken;
    static ConcurrentDictionary<int, string> cache = new ConcurrentDictionary<int, string>();
    static int state;
    /// <summary>
    /// Sets the Initialized flag and adds a computed value to initCounter, which DecodeCore
    /// consumes once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringDecoder()
    {
        Int32 seedA = (Int32)310725237;
        Int32 seedB = -118456321 + seedA;
        flags = DecodeFlags.Initialized | flags;
        initCounter += ~-(-~-~-~~-~(570789842 - seedA ^ seedB));
    }
    /// <summary>
    /// Cache hits return without taking the lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string Decode(Int32 id)
    {
        String cached;
        if (cache.TryGetValue(id, out cached))
            return cached;
        return StringDecoder.DecodeCore(id, true);
    }
    /// <summary>
    /// The loop repeats only after a redirect replaces id, and the cache is checked for the new id
    /// first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string DecodeCore(Int32 id, Boolean cacheResult)
    {
        Int32 keyA = -1623903328;
        Int32 keyB = 1613249329 ^ keyA;
        String result = null;
        Boolean redirected = false;
        while (true)
        {
            if (redirected && cache.TryGetValue(id, out result))
                return result;
            Int32 mask;
            Byte[] entryKey;
            Byte[] data;
            Int32 length;
            Int32 headerFlags;
            Int32 check;
            Int32 expectedState;
            Int32 stateSnapshot;
            Byte[] token;
            // Seeks and reads on the shared reader, and changes to the key fields, happen only
            // under this lock.
            lock (cache)
            {
                // Runs on first use and again after a release.
                if (reader == null)
                {
                    Assembly executing = Assembly.GetExecutingAssembly();
                    Assembly calling;
                    try { calling = Assembly.GetCallingAssembly(); } catch (PlatformNotSupportedException) { calling = executing; }
                    state |= 1640388177 + keyA + keyB;
                    Assembly source = executing;
                    StringBuilder name = new StringBuilder();
                    Int32 chunk = 210136163 - keyA - keyB;
                    name.Append((Char)(Byte)(chunk >> 8)).Append((Char)(Byte)chunk).Append((Char)(Byte)(chunk >> 16)).Append((Char)(Byte)(chunk >> 24));
                    chunk = keyA + -299426005 ^ keyB;
                    name.Append((Char)(Byte)(chunk >> 8)).Append((Char)(Byte)(chunk >> 24)).Append((Char)(Byte)chunk).Append((Char)(Byte)(chunk >> 16));
                    chunk = (-243776166 ^ keyA) - keyB;
                    name.Append((Char)(Byte)(chunk >> 24)).Append((Char)(Byte)chunk).Append((Char)(Byte)(chunk >> 8)).Append((Char)(Byte)(chunk >> 16));
                    chunk = keyA + 1638777929 + keyB;
                    name.Append((Char)(Byte)chunk);
                    Stream stream = source.GetManifestResourceStream(name.ToString());
                    reader = new StringDecoder.ResourceReader(stream);
                    // Key length 0 means there is no shared key, and a second Int16 gives
                    // fixedKeyLength, where -1 means each entry stores its own length. Any other
                    // key length reads that many bytes into commonKey, which every entry then
                    // uses.
                    Int16 keyLength = (Int16)(reader.ReadInt16() ^ (Int16)(-~-~~-(-~~(-1609033152 - keyA ^ keyB))));
                    if (keyLength == 0)
                        fixedKeyLength = (Int16)(reader.ReadInt16() ^ (Int16)(-~~-~-~-~(1609005029 + keyA - keyB)));
                    else
                        commonKey = reader.ReadBytes(keyLength);
                    calling = executing;
                    AssemblyName assemblyName = StringDecoder.GetAssemblyName(calling);
                    publicKeyToken = StringDecoder.GetPublicKeyToken(assemblyName);
                    // initCounter is reset after use, so its contribution reaches only the first
                    // derivation.
                    mask = initCounter;
                    initCounter = 0;
                    mask ^= (-19958295 ^ keyA) + keyB;
                    // Only the low 32 bits of the integrity key enter the mask.
                    Int64 integrityKey = IntegrityVerifier.GetIntegrityKey();
                    mask ^= (Int32)(UInt32)integrityKey;
                    mask ^= keyA + 650057800 ^ keyB;
                    mask ^= (keyA ^ -1574866396) + keyB;
                    Int32 mixed = mask ^ 1006202874 + keyA - keyB;
                    Int32 accumulator = mixed * (-1638772772 - keyA ^ keyB) % (1636770526 + keyA - keyB);
                    Int32 step = (keyA ^ -1613249468) + keyB;
                    ig.RangeSource range = new ig.RangeSource(keyA + 1638777807 ^ keyB);
                    range.bwx = accumulator;
                    // Each range value folds into accumulator while step drops by (accumulator +
                    // 3) >> 8; the result is added to mask to form streamKey.
                    foreach (Int32 value in (SequenceOf<Int32>)range)
                    {
                        accumulator ^= value - step;
                        step -= accumulator + 3 >> 8;
                    }
                    Int32 derived = accumulator;
                    mask ^= -~-~-~~-~(1546323355 - keyA + keyB);
                    mask = derived + mask;
                    streamKey = mask;
                    state = state & (-1876411485 ^ keyA) - keyB ^ -1609022061 - keyA + keyB;
                    if (((Int32)flags & -~~-(-~-~~(keyA ^ -1613249344 | keyB))) == 0)
                        state = -1638733845 - keyA - keyB;
                }
                else
                    mask = streamKey;
                // In this state every lookup returns a fixed three-character string without
                // reading the resource.
                if (state == (keyA ^ -1613328247) + keyB)
                {
                    Char[] fallback = new Char[3];
                    fallback[0] = (Char)(keyA + 1609028905 ^ keyB);
                    fallback[1] = '0';
                    fallback[2] = (Char)(-1609028761 - keyA + keyB);
                    result = new String(fallback);
                    return result;
                }
                // The id, the constants and the mask together give the entry's byte offset in the
                // stream.
                Int32 position = id ^ (keyA ^ -1734664313 ^ keyB) ^ mask;
                position ^= keyA + 1682882468 - keyB;
                reader.GetStream().Position = (long)position;
                if (commonKey != null)
                    entryKey = commonKey;
                else
                {
                    Int16 entryKeyLength;
                    // A stored per-entry length is XORed with the position, so the same bytes
                    // decode differently at each offset.
                    if (fixedKeyLength == -1)
                        entryKeyLength = (Int16)(reader.ReadInt16() ^ (keyA ^ -1613234929 ^ keyB) ^ position);
                    else
                        entryKeyLength = fixedKeyLength;
                    if (entryKeyLength == 0)
                        entryKey = null;
                    else
                    {
                        entryKey = reader.ReadBytes(entryKeyLength);
                        // Byte i is XORed with streamKey shifted right by (i & 3) << 3, cycling
                        // through its bytes from the lowest, so byte 5 uses bits 8-15.
                        for (Int32 i = 0; i != entryKey.Length; i++)
                            entryKey[i] ^= (Byte)(streamKey >> ((i & 3) << 3));
                    }
                }
                Int32 header = reader.ReadInt32() ^ position ^ -~-~-~~-~(-1647666244 + keyA + keyB) ^ mask;
                // This header value marks a redirect. Redirect bytes 0 to 3 land at bit offsets 8,
                // 24, 0 and 16, and that result XORed with a negated mask-derived value becomes
                // the next id.
                if (header == -1638777809 - keyA - keyB)
                {
                    Byte[] redirect = reader.ReadBytes(4);
                    id = 630254563 + keyA + keyB ^ mask;
                    id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
                    redirected = true;
                    continue;
                }
                stateSnapshot = state;
                expectedState = 1613804471 ^ keyA ^ keyB;
                check = stateSnapshot - 12;
                headerFlags = header;
                // The masked header is the payload length, while headerFlags keeps the option bits
                // that are tested after the lock.
                header &= -1340593394 - keyA + keyB;
                length = header;
                data = reader.ReadBytes(length);
                token = publicKeyToken;
            }
            Boolean asciiText = (headerFlags & (1072157937 + keyA ^ keyB)) != 0;
            Boolean compressed = (headerFlags & -535287025 - keyA + keyB) != 0;
            Boolean skipCache = (headerFlags & keyA + -538454799 - keyB) != 0;
            Byte[] buffer = data;
            Byte[] seedBytes = entryKey;
            // Byte 1 of entryKey is a constant XOR term; bytes 0 and 2, together with the first
            // chaining byte, seed the generator.
            Byte seedByte = seedBytes[1];
            Int32 count = buffer.Length;
            Byte previous = (Byte)(11 + count ^ 7 + seedByte);
            UInt32 generator = (seedBytes[0] | (UInt32)seedBytes[2] << 8) + ((UInt32)previous << 3);
            UInt16 keystream = 0;
            // A linear congruential generator steps on every even index, and its upper 16 bits
            // feed two bytes, low byte first. Each byte also XORs in 3 + previous, where previous
            // is the prior encrypted byte, so decoding chains on the ciphertext.
            for (Int32 i = 0; i < count; i = 1 + i)
            {
                if ((i & 1) == 0)
                {
                    generator = generator * (UInt32)(-1608814836 - keyA + keyB) + (UInt32)(1611559860 + keyA - keyB);
                    keystream = (UInt16)(generator >> 16);
                }
                Byte keyByte = (Byte)keystream;
                keystream >>= 8;
                Byte current = buffer[i];
                buffer[i] = (Byte)(seedByte ^ current ^ 3 + previous ^ keyByte);
                previous = current;
            }
            data = buffer;
            // With the expected state, the token mask runs exactly when the token is non-null; a
            // changed state inverts that test.
            if (token != null != !(expectedState == stateSnapshot))
            {
                for (Int32 i = 0; i < length; i = 1 + i)
                {
                    // Token bytes cycle over the eight bytes of a public key token and are first
                    // rotated left by 3, so 0x81 becomes 0x0C.
                    Byte rotated = token[i & 7];
                    rotated = (Byte)(rotated << 3 | rotated >> 5);
                    data[i] = (Byte)(data[i] ^ rotated);
                }
            }
            Int32 textLength;
            Byte[] text;
            if (!compressed)
            {
                textLength = length;
                text = data;
            }
            else
            {
                // Compressed payloads begin with the output length, whose bytes 0 to 3 sit at bit
                // offsets 16, 24, 0 and 8, and the compressed stream follows at offset 4.
                textLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                text = new Byte[textLength];
                StringDecoder.Decompress(data, 4, text);
            }
            // Single-byte text widens each byte to a char; otherwise, or if the state check fails,
            // the bytes are read as UTF-16.
            if (asciiText && check == expectedState - 12)
            {
                Char[] chars = new Char[textLength];
                for (Int32 i = 0; i < textLength; i++)
                    chars[i] = (Char)text[i];
                result = new String(chars);
            }
            else
                result = Encoding.Unicode.GetString(text, 0, text.Length);
            // check and expectedState - 12 get the same step, so a state equal to expectedState
            // passes. Otherwise the text is replaced by a number formatted from length, id and
            // check.
            check += (-1638777714 - keyA ^ keyB) + (check & 3) << 5;
            if (check != expectedState - 12 + (1638777934 + keyA + keyB + (expectedState - 12 & 3) << 5))
            {
                Int32 fallbackValue = length + id ^ -1637841239 - keyA - keyB ^ check & (1609030140 + keyA ^ keyB);
                StringBuilder format = new StringBuilder();
                Int32 formatChar = (-1613249433 ^ keyA) + keyB;
                format.Append((Char)(Byte)formatChar);
                result = fallbackValue.ToString(format.ToString());
            }
            // The result is interned and cached unless the entry's flag or a cacheResult of false
            // says otherwise.
            if (!skipCache & cacheResult)
            {
                result = String.Intern(result);
                cache[id] = result;
                // At this count the stream is closed and the key fields are cleared under the
                // lock, so the next miss reinitializes.
                if (cache.Count == (-1638777452 - keyA ^ keyB))
                {
                    lock (cache)
                    {
                        if (reader != null)
                        {
                            reader.Release();
                            reader = null;
                            commonKey = null;
                            publicKeyToken = null;
                        }
                    }
                }
            }
            return result;
        }
    }
    private static AssemblyName GetAssemblyName(Assembly assembly)
    {
        try
        {
            return assembly.GetName();
        }
        catch
        {
            return new AssemblyName(assembly.FullName);
        }
    }
    /// <summary>
    /// An empty token becomes null, so callers test only for null.
    /// </summary>
    private static Byte[] GetPublicKeyToken(AssemblyName assemblyName)
    {
        Byte[] result;
        result = assemblyName.GetPublicKeyToken();
        if (result != null && result.Length == 0)
            result = null;
        return result;
    }
    /// <summary>
    /// Fills buffer from an LZ-style stream. A flag byte governs the next eight items, read from
    /// bit 0 upward: a set bit means a two-byte back-reference and a clear bit means a literal
    /// byte. bit starts at 128 so that the first shift loads a flag byte.
    /// </summary>
    private static void Decompress(Byte[] src, Int32 srcOffset, Byte[] buffer)
    {
        Int32 dstCtr = 0;
        Int32 bit = 128;
        Int32 flagByte = 0;
        Int32 dlen = buffer.Length;
        while (dstCtr < dlen)
        {
            if ((bit = bit << 1) == 256)
            {
                bit = 1;
                flagByte = src[srcOffset++];
            }
            if ((flagByte & bit) != 0)
            {
                // Run is the first byte's top six bits plus 3 (3 to 66), and distance is the low
                // 10 bits of both bytes (0 to 1023); 0x09 0x05 gives run 5 and distance 261.
                Int32 run = (src[srcOffset] >> 2) + 3;
                Int32 distance = (src[srcOffset] << 8 | src[srcOffset + 1]) & 1023;
                srcOffset += 2;
                Int32 from = dstCtr - distance;
                // A reference before the start of the output ends decoding and leaves the rest of
                // buffer zero.
                if (from < 0)
                    return;
                // Copying byte by byte lets a run overlap its own output, so distance 1 repeats
                // the last byte.
                while ((run = run - 1) >= 0 && dstCtr < dlen)
                    buffer[dstCtr++] = buffer[from++];
            }
            else
                buffer[dstCtr++] = src[srcOffset++];
        }
    }
    /// <summary>
    /// Little-endian reader over the resource stream, with a four-byte scratch buffer for integer
    /// reads.
    /// </summary>
    private sealed class ResourceReader
    {
        Stream stream;
        Byte[] buffer;
        public ResourceReader(Stream source)
        {
            stream = source;
            buffer = new Byte[4];
        }
        public Stream GetStream()
        {
            return stream;
        }
        public Int16 ReadInt16()
        {
            Fill(2);
            return (Int16)(buffer[0] | buffer[1] << 8);
        }
        public Int32 ReadInt32()
        {
            Fill(4);
            return buffer[0] | buffer[1] << 8 | buffer[2] << 16 | buffer[3] << 24;
        }
        static void ThrowEndOfStream()
        {
            throw new EndOfStreamException();
        }
        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked for; end of stream throws
        /// EndOfStreamException.
        /// </summary>
        void Fill(Int32 num)
        {
            Int32 num2 = 0;
            Int32 num3 = 0;
            if (num == 1)
            {
                num3 = stream.ReadByte();
                if (num3 == -1)
                    ThrowEndOfStream();
                buffer[0] = (Byte)num3;
            }
            else
            {
                do
                {
                    num3 = stream.Read(buffer, num2, num - num2);
                    if (num3 == 0)
                        ThrowEndOfStream();
                    num2 += num3;
                }
                while (num2 < num);
            }
        }
        /// <summary>
        /// Clears the field before closing the stream; the instance is unusable afterwards.
        /// </summary>
        public void Release()
        {
            Stream current = stream;
            stream = null;
            if (current != null)
                current.Close();
            buffer = null;
        }
        /// <summary>
        /// A short stream is not an error here: the array is trimmed to what was read, so asking
        /// for 10 bytes with 6 left returns 6 bytes. A negative count throws.
        /// </summary>
        public Byte[] ReadBytes(Int32 count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException();
            Byte[] array = new Byte[count];
            Int32 num = 0;
            do
            {
                Int32 read = stream.Read(array, num, count);
                if (read == 0)
                    break;
                num += read;
                count -= read;
            }
            while (count > 0);
            if (num != array.Length)
            {
                Byte[] array2 = new Byte[num];
                Buffer.BlockCopy(array, 0, array2, 0, num);
                array = array2;
            }
            return array;
        }
    }
}
