/*
 * Per-call update for an entity that owns one 52-byte record in a shared array, chosen by the
 * index stored at entity offset 100. EntityExplosion3 takes the entity pointer in A0 and runs a
 * one-time setup when the u16 at +44 is zero. On every call it then advances an accumulated angle
 * at +126, writes four rotated corner points into the record, runs FallEntity_no3 and
 * MoveEntity_no3, and creates extra entities on alternate calls. After 32 calls it passes itself
 * with 2 to CreateEntityFromCurrentEntity_no3. func_801CE740 takes the same entity in A0 and walks
 * a linked chain of 52-byte records starting at that index, stepping each record through a phased
 * sequence driven by its counter at +31. Both methods find records with the same index*52
 * arithmetic and read the flag at entity +20, which mirrors the geometry horizontally.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_no3 {
        /// <summary>
        /// Expects the entity pointer in A0 and keeps it in S2 for the whole call. RA and S0..S7
        /// are spilled to a 56-byte stack frame and restored at L3, so every exit, including the
        /// destroy path, must reach L3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The frame is reserved before any spill; the slots at SP+16..SP+48 are only valid
            // after this subtraction, and the matching add at the end releases them.
            c.SP = c.SP - 56;
            mem.WriteU32(c.SP + 24, c.S2);

            // A0 is copied into S2 before A0 is reused for call arguments.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 48, c.RA);
            mem.WriteU32(c.SP + 44, c.S7);
            mem.WriteU32(c.SP + 40, c.S6);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);

            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            // Offset +44 selects the path: zero runs the setup below, nonzero goes straight to the
            // per-call geometry update. +48 supplies the table index kept in S3 for both paths.
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.S3 = mem.ReadU16(c.S2 + 48);

            if (c.V0 != 0) {

                c.V1 = c.S3 & 65535;
            } else {
                c.V1 = c.S3 & 65535;
                c.A0 = 4;
                // Calls through a function pointer read from a fixed memory slot, with A0=4 and
                // A1=1. Its result is sign-extended from 16 bits, so 0xFFFF compares equal to -1.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149376840u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // A result of -1 means no record index was obtained, so the entity is destroyed
                // and control jumps to the epilogue without touching any record.
                if (c.S1 != c.V0) {

                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2876;
                    c.RA = 2149376876u;
                    InitializeEntity_no3(c, m);
                    // The shift-add sequence computes S1*52 (2S1, 3S1, 12S1, 13S1, 52S1) and adds
                    // it to the record array at 2148007936+28652. For example, index 3 gives
                    // offset 156, so each record is 52 bytes.
                    c.V0 = c.S1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S1;
                    c.V0 = c.V0 << 2;
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 + 28652;
                    c.S0 = c.V0 + c.A0;
                    c.V1 = mem.ReadU32(c.S2 + 52);
                    c.A1 = mem.ReadU16(c.S2 + 90);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 12328;
                    // The record index is stored at +100 so later calls and func_801CE740 find the
                    // same record without repeating the allocation call.
                    mem.WriteU16(c.S2 + 60, 0);
                    mem.WriteU32(c.S2 + 100, c.S1);
                    // Flag bits 0x2000 and then 0x800000 are set in the u32 at +52 through two
                    // separate read-modify-writes.
                    c.V1 = c.V1 | 8192;
                    mem.WriteU32(c.S2 + 52, c.V1);
                    c.V1 = 8388608u;
                    c.V0 = mem.ReadU32(c.S2 + 52);
                    c.A1 = c.A1 + 3;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S2 + 52, c.V0);
                    // (A1<<16)>>18 treats A1 as a signed 16-bit value and divides it by 4 with an
                    // arithmetic shift. For example, 7 gives 1 and 0xFFFD (-3) gives -1.
                    c.V0 = c.A1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 18);
                    // V1 addresses a 4-byte entry at base+12328 (base 2149056512), indexed by
                    // S3*4. Its bytes are read in order and each is copied into a pair of record
                    // offsets.
                    c.V1 = c.S3 << 2;
                    c.V1 = c.V1 + c.A0;
                    // Bits 0 and 1 of the adjusted +90 value become 0 or 128. The bit-0 amount is
                    // added to entry bytes 0 and 1 (record +36/+12 and +48/+24); the bit-1 amount,
                    // shifted by 6, is added to bytes 2 and 3 (+25/+13 and +49/+37).
                    c.A0 = c.A1 & 1;
                    c.A0 = c.A0 << 7;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S2 + 22);
                    c.A1 = c.A1 & 2;
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    c.V0 = mem.ReadU8(c.V1);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.V1);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.V1);
                    c.A1 = c.A1 << 6;
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.V1 + 1);
                    // Writes 128 into the three-byte groups at +4, +16, +28 and +40, so every
                    // group starts with equal values.
                    c.V0 = 128;
                    mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                    c.V1 = c.V1 + c.A1;
                    mem.WriteU8(c.S0 + 49, (byte)(c.V1));
                    mem.WriteU8(c.S0 + 37, (byte)(c.V1));
                    mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S2 + 36);
                    c.V1 = 2;
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                } else {
                    c.A0 = c.S2;
                    c.RA = 2149377164u;
                    DestroyEntity_no3(c, m);
                    goto L3;
                }
                // Selects an 8-byte entry of two u32 values at base+12340 by S3*8; these become
                // the values at entity +8 and +12.
                c.V0 = c.S3 << 3;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 12340;
                c.A0 = mem.ReadU16(c.S2 + 20);
                c.V1 = c.V0 + c.V1;
                // When the flag at +20 is nonzero, the first value is negated before it is stored.
                // The counter at +124 is cleared on both branches, so the 32-call count starts at
                // zero.
                if (c.A0 == 0) {
                    mem.WriteU16(c.S2 + 124, 0);
                    goto L1955;
                } else {
                    mem.WriteU16(c.S2 + 124, 0);
                    c.V0 = mem.ReadU32(c.V1);
                    c.V1 = c.V1 + 4;
                    c.V0 = 0u - c.V0;
                    goto L1957;

                }
L1955:
                c.V0 = mem.ReadU32(c.V1);
                c.V1 = c.V1 + 4;
L1957:
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = mem.ReadU32(c.V1);
                mem.WriteU32(c.S2 + 12, c.V0);
                c.V1 = c.S3 & 65535;
            }
            // Start of the common path. A1 addresses a 4-byte entry at base+12372 holding S7, an
            // angle offset, and S6, the radius multiplied by rcos/rsin. The u16 at
            // base+12364+index*2 is the step added to the angle at +126 on every call.
            c.A0 = c.V1 << 2;
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 12372;
            c.A1 = c.A0 + c.V0;
            c.V1 = c.V1 << 1;
            c.A0 = mem.ReadU16(c.S2 + 126);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 12364);
            // S0 is recomputed from the stored index at +100 with the same *52 arithmetic, because
            // the non-setup path never set it in this call.
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.S1 = mem.ReadU16(c.S2 + 2);
            c.S5 = mem.ReadU16(c.S2 + 6);
            c.A0 = c.A0 + c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // The accumulated angle is written back as a u16, so it wraps modulo 65536.
            mem.WriteU16(c.S2 + 126, (ushort)(c.A0));
            c.S7 = mem.ReadU16(c.A1);
            c.S6 = mem.ReadU16(c.A1 + 2);
            c.S3 = c.S7 + c.A0;
            c.A0 = c.S3 & 65535;
            c.RA = 2149377352u;
            // rcos receives S7 plus the new angle. The corner pair +8/+10 and +44/+46 uses this
            // sum; the pair +20/+22 and +32/+34 later uses the angle minus S7.
            SoTN_main.rcos(c, m);
            {
                // Signed 64-bit product, of which only LO is used. Adding 4095 to negative values
                // makes the shift by 12 divide by 4096 rounding toward zero: -5000 becomes -905
                // and shifts to -1, not -2.
                long temp = (long)(int)(c.S6)*(long)(int)(c.V0);
                c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
            }
            c.V1 = c.LO;
            if (((int)c.V1 < 0)) {

                c.V1 = c.V1 + 4095;
            }
            c.V0 = mem.ReadU16(c.S2 + 20);
            // The +20 flag swaps which opposite corner receives x minus and x plus the offset,
            // mirroring the shape around the entity x at +2.
            if (c.V0 == 0) {
                c.V1 = (uint)((int)c.V1 >> 12);

                goto L1961;
            } else {
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.S1 - c.V1;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                c.V0 = c.S1 + c.V1;
                mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                goto L1963;
            }
L1961:
            c.V0 = c.S1 - c.V1;
            mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
            c.V0 = c.S1 + c.V1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
L1963:
            c.A0 = c.S3 & 65535;
            c.RA = 2149377432u;
            // The y offsets written to +10 and +46 around the entity y at +6 are not swapped by
            // the flag; only x is mirrored.
            SoTN_main.rsin(c, m);
            c.S4 = c.S6 & 65535;
            {
                long temp = (long)(int)(c.V0)*(long)(int)(c.S4);
                c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
            }
            c.V0 = c.LO;
            if (((int)c.V0 < 0)) {

                c.V0 = c.V0 + 4095;
            }
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.S5 - c.V0;
            c.V0 = c.S5 + c.V0;
            mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
            // The stored angle is re-read rather than reusing S3, then S7 is subtracted to get the
            // second pair's angle.
            c.V0 = mem.ReadU16(c.S2 + 126);
            c.V0 = c.V0 - c.S7;
            c.S3 = c.V0;
            c.A0 = c.S3 & 65535;
            c.RA = 2149377500u;
            SoTN_main.rcos(c, m);
            {
                long temp = (long)(int)(c.V0)*(long)(int)(c.S4);
                c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
            }
            c.V1 = c.LO;
            if (((int)c.V1 < 0)) {

                c.V1 = c.V1 + 4095;
            }
            c.V0 = mem.ReadU16(c.S2 + 20);
            // Same flag-driven swap as the first pair, but with the signs in the opposite order
            // for +20 and +32.
            if (c.V0 == 0) {
                c.V1 = (uint)((int)c.V1 >> 12);

                goto L1967;
            } else {
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.S1 - c.V1;
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.V0 = c.S1 + c.V1;
                goto L1969;
            }
L1967:
            c.V0 = c.S1 + c.V1;
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.V0 = c.S1 - c.V1;
L1969:
            mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
            c.A0 = c.S3 & 65535;
            c.RA = 2149377576u;
            SoTN_main.rsin(c, m);
            {
                long temp = (long)(int)(c.S6)*(long)(int)(c.V0);
                c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
            }
            c.V0 = c.LO;
            if (((int)c.V0 < 0)) {

                c.V0 = c.V0 + 4095;
            }
            c.V0 = (uint)((int)c.V0 >> 12);
            // For the second pair, +22 gets y plus the offset and +34 gets y minus the offset,
            // regardless of the flag.
            c.V1 = c.S5 + c.V0;
            c.V0 = c.S5 - c.V0;
            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
            c.RA = 2149377620u;
            // Fall and move run after the corners are written, so the points use the position from
            // before this call's movement.
            FallEntity_no3(c, m);
            c.RA = 2149377628u;
            MoveEntity_no3(c, m);
            // Bit 0 of +124 is tested before the increment. Spawning therefore happens when the
            // counter is 1, 3, 5 and so on, and never on the setup call, where it is 0.
            c.V0 = mem.ReadU16(c.S2 + 124);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149377664u;
                // Calls a fixed address with A0 and A1 set to two addresses 6016 bytes apart. A
                // zero return skips the spawn.
                Dispatcher.Call(c, m, 2149340372u);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.RA = 2149377684u;
                    // The returned entity S0 is initialised with 2. Its x at +2 and y at +6 are
                    // then offset by a random pair from base+12384, and its +48 is set to 1.
                    CreateEntityFromCurrentEntity_no3(c, m);
                    c.RA = 2149377692u;
                    Random_no3(c, m);
                    // The random value is masked to 0..7 and multiplied by 4 to pick one of eight
                    // 4-byte entries.
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 12384;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = mem.ReadU16(c.A1);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.A0 = mem.ReadU16(c.A1 + 2);
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
                }
            }
            // The counter is incremented and sign-extended. On the call that takes it from 31 to
            // 32, CreateEntityFromCurrentEntity_no3 is called with 2 and this entity, and +48
            // becomes 1.
            c.V0 = mem.ReadU16(c.S2 + 124);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 124, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)(c.V0) < ((int)32)) ? 1u : 0u;
            if (c.V0 != 0) {

                // A0 is loaded with 2 on both branches, but only the call in the other branch uses
                // it.
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S2;
                c.RA = 2149377800u;
                CreateEntityFromCurrentEntity_no3(c, m);
                c.V0 = 1;
                mem.WriteU16(c.S2 + 48, (ushort)(c.V0));
            }
L3:
            c.RA = mem.ReadU32(c.SP + 48);
            c.S7 = mem.ReadU32(c.SP + 44);
            c.S6 = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Expects the entity in A0 and keeps it in A3 so its +20 flag is available for every
        /// record. A2 starts at the record chosen by the index at +100 and follows the u32 link at
        /// offset 0 of each record until the link is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE740(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A3 = c.A0;
            c.V0 = mem.ReadU32(c.A3 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.A2 = c.V1 + c.V0;
            if (c.A2 != 0) {
L1995:

                Interrupts.Poll(c, m);
                // A nonzero byte at +19 acts as a delay: it is decremented and the rest of the
                // record, including the counter at +31, is left untouched.
                c.V0 = mem.ReadU8(c.A2 + 19);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.A2 + 19);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.A2 + 19, (byte)(c.V0));
                } else {
                    // The counter at +31 selects a phase: below 8, 8 to 23, 24 to 31, or 32 and
                    // above. Every phase ends at L1997, which increments the counter.
                    c.V1 = mem.ReadU8(c.A2 + 31);
                    c.V0 = (c.V1 < 8) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = (c.V1 < 24) ? 1u : 0u;
                    } else {
                        c.V0 = (c.V1 < 24) ? 1u : 0u;
                        // In phase one, the u16 at +22 drops by 12 and is mirrored to +10.
                        c.V0 = mem.ReadU16(c.A2 + 22);
                        c.V0 = c.V0 - 12;
                        mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.A3 + 20);
                        // With the flag set, +44 rises by 8 (mirrored to +20) and the bytes at
                        // +28..+30 fall by 8 (mirrored to +4..+6). Otherwise +32 and the bytes at
                        // +40..+42 fall by 8, mirrored to +8 and +16..+18. Byte subtraction wraps,
                        // so 4-8 stores 252.
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.A2 + 44);
                            c.A0 = mem.ReadU8(c.A2 + 28);
                            c.V1 = mem.ReadU8(c.A2 + 29);
                            c.A1 = mem.ReadU8(c.A2 + 30);
                            c.V0 = c.V0 + 8;
                            c.A0 = c.A0 - 8;
                            c.V1 = c.V1 - 8;
                            c.A1 = c.A1 - 8;
                            mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            mem.WriteU8(c.A2 + 28, (byte)(c.A0));
                            mem.WriteU8(c.A2 + 4, (byte)(c.A0));
                            mem.WriteU8(c.A2 + 29, (byte)(c.V1));
                            mem.WriteU8(c.A2 + 5, (byte)(c.V1));
                            mem.WriteU8(c.A2 + 30, (byte)(c.A1));
                            mem.WriteU8(c.A2 + 6, (byte)(c.A1));
                            goto L1997;
                        }
                        c.V0 = mem.ReadU16(c.A2 + 32);
                        c.A0 = mem.ReadU8(c.A2 + 40);
                        c.V1 = mem.ReadU8(c.A2 + 41);
                        c.A1 = mem.ReadU8(c.A2 + 42);
                        c.V0 = c.V0 - 8;
                        c.A0 = c.A0 - 8;
                        c.V1 = c.V1 - 8;
                        c.A1 = c.A1 - 8;
                        mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                        mem.WriteU8(c.A2 + 40, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 16, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 41, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 17, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 42, (byte)(c.A1));
                        mem.WriteU8(c.A2 + 18, (byte)(c.A1));
                        goto L1997;
                    }
                    if (c.V0 == 0) {
                        c.V0 = (c.V1 < 32) ? 1u : 0u;
                    } else {
                        c.V0 = (c.V1 < 32) ? 1u : 0u;
                        // In phase two, counter 8 to 23, +22 keeps dropping by 12. The flag
                        // chooses between +32 growing by 4 and +44 by 1, or +44 shrinking by 4 and
                        // +32 by 1.
                        c.V0 = mem.ReadU16(c.A2 + 22);
                        c.V0 = c.V0 - 12;
                        mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.A3 + 20);
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.A2 + 32);
                            c.V1 = mem.ReadU16(c.A2 + 44);
                            c.V0 = c.V0 + 4;
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 44, (ushort)(c.V1));
                            mem.WriteU16(c.A2 + 20, (ushort)(c.V1));
                            goto L1997;
                        }
                        c.V0 = mem.ReadU16(c.A2 + 44);
                        c.V1 = mem.ReadU16(c.A2 + 32);
                        c.V0 = c.V0 - 4;
                        c.V1 = c.V1 - 1;
                        mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 32, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
                        goto L1997;
                    }
                    if (c.V0 == 0) {
                        // V0 is 8 on both branches; only the last phase stores it, as a u16 at
                        // +50.
                        c.V0 = 8;
                    } else {
                        c.V0 = 8;
                        // In phase three, counter 24 to 31, +22 rises by 36 per step. One field
                        // moves by 2 per step, and its partner moves by 1 only when the counter,
                        // tested before increment, is odd.
                        c.V0 = mem.ReadU16(c.A2 + 22);
                        c.V0 = c.V0 + 36;
                        mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.A3 + 20);
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.A2 + 32);
                            c.V1 = mem.ReadU8(c.A2 + 31);
                            c.V0 = c.V0 + 2;
                            c.V1 = c.V1 & 1;
                            mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            if (c.V1 == 0) {
                                mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                                goto L1997;
                            }
                            mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.A2 + 44);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            goto L1997;
                        }
                        c.V0 = mem.ReadU16(c.A2 + 44);
                        c.V1 = mem.ReadU8(c.A2 + 31);
                        c.V0 = c.V0 - 2;
                        c.V1 = c.V1 & 1;
                        mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                        if (c.V1 == 0) {
                            mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            goto L1997;
                        }
                        mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.A2 + 32);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                        mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                        goto L1997;
                    }
                    // When the counter is 32 or more, only +50 is written, and the counter still
                    // increments.
                    mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
L1997:
                    c.V0 = mem.ReadU8(c.A2 + 31);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.A2 + 31, (byte)(c.V0));
                }
                // Advances to the next record through the link at offset 0; a zero link ends the
                // walk.
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 != 0) {
                    goto L1995;
                }
            }
        }
    }
}
