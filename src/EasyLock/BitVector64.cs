/*
 * Holds a 64-bit value addressable as single bits or as inclusive bit ranges, converting
 * implicitly to and from ulong; the indexer setters are the only public way to rewrite Data.
 */
using System;

namespace EasyLock
{
	public struct BitVector64
	{
		//允许用户隐式转换位向量
		public static implicit operator System.UInt64(BitVector64 bt)
		{
			return bt.Data;
		}

		public static implicit operator BitVector64(ulong bt)
		{
			return new BitVector64 {Data = bt};
		}

		//原始数据
		private ulong w;
		public UInt64 Data { get { return w; } private set { w = value; } }

		//索引器访问某些bit
		public bool this[int bit]
		{
			get { return ((((Int64) Data) & (1L << bit)) != 0); }
			set
			{
				if (value)
					Data |= (ulong) 1 << bit;
				else
					Data &= ~((ulong) 1 << bit);
			}
		}

		public UInt64 ApplyMask(ulong mask)
		{
			return Data & mask;
		}


		public bool HasRank(ulong mask)
		{
			return ((Data & mask) != 0);
		}

		public UInt64 this[int start, int end]
		{
			get
			{
				if (start > end || //范围检查
				    start > 63 ||
				    start < 0 ||
				    end > 63 ||
				    end < 0)
				{
					throw new ArgumentException();
				}

				// The field is end-start+1 bits wide; for start 8 and end 15 the mask is all ones
				// >> 56 = 0xFF.
				ulong ret = (Data >> start) & ((ulong) (0xFFFFFFFFFFFFFFFF >> 63 - end + start));
				return ret; //返回拿到的bits
			}
			set
			{
				if (start > end || //范围检查
				    start > 63 ||
				    start < 0 ||
				    end > 63 ||
				    end < 0)
				{
					throw new ArgumentException();
				}
				if (value > (0xFFFFFFFFFFFFFFFF >> 63 - end + start))
					throw new InvalidOperationException();
				// Ulong shift counts keep only six bits, so a shift by 64 would do nothing; end 63
				// and start 0 get zero keep-mask parts explicitly.
				Data = Data & ((end == 63 ? 0UL : 0xFFFFFFFFFFFFFFFF << end + 1) | (start == 0 ? 0UL : 0xFFFFFFFFFFFFFFFF >> 64 - start)) |
				       (ulong) (value << start);
			}
		}
	}
}
