/*
 * Holds a 16-bit value whose bit fields are read and written through an inclusive start..end
 * indexer; implicit conversions to and from ushort wrap and unwrap it.
 */
using System;

namespace EasyLock
{
	public struct BitVector16
	{
		//允许用户隐式转换位向量
		public static implicit operator System.UInt16(BitVector16 bt)
		{
			return bt.Data;
		}

		public static implicit operator BitVector16(ushort bt)
		{
			return new BitVector16 {Data = bt};
		}

		//原始数据
		private ushort u;
		public UInt16 Data { get { return u; } private set { u = value; } }

		public ushort ApplyMask(ushort mask)
		{
			return (ushort) (Data & mask);
		}


		public bool HasRank(ushort mask)
		{
			return ((Data & mask) > 0);
		}

		public UInt16 this[int start, int end]
		{
			//给某些bit赋值
			get
			{
				if (start > end || //范围检查
				    start > 15 ||
				    start < 0 ||
				    end > 15 ||
				    end < 0)
				{
					throw new ArgumentException();
				}

				// For start 4 and end 7 the mask is 0xFFFF >> 12 = 0xF, so bits 4..7 are returned
				// as a number from 0 to 15.
				var ret = (UInt16)((Data >> start) & ((UInt16)(0xFFFF >> 15 - end + start)));
				return ret; //返回拿到的bits
			}
			set
			{
				if (start > end || //范围检查
				    start > 15 ||
				    start < 0 ||
				    end > 15 ||
				    end < 0)
				{
					throw new ArgumentException();
				}
				if (value > ((UInt16)(0xFFFF >> 15 - end + start)))
					throw new InvalidOperationException();
				// For 4..7 the keep-mask is 0xFF00 | 0x000F = 0xFF0F; because the shifts run in
				// int, start 0 and end 15 give zero keep-mask parts.
				Data = (ushort)((Data & ((UInt16)(0xFFFF << end + 1) | (0xFFFF >> 16 - start))) | (value << start));
			}
		}
	}
}
