using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ZeroconfService
{
    /// <summary>
    /// Custom Marshaller for String types that need to be UTF8
    /// </summary>
    public class Utf8Marshaler : ICustomMarshaler
    {
        string cookie;
        int nativeDataSize;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Utf8Marshaler(String cookie)
        {
            this.nativeDataSize = 0;
            this.cookie = cookie;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // A null native pointer maps back to a null string rather than an empty one.
            if (pNativeData == IntPtr.Zero)
                return null;

            byte b;
            List<byte> bytes = new List<byte>();
            int offset = 0;

            while ((b = Marshal.ReadByte(pNativeData, offset)) != 0)  //looking for null terminator
            {
                bytes.Add(b);

                offset++;
            }

            // Bytes are collected first and decoded in one call, so multi-byte UTF-8 sequences are
            // never split.
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr MarshalManagedToNative(Object managedObject)
        {
            string s = (string)managedObject;
            if (s == null)
                return IntPtr.Zero;

            byte[] bytes = Encoding.UTF8.GetBytes(s);
            // One extra byte for the terminator, e.g. "é" encodes to 2 bytes and allocates 3.
            nativeDataSize = bytes.Length + 1; // native UTF8 strings are nul terminated

            // Freed by CleanUpNativeData with FreeHGlobal, which must stay paired with
            // AllocHGlobal.
            IntPtr ptr = Marshal.AllocHGlobal(nativeDataSize); //allocate the memory and get a pointer to it
            Marshal.Copy(bytes, 0, ptr, bytes.Length); //copy our bytes to that pointer

            // write on the last byte to nul terminate the string
            Marshal.WriteByte(ptr, bytes.Length, 0);

            return ptr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetNativeDataSize()
        {
            // Size of the most recent string marshalled to native, or 0 before any.
            return nativeDataSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CleanUpManagedData(Object managedObject)
        {
            // nothing to do because c# will garbage collect us
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return;

            Marshal.FreeHGlobal(pNativeData);
        }

        /// <summary>
        /// The runtime looks up this static method by name to create the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return new Utf8Marshaler(cookie);
        }
    }
}
