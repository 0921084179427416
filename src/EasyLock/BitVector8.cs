/*
 * Holds a byte whose bit fields are read and written through an inclusive start..end indexer, with
 * implicit conversion to and from byte.
 */
using System;

namespace EasyLock
{
	public struct BitVector8
	{
		//允许用户隐式转换位向量
		public static implicit operator System.Byte(BitVector8 bt)
		{
			return bt.Data;
		}

		public static implicit operator BitVector8(byte bt)
		{
			return new BitVector8 {Data = bt};
		}

		//原始数据
		private byte t;
		public Byte Data { get { return t; } private set { t = value; } }

		public Byte ApplyMask(byte mask)
		{
			return (byte) (Data & mask);
		}


		public bool HasRank(byte mask)
		{
			return ((Data & mask) > 0);
		}

		public Byte this[int start, int end]
		{
            //给某些bit赋值
			get
			{
				if (start > end || //范围检查
				    start > 7 ||
				    start < 0 ||
				    end > 7 ||
				    end < 0)
				{
					throw new ArgumentException();
				}

				byte ret = (byte) ((Data >> start) & ((byte) (0xFF >> 7 - end + start)));
				return ret; //返回拿到的bits
			}
			set
			{
				if (start > end || //范围检查
				    start > 7 ||
				    start < 0 ||
				    end > 7 ||
				    end < 0)
				{
					throw new ArgumentException();
				}
				// A value wider than end-start+1 bits is rejected: the range 2..3 accepts only
				// 0..3.
				if (value > ((byte) (0xFF >> 7 - end + start)))
					throw new InvalidOperationException();
				// The arithmetic runs in int, so 0xFF << 8 truncates to 0 and 0xFF >> 8 is 0,
				// which gives full-range writes an empty keep-mask.
				Data = (byte) ((Data & ((byte) (0xFF << end + 1) | (0xFF >> 8 - start))) | (value << start));
			}
		}
	}
}
