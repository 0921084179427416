/*
 * Holds a 32-bit value addressable as single bits or as inclusive bit ranges, with implicit
 * conversion to and from uint; HasRank reports whether any bit under a mask is set.
 */
using System;

namespace EasyLock
{
	public struct BitVector32
	{
		public static implicit operator System.UInt32(BitVector32 bt)
		{
			return bt.Data;
		}

		public static implicit operator BitVector32(uint bt)
		{
			return new BitVector32 {Data = bt};
		}

		private uint v;
		public UInt32 Data { get { return v; } private set { v = value; } }

		public bool this[int bit]
		{
			// For bit 31 the mask is negative as an int, and the != 0 test still detects it.
			get { return ((((Int32) Data) & (1 << bit)) != 0); }
			set
			{
				if (value)
					Data |= (uint) 1 << bit;
				else
					Data &= ~((uint) 1 << bit);
			}
		}

		public UInt32 ApplyMask(uint mask)
		{
			return Data & mask;
		}

		public bool HasRank(uint mask)
		{
			return ((Data & mask) != 0);
		}

		public UInt32 this[int start, int end]
		{
			//赋值某些bits
			get
			{
				if (start > end || //范围检查
				    start > 31 ||
				    start < 0 ||
				    end > 31 ||
				    end < 0)
				{
					throw new ArgumentException();
				}

				var ret = Data >> start & ((uint) (0xFFFFFFFF >> 31 - end + start));
				return ret; //返回拿到的bits
			}
			set
			{
				if (start > end || //范围检查
				    start > 31 ||
				    start < 0 ||
				    end > 31 ||
				    end < 0)
				{
					throw new ArgumentException();
				}
				if (value > ((uint) (0xFFFFFFFF >> 31 - end + start)))
					throw new InvalidOperationException();
				// Uint shift counts use only their low five bits, so a shift by 32 would leave all
				// ones; end 31 and start 0 are special-cased to give empty keep-mask parts.
				Data = Data & ((end == 31 ? 0u : (uint) (0xFFFFFFFF << end + 1)) | (start == 0 ? 0u : (uint) (0xFFFFFFFF >> 32 - start))) |
				       ((uint) value << start);
			}
		}
	}
}
