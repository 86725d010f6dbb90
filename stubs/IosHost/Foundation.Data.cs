// Stand-in for Apple's Foundation NSData, as the iOS host gives it: the members the PDF page
// converter reads (its length and a pointer to its bytes).
using System;
using System.Runtime.InteropServices;

namespace Foundation
{
    public partial class NSData : NSObject
    {
        // Held on the pinned heap, so Bytes stays valid while this object lives.
        private readonly byte[] pinnedBytes;

        internal NSData(byte[] data)
        {
            pinnedBytes = GC.AllocateUninitializedArray<byte>(data.Length, pinned: true);
            data.CopyTo(pinnedBytes, 0);
        }

        public nuint Length => (nuint)pinnedBytes.Length;

        public IntPtr Bytes => Marshal.UnsafeAddrOfPinnedArrayElement(pinnedBytes, 0);
    }
}
