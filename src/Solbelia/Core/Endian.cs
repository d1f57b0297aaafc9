/*
 * Converts integers between the host's byte order and big-endian order. Each Convert method
 * returns the value unchanged on a big-endian host and otherwise reverses its bytes. The wider
 * swaps are built from the narrower ones by swapping each half and exchanging the halves, so every
 * width rests on the 16-bit swaps. Reversing bytes twice restores the value, so the same call
 * works in either direction.
 */
using System;

using log4net;
using System.Runtime.CompilerServices;

namespace Solbelia.Core
{
	/// <summary>
	/// Convert endian values.
	/// </summary>
	public class Endian
    {
		#region Members
        /// <summary>
        /// Read once from BitConverter when the class is initialized, and used by every Convert
        /// call.
        /// </summary>
        private static readonly bool _LittleEndian = BitConverter.IsLittleEndian;
		#endregion
	
		#region Public Methods
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static Int16 ConvertInt16(Int16 v) 
		{
			// Example: on a little-endian host, 0x1234 becomes 0x3412.
			return (IsBigEndian) ? v : Endian.SwapInt16(v);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32 ConvertInt32(Int32 v) 
		{
			return (IsBigEndian) ? v : Endian.SwapInt32(v);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static Int64 ConvertInt64(Int64 v) 
		{
			return (IsBigEndian) ? v : Endian.SwapInt64(v);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static UInt16 ConvertUInt16(UInt16 v) 
		{
			return (IsBigEndian) ? v : Endian.SwapUInt16(v);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static UInt32 ConvertUInt32(UInt32 v) 
		{
			return (IsBigEndian) ? v : Endian.SwapUInt32(v);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static UInt64 ConvertUInt64(UInt64 v) 
		{
			return (IsBigEndian) ? v : Endian.SwapUInt64(v);
		}
		
		#endregion Public Methods

		#region Private Methods
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static Int16 SwapInt16(Int16 v) 
		{
			// The & 0xff after the shift drops sign-extension bits: for v = 0x80FF, v >> 8
			// sign-extends, masking keeps 0x80, and the result is 0xFF80.
			return ((short)((((v & 0xff) << 8) | ((v >> 8) & 0xff))));
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static UInt16 SwapUInt16(UInt16 v) 
		{
			return ((ushort)((((v & 0xff) << 8) | ((v >> 8) & 0xff))));
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static Int32 SwapInt32(Int32 v) 
		{
			// Each swapped half is masked with 0xffff so a negative short can't sign-extend over
			// the other half. Example: 0x11223344 gives 0x4433 moved to the top and 0x2211 at the
			// bottom, so 0x44332211.
			return ((Endian.SwapInt16((short)v) & 0xffff) << 0x10)
					 | (Endian.SwapInt16((short)(v >> 0x10)) & 0xffff);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private static UInt32 SwapUInt32(UInt32 v) 
		{
			return ((Endian.SwapUInt16((ushort)v) & 0xffffu) << 0x10)
					 | (Endian.SwapUInt16((ushort)(v >> 0x10)) & 0xffffu);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private static Int64 SwapInt64(Int64 v) 
		{
			// Same scheme with 32-bit halves, masked with 0xffffffffL to block sign extension.
			return ((Endian.SwapInt32((int)v) & 0xffffffffL) << 0x20) | (Endian.SwapInt32((int)(v >> 0x20)) & 0xffffffffL);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private static UInt64 SwapUInt64(UInt64 v) 
		{
			return ((Endian.SwapUInt32((uint)v) & 0xffffffffUL) << 0x20)
					 | (Endian.SwapUInt32((uint)(v >> 0x20)) & 0xffffffffUL);
		}
		
		#endregion Private Methods

		private static bool IsBigEndian 
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return (!_LittleEndian);
			}
		}

		private static bool IsLittleEndian
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return (_LittleEndian);
			}
		}
	}
}
