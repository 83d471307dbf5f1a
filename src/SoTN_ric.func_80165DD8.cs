/*
 * Fills a record at A0 from a center and half-width pair and a signed scale, then sets a shared
 * halfword and byte to one of two fixed pairs. func_80165DD8 writes two clamped 16-bit bounds,
 * each into two slots. It then scales six 32-bit words from a table at 0x80150000 + 21352 by A1
 * and stores each result as a byte into two slots. The word at SP+16 picks which words fill the
 * last three byte pairs. func_80166024 and func_80166044 write different constants to the same two
 * addresses.
 */
namespace Recompiled {
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;
    public static partial class SoTN_ric {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80165DD8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
// The low bound A2 - A3 goes to offsets 22 and 10, and the high bound A2 + A3 goes to 34 and 46;
// each value is truncated to 16 bits.
c.V0 = c.A2 - c.A3;
mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
// Sign-extends the stored halfword, so a negative low bound becomes a negative int for the test
// below.
c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10u);
c.A2 = c.A2 + c.A3;
mem.WriteU16(c.A0 + 46u, (ushort)c.A2);
mem.WriteU16(c.A0 + 34u, (ushort)c.A2);
// Reads the fifth argument from the stack before any branch; zero and non-zero pick different
// table words later.
c.V1 = mem.ReadU32(c.SP + 16u);
// A negative low bound is set to 0 in both of its slots.
if ((int)c.V0 < 0) {
mem.WriteU16(c.A0 + 22u, (ushort)0);
mem.WriteU16(c.A0 + 10u, (ushort)0);
}
c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10u);
// The low bound is read again after the clamp; if it is above 240, both high-bound slots are
// forced to 240. Example: A2 = 250, A3 = 5 gives a low bound of 245 and a high bound of 240.
c.V0 = (uint)((int)c.V0 < 241 ? 1 : 0);
if (c.V0 != 0u) {
c.V0 = 240u;
} else {
c.V0 = 240u;
mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
mem.WriteU16(c.A0 + 34u, (ushort)c.V0);
}
if (c.V1 == 0u) {
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21352u);
// Each step multiplies A1 by a signed table word, adds 255 to a negative product, then shifts
// right by 8. The stored low byte equals the product divided by 256, rounded toward zero. Example:
// A1 = 128 and a word of 200 give 25600, which stores 100; a product of -128 stores 0.
long product1 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product1);
c.HI = (uint)(product1 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 40u, (byte)c.V0);
mem.WriteU8(c.A0 + 16u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21356u);
long product2 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product2);
c.HI = (uint)(product2 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 41u, (byte)c.V0);
mem.WriteU8(c.A0 + 17u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21360u);
long product3 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product3);
c.HI = (uint)(product3 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 42u, (byte)c.V0);
mem.WriteU8(c.A0 + 18u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21364u);
long product4 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product4);
c.HI = (uint)(product4 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 28u, (byte)c.V0);
mem.WriteU8(c.A0 + 4u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21368u);
long product5 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product5);
c.HI = (uint)(product5 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 29u, (byte)c.V0);
mem.WriteU8(c.A0 + 5u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21372u);
long product6 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product6);
// The sixth product is left in LO and is finished after the branch, which writes it to offsets 30
// and 6.
c.HI = (uint)(product6 >> 32);
} else {
// The first three words match the other branch; the next three come from offsets 21376 to 21384
// instead of 21364 to 21372.
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21352u);
long product1 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product1);
c.HI = (uint)(product1 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 40u, (byte)c.V0);
mem.WriteU8(c.A0 + 16u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21356u);
long product2 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product2);
c.HI = (uint)(product2 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 41u, (byte)c.V0);
mem.WriteU8(c.A0 + 17u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21360u);
long product3 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product3);
c.HI = (uint)(product3 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 42u, (byte)c.V0);
mem.WriteU8(c.A0 + 18u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21376u);
long product4 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product4);
c.HI = (uint)(product4 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 28u, (byte)c.V0);
mem.WriteU8(c.A0 + 4u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21380u);
long product5 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product5);
c.HI = (uint)(product5 >> 32);
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 29u, (byte)c.V0);
mem.WriteU8(c.A0 + 5u, (byte)c.V0);
c.V0 = 2148859904u;
c.V0 = mem.ReadU32(c.V0 + 21384u);
long product6 = ((long)(int)c.A1 * (long)(int)c.V0);
c.LO = (uint)(product6);
c.HI = (uint)(product6 >> 32);
}
// Both branches run this tail on their sixth product.
c.V0 = c.LO;
if ((int)c.V0 < 0) {
c.V0 = c.V0 + 255u;
}
c.V0 = c.V0 >> 8;
mem.WriteU8(c.A0 + 30u, (byte)c.V0);
mem.WriteU8(c.A0 + 6u, (byte)c.V0);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80166024(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
// Writes halfword 33118 to 0x800733EE and byte 112 to the address two bytes after it.
c.V0 = 33118u;
c.At = 2147942400u;
mem.WriteU16(c.At + 13294u, (ushort)c.V0);
c.V0 = 112u;
c.At = 2147942400u;
mem.WriteU8(c.At + 13296u, (byte)c.V0);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80166044(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
// Writes to the same two addresses as func_80166024, but with halfword 33056 and byte 0.
c.V0 = 33056u;
c.At = 2147942400u;
mem.WriteU16(c.At + 13294u, (ushort)c.V0);
c.At = 2147942400u;
mem.WriteU8(c.At + 13296u, (byte)0);

        }


    }

}
