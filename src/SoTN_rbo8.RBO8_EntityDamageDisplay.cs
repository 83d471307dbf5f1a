/*
 * Runs a floating number display for an entity and spawns layout-placed entities for this stage,
 * all through a CpuContext register file and PSMemory at fixed addresses. RBO8_EntityDamageDisplay
 * runs once per frame with its step at +0x2C going from setup (0) to display (1). Setup splits the
 * value at +0x30 into digits, calls the function pointer at 0x8003C7B8 for a linked list of
 * 52-byte records at 0x80086FEC, and fills those records. Display animates the records until the
 * countdown at +0x84 runs out and then destroys the entity. The vertical range check compares a
 * layout entry's Y with the halfword at 0x80073092, picks a 188-byte slot at 0x800762D8, and
 * passes the slot and the entry to RBO8_CreateEntityFromLayout.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        /// <summary>
        /// Per-frame handler for the entity in A0. The low 14 bits of the value at +0x30 become
        /// thousands, hundreds, tens and ones bytes at +0x80..+0x83. Bits 0x4000 and 0x8000 of the
        /// value choose an extra leading sprite and which animation runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_EntityDamageDisplay(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The entity pointer stays in S0 for the whole routine, and S0–S2 and RA are saved
            // here so every exit through L13 can restore them.
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            // A nonzero +0x88 pins the entity each frame to the words at 0x800733D8 and
            // 0x800733DC. Adding 0xFFF00000 to the second word lowers the halfword at +0x6, its
            // upper half, by 16.
            c.V0 = mem.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0) { c.V1 = 0xFFF00000; goto L0; }
            c.V1 = 0xFFF00000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x33D8);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x33DC);
            c.V0 += c.V1;
            mem.WriteU32(c.S0 + 4, c.V0);
            L0:
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0) { c.V0 = 1; goto L1; }
            c.V0 = 1;
            if (c.V1 != c.V0) { goto L2; }
            c.V0 = 0xFFFF;
            goto L7;
            L2:
            c.V0 = 0xFFFF;
            goto L13;
            L1:
            c.V1 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 = 9;
            if (c.V1 == c.V0) { goto L8; }
            c.S1 = mem.ReadU16(c.S0 + 0x30);
            if (c.V1 != 0) { c.S2 = c.S0 + 0x7E; goto L3; }
            c.S2 = c.S0 + 0x7E;
            // The step is written back to 0 after this call, whatever the call stored there.
            c.A0 = 0x80180000;
            c.A0 += 0xA5C;
            c.RA = 0x8019B37C;
            RBO8_InitializeEntity(c, m);
            c.V1 = c.S1 & 0xFFFF;
            // A value of exactly 0xC000 shows no digits, and only one primitive is counted at L11.
            c.V0 = 0xC000;
            if (c.V1 == c.V0) { mem.WriteU16(c.S0 + 0x2C, 0); goto L11; }
            mem.WriteU16(c.S0 + 0x2C, 0);
            // Multiplying by 0x10624DD3 and shifting the high word right by 6 divides by 1000. For
            // example, 1234 gives thousands 1.
            c.V0 = 0x10620000;
            c.V0 |= 0x4DD3;
            c.A2 = c.S1 & 0x3FFF;
            c.LO = (uint)(c.A2 * c.V0);
            c.HI = (uint)(((ulong)c.A2 * c.V0) >> 32);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 6;
            c.A1 = c.A0 & 0xFFFF;
            // A nonzero thousands digit adds one to the primitive count at +0x7C and one to the
            // shown-digit count at +0x7E.
            if (c.A1 == 0) { c.V0 = c.A1 << 5; goto L4; }
            c.V0 = c.A1 << 5;
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V1 = mem.ReadU16(c.S0 + 0x7E);
            c.V0 += 1;
            c.V1 += 1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x7E, (ushort)(c.V1));
            c.V0 = c.A1 << 5;
            L4:
            c.V0 -= c.A1;
            c.V0 = c.V0 << 2;
            c.V0 += c.A1;
            c.V0 = c.V0 << 3;
            c.T0 = (uint)(c.A2 - c.V0);
            // 0x51EB851F with a shift of 5 divides by 100. The thousands digit is stored at +0x80.
            c.V1 = 0x51EB0000;
            c.V1 |= 0x851F;
            c.V0 = c.T0 & 0xFFFF;
            c.LO = (uint)(c.V0 * c.V1);
            c.HI = (uint)(((ulong)c.V0 * c.V1) >> 32);
            mem.WriteU8(c.S0 + 0x80, (byte)(c.A0));
            c.V0 = c.HI;
            c.A0 = c.V0 >> 5;
            c.V0 = c.A0 & 0xFFFF;
            // Hundreds are counted when nonzero or when a higher digit was already counted (+0x7E
            // nonzero). Leading zeros are dropped, but inner zeros are kept.
            if (c.V0 != 0) { goto L6; }
            c.V0 = mem.ReadU16(c.S0 + 0x7E);
            if (c.V0 == 0) { c.V1 = c.A0 & 0xFFFF; goto L5; }
            c.V1 = c.A0 & 0xFFFF;
            L6:
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V1 = mem.ReadU16(c.S0 + 0x7E);
            c.V0 += 1;
            c.V1 += 1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x7E, (ushort)(c.V1));
            c.V1 = c.A0 & 0xFFFF;
            L5:
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 3;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.T0 = (uint)(c.T0 - c.V0);
            c.V1 = 0xCCCC0000;
            c.V1 |= 0xCCCD;
            c.V0 = c.T0 & 0xFFFF;
            c.LO = (uint)(c.V0 * c.V1);
            c.HI = (uint)(((ulong)c.V0 * c.V1) >> 32);
            mem.WriteU8(c.S0 + 0x81, (byte)(c.A0));
            c.V0 = c.HI;
            c.A0 = c.V0 >> 3;
            c.V0 = c.A0 & 0xFFFF;
            // Tens follow the same rule: they are counted when nonzero or after any counted higher
            // digit.
            if (c.V0 != 0) { goto L15; }
            c.V0 = mem.ReadU16(c.S2);
            if (c.V0 == 0) { goto L16; }
            L15:
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2);
            c.V0 += 1;
            mem.WriteU16(c.S2, (ushort)(c.V0));
            L16:
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V1 = c.A0 & 0xFFFF;
            mem.WriteU8(c.S0 + 0x82, (byte)(c.A0));
            c.V0 += 1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = (uint)(c.T0 - c.V0);
            c.V1 = mem.ReadU16(c.S2);
            // Bit 0x4000 adds one more primitive to +0x7C but not to the digit count. That
            // primitive is the leading record filled on the loop's first pass.
            c.V0 = c.S1 & 0x4000;
            c.V1 += 1;
            mem.WriteU16(c.S2, (ushort)(c.V1));
            if (c.V0 == 0) { mem.WriteU8(c.S0 + 0x83, (byte)(c.T0)); goto L3; }
            mem.WriteU8(c.S0 + 0x83, (byte)(c.T0));
            L11:
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
            L3:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = mem.ReadU16(c.S0 + 0x7C);
            c.A0 = 4;
            c.RA = 0x8019B504;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) { c.V0 = c.A0 << 1; goto L14; }
            // A nonzero result n selects the record at 0x80086FEC + n*52, computed as (3n*4 +
            // n)*4. n is kept at +0x64 for the display step, and bit 0x800000 is set in the word
            // at +0x34.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            mem.WriteU32(c.S0 + 0x64, (uint)(c.A0));
            c.A0 = 4;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34, (uint)(c.V0));
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = mem.ReadU16(c.S2);
            // A0 = 4 - shown digits indexes the first shown byte in +0x80..+0x83. T0 = -2*digits
            // is the first X offset and grows by 4 per digit, so three digits sit at -6, -2 and 2.
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0) { c.T0 = (uint)(0 - c.V0); goto L17; }
            c.T0 = (uint)(0 - c.V0);
            // T5 and V1 hold the flag bits of the value. T2 is incremented only on the first pass,
            // so every later pass takes the digit branch at L18.
            c.T5 = c.S1 & 0xC000;
            c.T1 = 0x4A;
            c.A2 = 0x52;
            c.T3 = 5;
            c.T4 = 0xFFFFFFF0;
            c.V1 = c.S1 & 0x4000;
            c.V0 = c.T2 & 0xFFFF;
            while (true) { Interrupts.Poll(c, m);
            if (c.V0 != 0) { c.V0 = 0xC000; goto L18; }
            c.V0 = 0xC000;
            // On the first pass, a value with both flags fills the record with fixed byte pairs
            // and half-sizes 0xB by 5 at offset (0, -16), then advances.
            if (c.T5 != c.V0) { c.T2 += 1; goto L19; }
            c.T2 += 1;
            c.V0 = 0x43;
            mem.WriteU8(c.A3 + 0x24, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0xC, (byte)(c.V0));
            c.V0 = 0x59;
            mem.WriteU8(c.A3 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0x18, (byte)(c.V0));
            c.V0 = 0xB;
            mem.WriteU8(c.A3 + 0x19, (byte)(c.T1));
            mem.WriteU8(c.A3 + 0xD, (byte)(c.T1));
            mem.WriteU8(c.A3 + 0x31, (byte)(c.A2));
            mem.WriteU8(c.A3 + 0x25, (byte)(c.A2));
            mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 0x1E, (ushort)(c.T3));
            mem.WriteU16(c.A3 + 0x10, 0);
            mem.WriteU16(c.A3 + 0x12, (ushort)(c.T4));
            goto L23;
            L19:
            if (c.V1 == 0) { c.V0 = 0x20; goto L24; }
            c.V0 = 0x20;
            mem.WriteU8(c.A3 + 0x24, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0xC, (byte)(c.V0));
            c.V0 = 0x42;
            mem.WriteU8(c.A3 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0x18, (byte)(c.V0));
            c.V0 = 0x11;
            mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
            c.V0 = 0xFFFFFFE8;
            mem.WriteU8(c.A3 + 0x19, (byte)(c.T1));
            mem.WriteU8(c.A3 + 0xD, (byte)(c.T1));
            mem.WriteU8(c.A3 + 0x31, (byte)(c.A2));
            mem.WriteU8(c.A3 + 0x25, (byte)(c.A2));
            mem.WriteU16(c.A3 + 0x1E, (ushort)(c.T3));
            mem.WriteU16(c.A3 + 0x10, 0);
            mem.WriteU16(c.A3 + 0x12, (ushort)(c.V0));
            goto L23;
            L18:
            mem.WriteU16(c.A3 + 0x10, (ushort)(c.T0));
            if (c.V1 == 0) { mem.WriteU16(c.A3 + 0x12, (ushort)(c.T4)); goto L20; }
            mem.WriteU16(c.A3 + 0x12, (ushort)(c.T4));
            c.V0 = 3;
            mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 0x1E, (ushort)(c.T3));
            goto L21;
            L20:
            c.V0 = 0x17;
            mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 0x1E, 0);
            L21:
            c.V0 = c.A0 & 0xFFFF;
            c.V0 += c.S0;
            c.V0 = mem.ReadU8(c.V0 + 0x80);
            if (c.V0 == 0) { c.V0 = c.V0 << 3; goto L22; }
            c.V0 = c.V0 << 3;
            c.A1 = c.V0 + 0x18;
            c.V0 += 0x1E;
            mem.WriteU8(c.A3 + 0x24, (byte)(c.A1));
            mem.WriteU8(c.A3 + 0xC, (byte)(c.A1));
            goto L25;
            L22:
            c.V0 = 0x68;
            mem.WriteU8(c.A3 + 0x24, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0xC, (byte)(c.V0));
            c.V0 = 0x6E;
            L25:
            mem.WriteU8(c.A3 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0x18, (byte)(c.V0));
            c.T0 = c.T0 + 4;
            c.A0 = c.A0 + 1;
            c.V0 = 0x40;
            mem.WriteU8(c.A3 + 0x19, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0xD, (byte)(c.V0));
            c.V0 = 0x49;
            mem.WriteU8(c.A3 + 0x31, (byte)(c.V0));
            mem.WriteU8(c.A3 + 0x25, (byte)(c.V0));
            L23:
            c.V0 = 0x1A;
            mem.WriteU16(c.A3 + 0x1A, (ushort)(c.V0));
            c.V0 = 0x1F8;
            mem.WriteU16(c.A3 + 0x26, (ushort)(c.V0));
            c.V0 = 8;
            mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
            c.A3 = mem.ReadU32(c.A3);
            L24:
            if (c.A3 == 0) { break; }
            c.V0 = c.T2 & 0xFFFF; }
            c.V0 = c.T2 & 0xFFFF;
            L17:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x40;
            mem.WriteU16(c.S0 + 0x2E, 0);
            mem.WriteU16(c.S0 + 0x84, (ushort)(c.V1));
            c.V0 += 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            L14:
            c.V0 = mem.ReadU16(c.S0 + 0x2E);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            goto L13;
            L7:
            c.V1 = mem.ReadU16(c.S0 + 0x84);
            c.A0 = (uint)(c.V1 + c.V0);
            c.V0 = c.A0;
            mem.WriteU16(c.S0 + 0x84, (ushort)(c.V0));
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) { goto L9; }
            L8:
            c.A0 = c.S0;
            c.RA = 0x8019B720;
            DestroyEntity_rbo8(c, m);
            goto L13;
            L9:
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = c.A0 & 1;
            c.V1 = (ushort)(c.V1 >> 13);
            c.V1 = (ushort)(c.V1 & 6);
            c.V0 = (ushort)(c.V1 | c.V0);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.T0 = mem.ReadU16(c.At + 0x1BB8);
            // A selector of 0 (no flag) or 4 (0x8000 alone) uses the stretch loop at L10. A
            // selector of 2 or 6, meaning 0x4000 is set, uses the pulse loop.
            if (c.V1 == 0) { c.V0 = 4; goto L10; }
            c.V0 = 4;
            if (c.V1 == c.V0) { goto L10; }
            if (c.A3 == 0) { goto L26; }
            c.T1 = 0xFFFF;
            while (c.A3 != 0) { Interrupts.Poll(c, m);
            // While the countdown is 63–60, both half-sizes grow by 1 per frame. From 59 to 56
            // they shrink back by the same amount, and below 56 they stay fixed.
            c.V1 = mem.ReadU16(c.S0 + 0x84);
            c.V0 = c.V1 < 60 ? 1u : 0u;
            if (c.V0 != 0) { c.V0 = c.V1 < 56 ? 1u : 0u; goto L27; }
            c.V0 = c.V1 < 56 ? 1u : 0u;
            c.V0 = mem.ReadU16(c.A3 + 0x1C);
            c.V1 = mem.ReadU16(c.A3 + 0x1E);
            c.V0 += 1;
            c.V1 += 1;
            goto L28;
            L27:
            if (c.V0 != 0) { goto L29; }
            c.V0 = mem.ReadU16(c.A3 + 0x1C);
            c.V1 = mem.ReadU16(c.A3 + 0x1E);
            c.V0 += c.T1;
            c.V1 += c.T1;
            L28:
            mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 0x1E, (ushort)(c.V1));
            L29:
            c.V1 = mem.ReadU16(c.S0 + 0x2);
            c.A2 = mem.ReadU16(c.S0 + 0x6);
            c.V0 = mem.ReadU16(c.A3 + 0x10);
            c.A1 = mem.ReadU16(c.A3 + 0x1C);
            c.A0 = mem.ReadU16(c.A3 + 0x1C);
            c.V1 = c.V1 + c.V0;
            c.A1 = c.V1 - c.A1;
            c.A0 = c.A0 + c.V1;
            c.V0 = mem.ReadU16(c.A3 + 0x12);
            c.V1 = mem.ReadU16(c.A3 + 0x1E);
            mem.WriteU16(c.A3 + 0xE, (ushort)(c.T0));
            mem.WriteU16(c.A3 + 0x20, (ushort)(c.A1));
            mem.WriteU16(c.A3 + 0x8, (ushort)(c.A1));
            mem.WriteU16(c.A3 + 0x2C, (ushort)(c.A0));
            mem.WriteU16(c.A3 + 0x14, (ushort)(c.A0));
            c.A2 = c.A2 + c.V0;
            c.V0 = mem.ReadU16(c.A3 + 0x1E);
            c.V1 = c.V1 + c.A2;
            mem.WriteU16(c.A3 + 0x2E, (ushort)(c.V1));
            mem.WriteU16(c.A3 + 0x22, (ushort)(c.V1));
            c.V0 = c.A2 - c.V0;
            mem.WriteU16(c.A3 + 0x16, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 0xA, (ushort)(c.V0));
            // +0x32 becomes 0x13 once the countdown is below 6 and is 2 before that.
            c.V0 = mem.ReadU16(c.S0 + 0x84);
            c.V0 = c.V0 < 6 ? 1u : 0u;
            if (c.V0 != 0) { c.V0 = 0x13; goto L30; }
            c.V0 = 0x13;
            c.V0 = 0x2;
            L30:
            mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
            c.A3 = mem.ReadU32(c.A3);
            if (c.A3 != 0) { continue; }
            break; }
            L26:
            c.V0 = mem.ReadU16(c.S0 + 0x88);
            if (c.V0 != 0) { goto L13; }
            goto L12;
            L10:
            if (c.A3 == 0) { goto L12; }
            while (c.A3 != 0) { Interrupts.Poll(c, m);
            // The half-width shrinks to a floor of 3 and the height grows to a cap of 10. From the
            // 0x17 by 0 start, that takes 20 and 10 frames.
            c.V0 = mem.ReadU16(c.A3 + 0x1C);
            c.V0 = c.V0 < 4 ? 1u : 0u;
            if (c.V0 != 0) { goto L31; }
            c.V0 = mem.ReadU16(c.A3 + 0x1C);
            c.V0 -= 1;
            mem.WriteU16(c.A3 + 0x1C, (ushort)(c.V0));
            L31:
            c.V0 = mem.ReadU16(c.A3 + 0x1E);
            c.V0 = c.V0 < 10 ? 1u : 0u;
            if (c.V0 == 0) { goto L32; }
            c.V0 = mem.ReadU16(c.A3 + 0x1E);
            c.V0 += 1;
            mem.WriteU16(c.A3 + 0x1E, (ushort)(c.V0));
            L32:
            c.A1 = mem.ReadU16(c.S0 + 0x2);
            c.A0 = mem.ReadU16(c.S0 + 0x6);
            c.V1 = mem.ReadU16(c.A3 + 0x12);
            c.V0 = mem.ReadU16(c.A3 + 0x1E);
            c.A2 = mem.ReadU16(c.A3 + 0x1E);
            mem.WriteU16(c.A3 + 0xE, (ushort)(c.T0));
            c.A0 = c.A0 + c.V1;
            c.V0 -= 5;
            c.A0 = c.A0 - c.V0;
            c.A2 = c.A2 + c.A0;
            c.V0 = mem.ReadU16(c.A3 + 0x10);
            c.V1 = mem.ReadU16(c.A3 + 0x1C);
            mem.WriteU16(c.A3 + 0x16, (ushort)(c.A0));
            mem.WriteU16(c.A3 + 0xA, (ushort)(c.A0));
            mem.WriteU16(c.A3 + 0x2E, (ushort)(c.A2));
            mem.WriteU16(c.A3 + 0x22, (ushort)(c.A2));
            c.A1 = c.A1 + c.V0;
            c.V0 = mem.ReadU16(c.A3 + 0x1C);
            c.V1 = c.A1 + c.V1;
            mem.WriteU16(c.A3 + 0x14, (ushort)(c.V1));
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.A3 + 0x8, (ushort)(c.V0));
            c.V0 = c.A1 - 3;
            c.A1 = c.A1 + 3;
            mem.WriteU16(c.A3 + 0x20, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 0x2C, (ushort)(c.A1));
            c.V0 = mem.ReadU16(c.S0 + 0x84);
            c.V0 = c.V0 < 6 ? 1u : 0u;
            if (c.V0 != 0) { c.V0 = 0x13; goto L33; }
            c.V0 = 0x13;
            c.V0 = 0x2;
            L33:
            mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
            c.A3 = mem.ReadU32(c.A3);
            if (c.A3 != 0) { continue; }
            break; }
            L12:
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.V1 = 0xFFFF8000;
            c.V0 += c.V1;
            mem.WriteU32(c.S0 + 0x4, (uint)(c.V0));
            L13:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Clears the entity in A0 with DestroyEntity_rbo8 and then fills it from the layout entry
        /// in A1. The entry is kept in S1 so it survives the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntityFromLayout(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 0x8019B9A4;
            DestroyEntity_rbo8(c, m);
            // The low 10 bits of entry+4 are the id stored at +0x26. The id also indexes a word
            // table at 0x8018096C, and that word goes to +0x28.
            c.V0 = mem.ReadU16(c.S1 + 0x4);
            c.V0 = c.V0 & 0x3FF;
            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x26);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x96C);
            mem.WriteU32(c.S0 + 0x28, (uint)(c.V0));
            // The position is the entry's X and Y minus the halfwords at 0x8007308E and
            // 0x80073092.
            c.V0 = mem.ReadU16(c.S1 + 0x0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x308E);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3092);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
            // +0x30 comes from entry+8, +0x32 from the high byte of entry+6, and +0x68 from bits
            // 10–12 of entry+4.
            c.V0 = mem.ReadU16(c.S1 + 0x8);
            mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x6);
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            mem.WriteU16(c.S0 + 0x68, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Runs the widescreen pre-hook first. When PreHook.Run returns false, the _Impl body is
        /// skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            RBO8_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Creates the layout entry in A0 only if its signed Y at +2 lies between the halfword at
        /// 0x80073092 minus 0x40 and that halfword plus 0x120.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3092);
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            // If the lower bound is negative in 16 bits it is clamped to 0. For example, a
            // reference of 0x30 gives bounds 0 and 0x150.
            c.V0 = (uint)(c.V1 - 0x40);
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0) { goto L0; }
            c.A2 = c.V1 + 0x120;
            goto L1;
            L0:
            c.A2 = c.V1 + 0x120;
            c.A0 = 0;
            L1:
            c.V1 = (uint)((short)mem.ReadU16(c.A1 + 0x2));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0) { c.V0 = c.A2 << 16; goto L4; }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0) { goto L4; }
            // The top three bits of entry+4 choose the spawn rule. 0x8000, and every value other
            // than 0 and 0xA000, returns without creating.
            c.V0 = mem.ReadU16(c.A1 + 0x4);
            c.V1 = c.V0 & 0xE000;
            c.V0 = 0x8000;
            if (c.V1 == c.V0) { c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u; goto L4; }
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 == 0) { goto L5; }
            c.V0 = 0xA000;
            if (c.V1 != c.V0) { goto L4; }
            goto L6;
            L5:
            if (c.V1 != 0) { goto L4; }
            // Type 0 takes the slot index from the byte at entry+6 and addresses 0x800762D8 +
            // index*188, computed as ((3i*16) - i)*4. Creation is skipped if that slot's halfword
            // at +0x26 is nonzero.
            c.V1 = mem.ReadU8(c.A1 + 0x6);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000;
            c.V1 += 0x62D8;
            c.A0 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.A0 + 0x26);
            if (c.V0 != 0) { goto L4; }
            goto L3;
            L6:
            c.V0 = mem.ReadU8(c.A1 + 0x6);
            c.A0 = c.V0 << 1;
            c.A0 += c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = (uint)(c.A0 - c.V0);
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000;
            c.V0 += 0x62D8;
            c.A0 = c.A0 + c.V0;
            L3:
            c.RA = 0x8019BB54;
            RBO8_CreateEntityFromLayout(c, m);
            L4:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Runs the horizontal widescreen pre-hook first. When PreHook.Run returns false, the _Impl
        /// body is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            RBO8_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
