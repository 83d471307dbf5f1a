/*
 * Several entry points update one entity, addressed by c.S2 (or by c.A0 in the last method), by
 * reading and writing its fields at fixed byte offsets through PSMemory. func_801D13C4 runs the
 * animation, collision and movement helpers, then chooses a step using a countdown, dispatched
 * calls and the side-to-player test. func_801D14E8, func_801D17D0 and func_801D1804 each request
 * one fixed step. All of these finish in the same tail, which func_801D1BB0 and func_801D1BB4 also
 * run on their own: it writes bytes 70 and 71 and halfwords 16 and 18, then pops an 80-byte frame
 * that the caller must already have pushed. EntityCornerGuardAttack keeps its own 24-byte frame
 * and either hands the entity to a dispatched routine or copies placement data from fields before
 * it and from two byte tables.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static partial class SoTN_dai {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D13C4(CpuContext c, IMemory m) {
            // The cast requires the IMemory passed in to be a PSMemory; any other implementation
            // throws InvalidCastException here.
            PSMemory a = (PSMemory)(object)m;
            // Each helper takes a table address (base plus offset) in A0, and AnimateEntity_dai
            // also gets the entity in A1; RA is loaded before each call so the callee sees the
            // expected return address.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7164;
            c.A1 = c.S2;
            c.RA = 2149389268;
            AnimateEntity_dai(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7068;
            c.RA = 2149389284;
            UnkCollisionFunc2_dai(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7076;
            c.RA = 2149389300;
            CornerGuardCheckMovement(c, m);
            // A zero result from the movement check subtracts the word at +8 from the word at +0
            // and clears +8, e.g. 0x100000 - 0x8000 = 0xF8000.
            if (c.V0 == 0) {
                c.V0 = a.ReadU32(c.S2);
                c.V1 = a.ReadU32(c.S2 + 8);
                a.WriteU32(c.S2 + 8, 0);
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.S2, c.V0);
            }
            // Bytes 132 and 133 only differ until the else branch below copies 132 into 133, so
            // this block stops firing after one dispatched result of 97 or more.
            c.V1 = a.ReadU8(c.S2 + 132);
            c.V0 = a.ReadU8(c.S2 + 133);
            if (c.V1 != c.V0) {
                c.RA = 2149389356;
                Dispatcher.Call(c, m, 2149357216);
                // The comparison is signed, so a negative result also counts as below 97.
                c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 32768;
                }
                else {
                    c.V0 = 32768;
                    c.V1 = a.ReadU8(c.S2 + 132);
                    a.WriteU32(c.S2 + 8, c.V0);
                    a.WriteU8(c.S2 + 133, (byte)c.V1);
                }
            }
            // The halfword is read sign-extended, so any nonzero value, negatives included, is
            // decremented by one per call and the step logic is skipped.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 128);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = 7;
            }
            else {
                // With the countdown at zero, a dispatched result below 48 (signed) requests step
                // 6 first.
                c.V1 = c.V0;
                c.RA = 2149389404;
                Dispatcher.Call(c, m, 2149357216);
                c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 6;
                    c.RA = 2149389424;
                    SetStep_dai(c, m);
                }
                c.RA = 2149389432;
                // Only bit 0 of the side result is compared with byte 132; a mismatch requests
                // step 3 after any step 6 above, matching what func_801D17D0 does.
                GetSideToPlayer_dai(c, m);
                c.V1 = a.ReadU8(c.S2 + 132);
                c.A0 = c.V0 & 1;
                if (c.A0 == c.V1) {
                    c.V0 = 7;
                }
                else {
                    c.V0 = 7;
                    c.A0 = 3;
                    c.RA = 2149390296;
                    SetStep_dai(c, m);
                    c.V0 = 7;
                }
            }
            // Shared tail: the defaults are 7 and 22 in bytes 70/71, 0 in halfword 16 and 2 in
            // halfword 18.
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 22;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 86);
            c.V1 = 2;
            a.WriteU16(c.S2 + 16, (ushort)0);
            // The unsigned subtract-and-compare selects halfword 86 in 10..13 only: 12 gives 2 <
            // 4, while 9 wraps to 0xFFFFFFFF and fails.
            c.V0 = c.V0 - 10;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
                c.V0 = 17;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 9;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                // Truncated to ushort this stores 0xFFFA, which is -6 when read as a signed
                // halfword.
                c.V0 = 4294967290;
                a.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            // Restores RA and S0–S5 from offsets 72 down to 48 and releases 80 bytes; c.SP must
            // still point at that frame on entry.
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        }
        /// <summary>
        /// Requests step 4, then runs the shared tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D14E8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A0 = 4;
            c.RA = 2149389552;
            SetStep_dai(c, m);
            c.V0 = 7;
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 22;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 86);
            c.V1 = 2;
            a.WriteU16(c.S2 + 16, (ushort)0);
            c.V0 = c.V0 - 10;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
                c.V0 = 17;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 9;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 4294967290;
                a.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        }
        /// <summary>
        /// Requests step 3, then runs the shared tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D17D0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A0 = 3;
            c.RA = 2149390296;
            SetStep_dai(c, m);
            c.V0 = 7;
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 22;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 86);
            c.V1 = 2;
            a.WriteU16(c.S2 + 16, (ushort)0);
            c.V0 = c.V0 - 10;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
                c.V0 = 17;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 9;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 4294967290;
                a.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        }
        /// <summary>
        /// Requests step 5, then runs the shared tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1804(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A0 = 5;
            c.RA = 2149390348;
            SetStep_dai(c, m);
            c.V0 = 7;
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 22;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 86);
            c.V1 = 2;
            a.WriteU16(c.S2 + 16, (ushort)0);
            c.V0 = c.V0 - 10;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
                c.V0 = 17;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 9;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 4294967290;
                a.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        }
        /// <summary>
        /// Runs only the shared tail, with byte 70 defaulting to 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1BB0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = 7;
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 22;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 86);
            c.V1 = 2;
            a.WriteU16(c.S2 + 16, (ushort)0);
            c.V0 = c.V0 - 10;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
                c.V0 = 17;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 9;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 4294967290;
                a.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        }
        /// <summary>
        /// Runs the shared tail without setting V0 first, so byte 70 receives whatever c.V0 holds
        /// on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1BB4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            a.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 22;
            a.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 86);
            c.V1 = 2;
            a.WriteU16(c.S2 + 16, (ushort)0);
            c.V0 = c.V0 - 10;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S2 + 18, (ushort)c.V1);
                c.V0 = 17;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 9;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 4294967290;
                a.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S2 + 18, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 72);
            c.S5 = a.ReadU32(c.SP + 68);
            c.S4 = a.ReadU32(c.SP + 64);
            c.S3 = a.ReadU32(c.SP + 60);
            c.S2 = a.ReadU32(c.SP + 56);
            c.S1 = a.ReadU32(c.SP + 52);
            c.S0 = a.ReadU32(c.SP + 48);
            c.SP = c.SP + 80;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCornerGuardAttack(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            // Pushes a 24-byte frame holding S0 and RA; the entity arrives in A0 and stays in S0
            // across the calls.
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            // A zero halfword at +44 triggers InitializeEntity_dai with the table at base + 2540
            // before any other work.
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2540;
                c.RA = 2149391444;
                InitializeEntity_dai(c, m);
            }
            // Offsets below zero read fields that lie before this entity's address; unless the
            // halfword at -150 equals 39, the entity is passed to a dispatched routine instead.
            c.V1 = a.ReadU16(c.S0 - 150);
            c.V0 = 39;
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149391468;
                Dispatcher.Call(c, m, 2149356448);
            }
            else {
                // Copies the halfword at -168 to +20 and the two words at -188 and -184 to +0 and
                // +4.
                c.A0 = a.ReadU16(c.S0 - 168);
                c.A1 = (uint)(short)a.ReadU16(c.S0 - 102);
                c.V0 = a.ReadU32(c.S0 - 188);
                c.V1 = a.ReadU32(c.S0 - 184);
                a.WriteU16(c.S0 + 20, (ushort)c.A0);
                a.WriteU32(c.S0, c.V0);
                a.WriteU32(c.S0 + 4, c.V1);
                // The signed halfword at -102 indexes a byte table at base + 7224, and that byte
                // times 4 selects a 4-byte record at base + 7208; index byte 2 picks the record at
                // base + 7216.
                c.At = 2149056512;
                c.At = c.At + c.A1;
                c.V0 = a.ReadU8(c.At + 7224);
                c.V1 = 2149056512;
                c.V1 = c.V1 + 7208;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1;
                // Shifting left then arithmetic-right by 24 sign-extends the byte, so 0xFE is
                // stored as -2 in halfword 16 (and likewise for 18).
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16(c.S0 + 16, (ushort)c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16(c.S0 + 18, (ushort)c.V0);
                // The record's last two bytes go unchanged into bytes 70 and 71.
                c.V0 = a.ReadU8(c.V1);
                a.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = a.ReadU8(c.V1 + 1);
                a.WriteU8(c.S0 + 71, (byte)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
    }
}
