/*
 * Walks a fixed table of 0xbc-byte entity slots in order and, for each slot whose update routine
 * pointer is set, calls that routine through the dispatcher unless a flag holds it back. Before
 * some updates, a countdown in the slot's flags selects a halfword from a lookup table. Hit
 * detection runs only when a widescreen pre-hook lets it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Memory.PSMemory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_chi {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_chi(CpuContext c, IMemory m) {
        PSMemory I = (PSMemory)m;
        // Prologue saves S0–S2 and RA in a 0x20-byte frame, and the matching reads at the end
        // restore them.
        c.SP -= 0x20u;
        I.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = 0x80070000u;
        c.S1 += 0x62d8u;
        // The end bound is 0x8007efd8, and S1 holds the current slot base.
        c.V0 = 0x80080000u;
        c.V0 -= 0x1028u;
        c.V0 = c.S1 < c.V0 ? 1u : 0u;
        I.WriteU32(c.SP + 0x1cu, c.RA);
        I.WriteU32(c.SP + 0x18u, c.S2);
        I.WriteU32(c.SP + 0x10u, c.S0);
        if (c.V0 != 0) {
            c.S2 = 0x80180000u;
            c.S2 += 0xa20u;
            // S0 is slot+0x48, so negative offsets reach earlier fields of the same slot, such as
            // the routine pointer at slot+0x28.
            c.S0 = c.S1 + 0x48u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = I.ReadU32(c.S0 - 0x20u);
                if (c.V0 != 0) {
                    bool callUpdate = true;
                    c.V0 = I.ReadU16(c.S0 - 0x1cu);
                    // A zero halfword at slot+0x2c means update with no flag checks.
                    if (c.V0 == 0) {
                        c.V0 = 0x10000u;
                    } else {
                        c.V0 = 0x10000u;
                        c.V1 = I.ReadU32(c.S0 - 0x14u);
                        c.V0 = c.V1 & c.V0;
                        // With flag bit 16 clear, the slot is skipped for this pass.
                        if (c.V0 == 0) {
                            c.V0 = c.V1 & 0x0fu;
                            callUpdate = false;
                        } else {
                            c.V0 = c.V1 & 0x0fu;
                            if (c.V0 != 0) {
                                // Index is ((byte at slot+0x49) << 1 | bit 0 of flags) << 1; for
                                // byte 3 and bit 1 that gives 14, the halfword at 0x80180a2e.
                                c.V0 = I.ReadU8(c.S0 + 0x01u);
                                c.V1 = I.ReadU16(c.S0 - 0x14u);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 += c.S2;
                                c.V1 = I.ReadU32(c.S0 - 0x14u);
                                c.V0 = I.ReadU16(c.V0 + 0x0u);
                                c.V1 -= 1;
                                I.WriteU32(c.S0 - 0x14u, c.V1);
                                c.V1 &= 0x0fu;
                                // Once the decremented low nibble reaches zero, slot+0x6a's
                                // halfword overrides the table value and is cleared.
                                if (c.V1 != 0) {
                                    I.WriteU16(c.S0 - 0x32u, (ushort)(c.V0 >> 0));
                                } else {
                                    I.WriteU16(c.S0 - 0x32u, (ushort)(c.V0 >> 0));
                                    c.V0 = I.ReadU16(c.S0 + 0x22u);
                                    I.WriteU16(c.S0 + 0x22u, 0);
                                    I.WriteU16(c.S0 - 0x32u, (ushort)(c.V0 >> 0));
                                }
                            }
                        }
                    }
                    if (callUpdate) {
                        c.V0 = I.ReadU32(c.S0 - 0x20u);
                        c.At = 0x80070000u;
                        // The slot pointer is saved at 0x8006c3b8 and passed in A0 for the called
                        // routine.
                        I.WriteU32(c.At - 0x3c48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x8019e26cu;
                        Dispatcher.Call(c, m, c.V0);
                        // After the update, slot+0x44 and the byte at slot+0x48 are cleared.
                        I.WriteU16(c.S0 - 0x4u, 0);
                        I.WriteU8(c.S0 + 0x0u, 0);
                    }
                }
                c.S1 += 0xbc;
                c.V0 = 0x80080000u;
                c.V0 -= 0x1028u;
                c.V0 = c.S1 < c.V0 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 0xbc;
            }
            c.S0 = c.S0 + 0xbc;
        }
        c.RA = I.ReadU32(c.SP + 0x1cu);
        c.S2 = I.ReadU32(c.SP + 0x18u);
        c.S1 = I.ReadU32(c.SP + 0x14u);
        c.S0 = I.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_chi(CpuContext c, IMemory m) {
        // A false result from the pre-hook skips the implementation.
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_chi_Impl(c, m);
    }
}
