/*
 * Two entity helpers that work on a CpuContext register file and PSMemory, with A0 pointing at the
 * record they fill. func_80123F78 is a state machine driven by the halfword at A0+44. Step 0
 * copies global values into the record and sets twelve global bytes to 128. Step 1 lowers those
 * bytes by one per call, and the entity is destroyed when they fall below 4, when a global word is
 * zero, or when a setup check fails. func_80124164 stores a clamped pair of edges, then scales six
 * table words by A1 into paired byte fields, choosing the table by a fifth argument.
 */
namespace Recompiled
{
    using global::System;
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Memory;

    public static partial class SoTN_dra
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80123F78(CpuContext c, IMemory m)
        {
            // The cast requires the memory object to be a PSMemory; any other IMemory
            // implementation throws InvalidCastException here.
            var mem = (PSMemory)m;
            // Block 0
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 29692u);
            // Reserves a 24-byte frame and saves RA at SP+16, because the DestroyEntity_dra paths
            // overwrite c.RA; every path leaves through L80124150, which restores both.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            // A zero word at this global address skips all step handling and goes straight to
            // clearing the marker byte and destroying the entity.
            if (c.V0 == 0u) goto L80124050;
            // The halfword at A0+44 is the step: 0 runs setup, 1 runs the countdown, and any other
            // value only returns.
            c.V1 = mem.ReadU16(c.A0 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto L80123FB8;
            if (c.V1 == c.V0) goto L80124058;
            goto L80124150;
L80123FB8:
            // Block 1
            c.V0 = 201523200u;
            // This word is stored before the check below, so it is set even on a call where setup
            // ends in DestroyEntity_dra.
            mem.WriteU32(c.A0 + 52u, c.V0);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13356u);
            c.V0 = 1u;
            // Setup continues only when this signed halfword is exactly 1; any other value
            // destroys the entity at L80124108 without advancing the step.
            if (c.V1 != c.V0) goto L80124108;
            c.V0 = 1u;
            // Block 2
            mem.WriteU16(c.A0 + 84u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 13358u);
            c.V0 = 13u;
            mem.WriteU16(c.A0 + 90u, (ushort)c.V0);
            mem.WriteU16(c.A0 + 86u, (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU8(c.V1 + 13297u);
            c.V0 = 48u;
            mem.WriteU8(c.A0 + 24u, (byte)c.V0);
            c.V0 = 33119u;
            mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
            mem.WriteU8(c.A0 + 25u, (byte)c.V1);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13308u);
            // The subtraction wraps in 16 bits, so a global value of 0 or 1 is stored as 65534 or
            // 65535.
            c.V0 = c.V0 - 2u;
            mem.WriteU16(c.A0 + 36u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13292u);
            mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
            // The next twelve stores set three bytes in each of four 4-byte slots, offsets 32572
            // to 32586, to 128; the remaining byte of the first slot, 32575, gets 1 instead.
            c.V0 = 128u;
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32586u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32582u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32578u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32574u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32585u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32581u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32577u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32573u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32584u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32580u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32576u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32572u, (byte)c.V0);
            c.V0 = 1u;
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32575u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44u);
            // Advancing the step to 1 makes the next call take the countdown path instead of
            // repeating setup.
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
            goto L80124150;
L80124058:
            // Block 3
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU8(c.V0 + 32586u);
            // Adding 255 and storing a single byte decrements the counter by one modulo 256, so a
            // counter already at 0 would become 255 and keep running.
            c.V0 = c.V0 + 255u;
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32586u, (byte)c.V0);
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU8(c.V1 + 32586u);
            // Example: from the setup value 128, the first countdown call stores 127; values 127
            // down to 4 are copied out on 124 calls, and the call that reaches 3 destroys the
            // entity instead.
            c.V0 = (uint)(c.V1 < 4u ? 1 : 0);
            if (c.V0 == 0u) goto L80124080;
            c.V0 = c.V1;
L80124050:
            // Block 4
            c.At = 2148073472u;
            // The byte that setup set to 1 is cleared on both the zero-global exit and the
            // countdown exit; the twelve countdown bytes are not touched here.
            mem.WriteU8(c.At + 32575u, (byte)0);
            // RA is loaded with the emulated return address only; the C# call returns normally and
            // RA is reloaded from the stack in the epilogue.
            c.RA = 2148679924u;
            DestroyEntity_dra(c, m);
            goto L80124150;
L80124080:
            // Block 5
            c.V0 = c.V1;
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32582u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32578u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32574u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32585u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32581u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32577u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32573u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32584u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32580u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32576u, (byte)c.V0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32572u, (byte)c.V0);
            goto L80124150;
L80124108:
            // Block 6
            c.V0 = 1u;
            c.RA = 2148679632u;
            DestroyEntity_dra(c, m);
            goto L80124150;
