/*
 * Checks the EasyLock bit vectors (8, 16, 32 and 64 bits) and the EasyFormula ones (32 and 64). A
 * one-index indexer reads or writes a single bit. A two-index indexer reads or writes an inclusive
 * bit range, with bit 0 least significant. ApplyMask ANDs with the mask. A reversed, negative or
 * too-wide range throws ArgumentException, and a value too large for its range throws
 * InvalidOperationException.
 */
using System;
using Xunit;

namespace EasyFormula.Tests
{
    public class BitVectorTests
    {
        [Fact]
        public void EasyLockVectorsReadAndWriteBitsAndRanges()
        {
            EasyLock.BitVector8 v8 = 0xFF;
            // Bits 2 to 4 of 0xFF take 2 (binary 010), which clears bits 2 and 4: 0xFF - 0x04 -
            // 0x10 = 0xEB.
            v8[2, 4] = 2;
            Assert.Equal(0xEB, (byte)v8);
            Assert.Equal(2, v8[2, 4]);
            Assert.Equal(0x0B, v8.ApplyMask(0x0F));
            // 0xEB and 0x14 share no bit.
            Assert.False(v8.HasRank(0x14));
            Assert.Throws<ArgumentException>(() => v8[4, 2]);
            Assert.Throws<ArgumentException>(() => v8[0, 8] = 1);
            // A three-bit range holds at most 7.
            Assert.Throws<InvalidOperationException>(() => v8[2, 4] = 8);

            EasyLock.BitVector16 v16 = 0;
            // 0xAB shifted up by 4 gives 0x0AB0.
            v16[4, 11] = 0xAB;
            Assert.Equal(0x0AB0, (ushort)v16);
            Assert.Equal(0xAB, v16[4, 11]);
            Assert.True(v16.HasRank(0x0010));
            Assert.Throws<ArgumentException>(() => v16[0, 16]);
            Assert.Throws<InvalidOperationException>(() => v16[4, 11] = 0x100);

            EasyLock.BitVector32 v32 = 0;
            v32[31] = true;
            v32[0, 7] = 0x5A;
            Assert.True(v32[31]);
            Assert.False(v32[30]);
            Assert.Equal(0x8000005Au, (uint)v32);
            Assert.Equal(0x5Au, v32[0, 7]);
            Assert.Equal(0x80000000u, v32.ApplyMask(0xF0000000));
            Assert.Throws<ArgumentException>(() => v32[0, 32]);
            // A one-bit range is allowed: 0x5A becomes 0x5B.
            v32[0, 0] = 1;
            Assert.Equal(0x8000005Bu, (uint)v32);
            Assert.Throws<InvalidOperationException>(() => v32[0, 7] = 0x100);

            EasyLock.BitVector64 v64 = ulong.MaxValue;
            v64[63] = false;
            // Writing 1 over bits 32 to 63 leaves only bit 32 set there, while the low 32 ones
            // stay.
            v64[32, 63] = 1;
            Assert.False(v64[63]);
            Assert.True(v64[32]);
            Assert.Equal(0x00000001FFFFFFFFul, (ulong)v64);
            Assert.Equal(uint.MaxValue, v64[0, 31]);
            Assert.Throws<ArgumentException>(() => v64[10, 64]);
            v64[0, 0] = 0;
            Assert.Equal(0ul, v64[0, 0]);
            Assert.Throws<InvalidOperationException>(() => v64[0, 3] = 16);
        }

        [Fact]
        public void EasyFormulaVectorsReadAndWriteBitsAndRanges()
        {
            BitVector32 v32 = 0;
            v32[5] = true;
            // 0xC3 shifted up by 8 gives 0xC300; adding bit 5 (0x20) gives 0xC320.
            v32[8, 15] = 0xC3;
            Assert.True(v32[5]);
            Assert.Equal(0xC320u, (uint)v32);
            Assert.Equal(0xC3u, v32[8, 15]);
            Assert.True(v32.HasRank(0x8000));
            Assert.Equal(0x20u, v32.ApplyMask(0xFF));
            v32[5] = false;
            Assert.False(v32[5]);
            Assert.Throws<ArgumentException>(() => v32[-1, 3]);
            v32[0, 0] = 1;
            // Bit 5 was cleared again, so 0xC300 plus bit 0 gives 0xC301.
            Assert.Equal(0xC301u, (uint)v32);
            Assert.Throws<InvalidOperationException>(() => v32[8, 15] = 0x100);

            BitVector64 v64 = 0;
            v64[40] = true;
            // Bits 60 to 63 give 0xF000000000000000, and bit 40 adds 0x10000000000.
            v64[60, 63] = 0xF;
            Assert.True(v64[40]);
            Assert.Equal(0xF000010000000000ul, (ulong)v64);
            Assert.Equal(0xFul, v64[60, 63]);
            Assert.Throws<ArgumentException>(() => v64[3, 2]);
            v64[0, 0] = 1;
            Assert.Equal(1ul, v64[0, 0]);
            Assert.Throws<InvalidOperationException>(() => v64[60, 63] = 0x10);
        }
    }
}
