/*
 * Runs one frame of an entity's unarmed attack. It copies shared state into the entity and picks a
 * 12-byte entry from a table at 0x80184278. The attack continues only while the global byte at
 * 0x80070000+25476 is within seven steps of the entry's start byte, the word at 0x801D0000+19894
 * is nonzero, and BO4_UpdateUnarmedAnim returns a non-negative value. When any of these fails, the
 * routine at 0x801B9DD4 is called on the entity.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DopplegangerUnarmedAttack_bo4(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            bool animationRunning = false;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 25304);
            // This opens a 0x20-byte frame that saves S0, S1 and RA, which are restored in reverse
            // at the end.
            c.SP = c.SP - 0x20;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.S0 + 0, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 25308);
            ps.WriteU32(c.S0 + 4, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 48);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 25324);
            c.V0 = c.V0 & 0x7FFF;
            // Bits 8 to 14 of the halfword at entity+48 pick the table entry. A1 times 12 is its
            // byte offset: a value of 0x0203 gives A1 = 2 and offset 24. A1 is used again below to
            // choose between two setup pointers.
            c.A1 = c.V0 >> 8;
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 17016;
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU8(c.A0 + 25476);
            c.V1 = ps.ReadU8(c.S1 + 10);
            c.V0 = (c.A0 < c.V1) ? 1u : 0u;
            // When the global byte is below the entry's byte 10, control falls through to the
            // fallback call. The addition here has no effect on that path.
            if (c.V0 != 0) {
                c.V0 = c.V1 + 7;
            } else {
                c.V0 = c.V1 + 7;
                // This is a signed check for global < start + 7. With start 5, global values 5 to
                // 11 pass.
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x801D0000u;
                    c.V0 = ps.ReadU16(c.V0 + 19894);
                    if (c.V0 != 0) {
                        c.V0 = ps.ReadU16(c.S0 + 44);
                        // A zero at entity+44 means setup has not run yet. It sets that field to
                        // 1, so the block runs once.
                        if (c.V0 == 0) {
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 + 1088;
                            // Entries with A1 = 0 use the data at 0x80180440, and all others use
                            // 0x8018044C.
                            if (c.A1 != 0) {
                                c.A0 = 0x80180000u;
                                c.A0 = c.A0 + 1100;
                            }
                            c.RA = 0x801D16F8;
                            InitializeEntity_bo4(c, m);
                            c.V0 = 0x801D0000u;
                            c.V0 = ps.ReadU32(c.V0 + 19836);
                            c.V0 = c.V0 & 0x4000;
                            if (c.V0 != 0) {
                                c.V0 = ps.ReadU16(c.S0 + 64);
                                // This halves the signed halfword at entity+64, rounding toward
                                // zero. The sign bit is added before the arithmetic shift, so -5
                                // becomes -4 >> 1 = -2.
                                c.V0 = c.V0 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.V0 >> 31;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = (uint)((int)c.V1 >> 1);
                                ps.WriteU16(c.S0 + 64, (ushort)c.V1);
                            }
                            c.V1 = 0x80070000u;
                            c.V1 = ps.ReadU16(c.V1 + 25340);
                            c.V0 = 0x30;
                            ps.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 0x18000000u;
                            ps.WriteU32(c.S0 + 52, c.V0);
                            c.V0 = 1;
                            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.V1 = c.V1 - 2;
                            ps.WriteU16(c.S0 + 36, (ushort)c.V1);
                        }
                        c.V0 = 0x80070000u;
                        c.V0 = ps.ReadU8(c.V0 + 25476);
                        c.V1 = ps.ReadU8(c.S1 + 10);
                        c.V0 = c.V0 - c.V1;
                        // Stores the step inside the window, from 0 to 6.
                        ps.WriteU8(c.S0 + 172, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = (uint)(short)ps.ReadU16(c.V1 + 25386);
                        c.V0 = 1;
                        // The callback is reached only when the global at 25386 equals 1 and the
                        // global at 25384 matches the entry's byte 11. It receives the entry's
                        // halfword at offset 8.
                        if (c.V1 == c.V0) {
                            c.V1 = 0x80070000u;
                            c.V1 = ps.ReadU16(c.V1 + 25384);
                            c.V0 = ps.ReadU8(c.S1 + 11);
                            if (c.V1 == c.V0) {
                                c.A0 = ps.ReadU16(c.S1 + 8);
                                c.V0 = 0x80040000u;
                                c.V0 = ps.ReadU32(c.V0 - 14372);
                                // jalr $v0
                                c.RA = 0x801D17B4;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // The entry's words at offsets 4 and 0 are passed as arguments. A negative
                        // result ends the attack.
                        c.A0 = ps.ReadU32(c.S1 + 4);
                        c.A1 = ps.ReadU32(c.S1 + 0);
                        c.RA = 0x801D17C4;
                        BO4_UpdateUnarmedAnim(c, m);
                        if ((int)c.V0 >= 0) {
                            animationRunning = true;
                        }
                    }
                }
            }
            if (!animationRunning) {
                c.A0 = c.S0;
                // jal 0x801b9dd4
                c.RA = 0x801D17D4;
                Dispatcher.Call(c, m, 0x801B9DD4);
            }
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x20;
        }
    }
}