L80124150:
            // Block 7
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80124164(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Block 0
            c.V0 = c.A2 - c.A3;
            mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
            // Reading the stored halfword back as signed makes the test see the 16-bit value, so a
            // negative difference is caught even though the register is unsigned.
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10u);
            c.A2 = c.A2 + c.A3;
            mem.WriteU16(c.A0 + 46u, (ushort)c.A2);
            mem.WriteU16(c.A0 + 34u, (ushort)c.A2);
            // No frame is reserved, so SP+16 is the caller's slot for a fifth argument under the
            // MIPS o32 convention; zero selects the first table, anything else the second.
            c.V1 = mem.ReadU32(c.SP + 16u);
            if ((int)c.V0 >= 0) goto L80124190;
            // A negative lower edge is clamped to 0 in both fields; e.g. A2 = 10, A3 = 30 gives
            // -20, stored as 0.
            mem.WriteU16(c.A0 + 22u, (ushort)0);
            mem.WriteU16(c.A0 + 10u, (ushort)0);
L80124190:
            // Block 1
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10u);
            // The lower edge, after any clamp above, is compared with 241; only when it is 241 or
            // more are both upper-edge fields overwritten with 240, and the lower fields stay as
            // they are.
            c.V0 = (uint)((int)c.V0 < 241 ? 1 : 0);
            if (c.V0 != 0u) goto L8012419C;
            c.V0 = 240u;
            mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A0 + 34u, (ushort)c.V0);
            goto L801241A0;
L8012419C:
            // Block 2
            c.V0 = 240u;
L801241A0:
            // Block 3
            if (c.V1 != 0u) goto L801241E8;
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7568u);
            // Each step multiplies A1 by a signed table word into LO/HI as a MIPS mult would,
            // keeps the low 32 bits, and divides by 256 rounding toward zero by adding 255 to
            // negative products before the shift.
            long product1 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L801241CC;
            c.V0 = c.V0 + 255u;
L801241CC:
            // Block 4
            c.V0 = c.V0 >> 8;
            // Each scaled value goes to two bytes 24 apart: +40/+16, +41/+17, +42/+18, then
            // +28/+4, +29/+5, +30/+6.
            mem.WriteU8(c.A0 + 40u, (byte)c.V0);
            mem.WriteU8(c.A0 + 16u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7564u);
            long product2 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L801241F0;
            c.V0 = c.V0 + 255u;
L801241F0:
            // Block 5
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 41u, (byte)c.V0);
            mem.WriteU8(c.A0 + 17u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7560u);
            long product3 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product3;
            c.HI = (uint)(product3 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L80124214;
            c.V0 = c.V0 + 255u;
L80124214:
            // Block 6
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 42u, (byte)c.V0);
            mem.WriteU8(c.A0 + 18u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7556u);
            long product4 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product4;
            c.HI = (uint)(product4 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L80124238;
            c.V0 = c.V0 + 255u;
L80124238:
            // Block 7
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 28u, (byte)c.V0);
            mem.WriteU8(c.A0 + 4u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7552u);
            long product5 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product5;
            c.HI = (uint)(product5 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L8012425C;
            c.V0 = c.V0 + 255u;
L8012425C:
            // Block 8
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 29u, (byte)c.V0);
            mem.WriteU8(c.A0 + 5u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7548u);
            long product6 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product6;
            c.HI = (uint)(product6 >> 32);
            // The sixth product stays in LO and is finished by the shared code at L8012427C, which
            // the second table path reaches by falling through.
            goto L8012427C;
L801241E8:
            // Block 9
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7568u);
            long product7 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product7;
            c.HI = (uint)(product7 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L801242A4;
            c.V0 = c.V0 + 255u;
L801242A4:
            // Block 10
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 40u, (byte)c.V0);
            mem.WriteU8(c.A0 + 16u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7564u);
            long product8 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product8;
            c.HI = (uint)(product8 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L801242C8;
            c.V0 = c.V0 + 255u;
L801242C8:
            // Block 11
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 41u, (byte)c.V0);
            mem.WriteU8(c.A0 + 17u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7560u);
            long product9 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product9;
            c.HI = (uint)(product9 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L801242EC;
            c.V0 = c.V0 + 255u;
L801242EC:
            // Block 12
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 42u, (byte)c.V0);
            mem.WriteU8(c.A0 + 18u, (byte)c.V0);
            c.V0 = 2148204544u;
            // From here the second table differs from the first: offsets -7544, -7540 and -7536
            // replace -7556, -7552 and -7548.
            c.V0 = mem.ReadU32(c.V0 - 7544u);
            long product10 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product10;
            c.HI = (uint)(product10 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L80124310;
            c.V0 = c.V0 + 255u;
L80124310:
            // Block 13
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 28u, (byte)c.V0);
            mem.WriteU8(c.A0 + 4u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7540u);
            long product11 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product11;
            c.HI = (uint)(product11 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L80124334;
            c.V0 = c.V0 + 255u;
L80124334:
            // Block 14
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 29u, (byte)c.V0);
            mem.WriteU8(c.A0 + 5u, (byte)c.V0);
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 - 7536u);
            long product12 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)product12;
            c.HI = (uint)(product12 >> 32);
L8012427C:
            // Block 15
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L80124288;
            c.V0 = c.V0 + 255u;
L80124288:
            // Block 16
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.A0 + 30u, (byte)c.V0);
            mem.WriteU8(c.A0 + 6u, (byte)c.V0);
            return;
        }
    }
}
