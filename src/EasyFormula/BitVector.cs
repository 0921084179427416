/*
 * Wraps one unsigned integer so callers can read and write single bits and inclusive bit ranges by
 * index. BitVector32 holds 32 bits and BitVector64 holds 64. Both convert implicitly to and from
 * the raw integer, so a value can be built from a number, edited through the indexers and passed
 * on again as a number. Every write goes through the private Data setter, and the range indexers
 * check their bounds before they shift anything.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EasyFormula
{
	public struct BitVector32
	{
		private uint bb;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator uint(BitVector32 bt)
		{
			return bt.Data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator BitVector32(uint bt)
		{
			return new BitVector32
			{
				Data = bt
			};
		}

		public uint Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bb;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				bb = value;
			}
		}

		/// <summary>
		/// Bit 0 is the least significant bit. C# uses only the low five bits of an int shift
		/// count, so bit 32 reads the same as bit 0.
		/// </summary>
		public bool this[int bit]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Data & (1 << bit)) != 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
				{
					Data |= (uint)(1 << bit);
				}
				else
				{
					Data &= (uint)(~(1 << bit));
				}
			}
		}

		/// <summary>
		/// Returns only the bits that are also set in mask. HasRank reports whether any such bit
		/// exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ApplyMask(uint mask)
		{
			return Data & mask;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasRank(uint mask)
		{
			return (Data & mask) != 0;
		}

		public uint this[int start, int end]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (start > end || start > 31 || start < 0 || end > 31 || end < 0)
				{
					throw new ArgumentException();
				}
				// The mask keeps end - start + 1 low bits. For start 4 and end 7 it is
				// uint.MaxValue >> 28 = 0xF, so the result is bits 4 to 7 moved down to bits 0 to
				// 3.
				return (Data >> start) & (uint.MaxValue >> 31 - (end - start));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (start > end || start > 31 || start < 0 || end > 31 || end < 0)
				{
					throw new ArgumentException();
				}
				// Rejects a value wider than the field, such as 16 for a four-bit range, so it
				// cannot spill into neighbouring bits.
				if (value > uint.MaxValue >> 31 - (end - start))
				{
					throw new InvalidOperationException();
				}
				// upperMask keeps the bits above end and lowerMask keeps the bits below start. The
				// end 31 and start 0 cases are written out because a shift by 32 is taken as a
				// shift by 0 and would keep every bit.
				uint upperMask = end == 31 ? 0u : 0xFFFFFFFFu << end + 1;
				uint lowerMask = start == 0 ? 0u : 0xFFFFFFFFu >> 32 - start;
				// Clearing the range before OR-ing in the shifted value replaces the old field
				// instead of merging with it.
				Data = (Data & (upperMask | lowerMask)) | (value << start);
			}
		}
	}
	public struct BitVector64
	{
		private ulong bc;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator ulong(BitVector64 bt)
		{
			return bt.Data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator BitVector64(ulong bt)
		{
			return new BitVector64
			{
				Data = bt
			};
		}

		public ulong Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				bc = value;
			}
		}

		public bool this[int bit]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ((long)Data & (1L << bit)) != 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
				{
					Data |= 1uL << bit;
				}
				else
				{
					Data &= ~(1uL << bit);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ulong ApplyMask(ulong mask)
		{
			return Data & mask;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasRank(ulong mask)
		{
			return (Data & mask) != 0;
		}

		public ulong this[int start, int end]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (start > end || start > 63 || start < 0 || end > 63 || end < 0)
				{
					throw new ArgumentException();
				}
				// This is the same inclusive-range extraction as the 32-bit version, with 63 as
				// the top bit and the mask built from ulong.MaxValue.
				return (Data >> start) & (ulong.MaxValue >> 63 - (end - start));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (start > end || start > 63 || start < 0 || end > 63 || end < 0)
				{
					throw new ArgumentException();
				}
				if (value > ulong.MaxValue >> 63 - (end - start))
				{
					throw new InvalidOperationException();
				}
				// Here 63 and 0 are special-cased for the same reason, because a 64-bit shift
				// count is taken modulo 64.
				ulong upperMask = end == 63 ? 0uL : 0xFFFFFFFFFFFFFFFFuL << end + 1;
				ulong lowerMask = start == 0 ? 0uL : 0xFFFFFFFFFFFFFFFFuL >> 64 - start;
				Data = (Data & (upperMask | lowerMask)) | (value << start);
			}
		}
	}
}
