/*
 * Runs one per-frame pass over emulated memory through a CpuContext register file and a PSMemory
 * view. Update_mad_Impl counts down 32 halfword timers and a word timer that fires a stored
 * callback. It then walks a table of 188-byte records, destroying or skipping each one by flag
 * bits and coordinate bounds before it dispatches the record's stored update address.
 * UpdateStageEntities_mad walks the same record range with a shorter filter and no destroy step.
 * Both pass the record in A0, store it in a global word before the dispatch and use one shared
 * halfword table; HitDetection_mad gates HitDetection_mad_Impl behind a pre-hook.
 */
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_mad
{
// Function: Update_mad
[MethodImpl(MethodImplOptions.NoInlining)]
public static void Update_mad_Impl(CpuContext c, IMemory m)
{
PSMemory MEM = (PSMemory)m;
// Reserves a 40-byte frame and saves RA, S1 and S0 in it, because the record loop keeps its cursor
// in S1/S0 and calls out. All three are restored from the same offsets before returning.
c.SP = c.SP - 40;
c.A0 = 0;
c.A2 = 2149187584;
// A2 is the base of 32 halfword timers, 2149187584 minus 25004.
c.A2 = c.A2 - 25004;
c.A1 = 65535;
MEM.WriteU32(c.SP + 32, c.RA);
MEM.WriteU32(c.SP + 28, c.S1);
MEM.WriteU32(c.SP + 24, c.S0);
c.V0 = c.A0 << 16;
while (true)
{
    Interrupts.Poll(c, m);
    // Shifting left 16 and then arithmetically right 15 gives the sign-extended 16-bit index times
    // two, which is the byte offset of halfword A0; for example A0=5 gives 10.
    c.V0 = (uint)((int)c.V0 >> 15);
    c.V1 = c.V0 + c.A2;
    c.V0 = MEM.ReadU16(c.V1);
    // Timers that are already zero stay at zero, and only nonzero timers are decremented.
    if (c.V0 == 0) {
        c.V0 = c.A0 + 1;
    } else {
        c.V0 = c.A0 + 1;
        c.V0 = MEM.ReadU16(c.V1);
        // Adding 65535 and keeping the low 16 bits subtracts one; for example 7 becomes 65542,
        // which is stored as 6.
        c.V0 = c.V0 + c.A1;
        MEM.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.A0 + 1;
    }
    c.A0 = c.V0;
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // The index is compared as a signed 16-bit value, so the loop covers indices 0 through 31 once
    // each.
    c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
    if (c.V0 == 0) break;
    c.V0 = c.A0 << 16;
}
    c.V0 = c.A0 << 16;
    c.V1 = 2148073472;
    c.V1 = c.V1 + 28352;
    c.V0 = MEM.ReadU32(c.V1);
    // A zero word timer at 2148073472+28352 is left unchanged, because the decrement on this path
    // is never stored.
    if (c.V0 == 0) {
        c.V0 = c.V0 - 1;
    } else {
        c.V0 = c.V0 - 1;
        // Only the step from 1 to 0 fires the callback. A0 gets the word stored just after the
        // timer, and the target is the function address read from 2147745792-14672.
        if (c.V0 != 0) {
            MEM.WriteU32(c.V1, c.V0);
        } else {
            MEM.WriteU32(c.V1, c.V0);
            c.A0 = 2148073472;
            c.A0 = MEM.ReadU32(c.A0 + 28356);
            c.V0 = 2147745792;
            c.V0 = MEM.ReadU32(c.V0 - 14672);
            // RA is set before each Dispatcher.Call so that the callee returns into the expected
            // address.
            c.RA = 2149116472;
            Dispatcher.Call(c, m, c.V0);
        }
    }
    // Records start at 2147942400+23944 and advance 188 bytes while S1 stays below
    // 2148007936-5496. The test runs before the first record too, so an empty range skips the
    // loop. S0 tracks S1+72, which puts the update address at S0-32 (S1+40) and the flag word at
    // S0-20 (S1+52).
    c.S1 = 2147942400;
    c.S1 = c.S1 + 23944;
    c.V0 = 2148007936;
    c.V0 = c.V0 - 5496;
    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
    if (c.V0 == 0) {
        c.S0 = c.S1 + 72;
    } else {
        c.S0 = c.S1 + 72;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = MEM.ReadU32(c.S0 - 32);
            // Records with a zero update address are skipped entirely.
            if (c.V0 != 0)
            {
                bool runUpdate = true;
                c.V0 = MEM.ReadU16(c.S0 - 28);
                // When the halfword at S1+44 is zero, no filter applies and the record is always
                // updated.
                if (c.V0 != 0)
                {
                    bool destroy = false;
                    c.A1 = MEM.ReadU32(c.S0 - 20);
                    // Bounds culling applies only when flag bit 31 is set, and bit 30 selects the
                    // narrow window.
                    if ((int)c.A1 >= 0) {
                        c.V0 = 33554432;
                    } else {
                        c.V0 = 33554432;
                        c.V0 = 1073741824;
                        c.V0 = c.A1 & c.V0;
                        c.A0 = MEM.ReadU16(c.S0 - 70);
                        c.V1 = MEM.ReadU16(c.S0 - 66);
                        if (c.V0 != 0) {
                            // Adding the margin and masking to 16 bits turns each signed-halfword
                            // range check into one unsigned compare. With bit 30 set, S1+2 must
                            // lie in -64..320 and S1+6 in -64..288. For example -64 (0xFFC0) maps
                            // to 0 and passes, while 321 maps to 385 and the record is destroyed.
                            c.V0 = c.A0 + 64;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)((int)c.V0 < (int)385 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.V1 + 64;
                                destroy = true;
                            } else {
                                c.V0 = c.V1 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)((int)c.V0 < (int)353 ? 1 : 0);
                                destroy = c.V0 == 0;
                                c.V0 = 33554432;
                            }
                        } else {
                            c.V0 = c.A0 + 64;
                            // Without bit 30 the window widens to -128..384 for S1+2 and -128..352
                            // for S1+6.
                            c.V0 = c.A0 + 128;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)((int)c.V0 < (int)513 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.V1 + 128;
                                destroy = true;
                            } else {
                                c.V0 = c.V1 + 128;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)((int)c.V0 < (int)481 ? 1 : 0);
                                destroy = c.V0 == 0;
                                c.V0 = 33554432;
                            }
                        }
                    }
                    if (!destroy) {
                        // On every non-destroy path V0 holds bit 25 here. When that bit is set,
                        // the halfword at S1+6 plus the global halfword at 2147942400+11074, taken
                        // as signed 16 bits, is compared with the halfword at 2147942400+11096
                        // times 256 plus 128. For example a stored 2 gives a limit of 640, and any
                        // larger sum destroys the record.
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = c.A1 & 15;
                        } else {
                            c.V0 = c.A1 & 15;
                            c.V0 = MEM.ReadU16(c.S0 - 66);
                            c.A0 = 2147942400;
                            c.A0 = MEM.ReadU16(c.A0 + 11074);
                            c.V1 = 2147942400;
                            c.V1 = MEM.ReadU16(c.V1 + 11096);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            destroy = c.V1 != 0;
                            c.V0 = c.A1 & 15;
                        }
                    }
                    if (destroy) {
                        // DestroyEntity_mad receives the record base in A0, and the update call is
                        // skipped for this frame.
                        c.A0 = c.S1;
                        c.RA = 2149116728;
                        DestroyEntity_mad(c, m);
                        runUpdate = false;
                    } else {
                        // The low four flag bits act as a countdown. While they are nonzero, each
                        // frame writes a halfword from the table at 2149056512+1716 into S1+22.
                        if (c.V0 == 0) {
                            c.V1 = c.A1 & 1;
                        } else {
                            c.V1 = c.A1 & 1;
                            c.V0 = MEM.ReadU8(c.S0 + 1);
                            // The table byte offset is ((byte at S1+73) << 1 | flag bit 0) << 1;
                            // for example byte 3 with bit 0 set gives (6|1)<<1 = 14.
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = MEM.ReadU32(c.S0 - 20);
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.V0 = MEM.ReadU16(c.At + 1716);
                            // Decrementing the whole flag word lowers only the low nibble, because
                            // that nibble is nonzero here and no borrow reaches the higher bits.
                            c.V1 = c.V1 - 1;
                            MEM.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15;
                            if (c.V1 != 0) {
                                MEM.WriteU16(c.S0 - 50, (ushort)(c.V0 & 0xFFFF));
                            } else {
                                // When the countdown reaches zero, the halfword saved at S1+106
                                // replaces the table value in S1+22, and S1+106 is cleared.
                                MEM.WriteU16(c.S0 - 50, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = MEM.ReadU16(c.S0 + 34);
                                MEM.WriteU16(c.S0 + 34, (ushort)0);
                                MEM.WriteU16(c.S0 - 50, (ushort)(c.V0 & 0xFFFF));
                            }
                        }
                        // With bit 29 set and bit 28 clear, a record outside the narrow window is
                        // only skipped for this frame, not destroyed.
                        c.V0 = 536870912;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = 268435456;
                        } else {
                            c.V0 = 268435456;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = MEM.ReadU16(c.S0 - 70);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)((int)c.V0 < (int)385 ? 1 : 0);
                                if (c.V0 == 0) {
                                    runUpdate = false;
                                } else {
                                    c.V0 = MEM.ReadU16(c.S0 - 66);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)((int)c.V0 < (int)353 ? 1 : 0);
                                    runUpdate = c.V0 != 0;
                                }
                            }
                        }
                        if (runUpdate) {
                            // The halfword at S1+88 is read as signed. While it is nonzero it
                            // drops by one each frame, and the record updates only if flag bit 20
                            // is set.
                            c.V0 = (uint)(short)(MEM.ReadU16(c.S0 + 16) & 0xFFFF);
                            if (c.V0 == 0) {
                                c.V1 = c.V0;
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1;
                                MEM.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = 1048576;
                                c.V0 = c.A1 & c.V0;
                                runUpdate = c.V0 != 0;
                            }
                        }
                        if (runUpdate) {
                            // When the global word at 2148073472+28332 is nonzero, records with
                            // flag bit 8 or bit 13 (mask 8448) update. Otherwise bit 9 is
                            // required, and then the update runs only if the low two bits of the
                            // word at 2147745792-14464 are zero.
                            c.V0 = 2148073472;
                            c.V0 = MEM.ReadU32(c.V0 + 28332);
                            if (c.V0 == 0) {
                                c.V0 = c.A1 & 8448;
                            } else {
                                c.V0 = c.A1 & 8448;
                                if (c.V0 != 0) {
                                    c.V0 = c.A1 & 512;
                                } else {
                                    c.V0 = c.A1 & 512;
                                    if (c.V0 == 0) {
                                        runUpdate = false;
                                    } else {
                                        c.V0 = 2147745792;
                                        c.V0 = MEM.ReadU32(c.V0 - 14464);
                                        c.V0 = c.V0 & 3;
                                        runUpdate = c.V0 == 0;
                                    }
                                }
                            }
                        }
                    }
                }
                if (runUpdate)
                {
                    // The update address is reread from the record, and the record base is stored
                    // at 2147942400-15764 and passed in A0. After the call, the halfword at S1+68
                    // and the byte at S1+72 are cleared.
                    c.V0 = MEM.ReadU32(c.S0 - 32);
                    c.At = 2147942400;
                    MEM.WriteU32(c.At - 15764, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149117016;
                    Dispatcher.Call(c, m, c.V0);
                    MEM.WriteU16(c.S0 - 4, (ushort)0);
                    MEM.WriteU8(c.S0, (byte)0);
                }
            }
            c.S1 = c.S1 + 188;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 5496;
            c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
    }
    // Restores the registers saved at entry and releases the 40-byte frame.
    c.RA = MEM.ReadU32(c.SP + 32);
    c.S1 = MEM.ReadU32(c.SP + 28);
    c.S0 = MEM.ReadU32(c.SP + 24);
    c.SP = c.SP + 40;
return;
}
// Function: UpdateStageEntities_mad
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UpdateStageEntities_mad(CpuContext c, IMemory m)
{
PSMemory MEM = (PSMemory)m;
// Uses a 32-byte frame that saves S0-S2 and RA. S2 holds the same halfword table base that
// Update_mad_Impl uses.
c.SP = c.SP - 32;
MEM.WriteU32(c.SP + 20, c.S1);
c.S1 = 2147942400;
c.S1 = c.S1 + 23944;
c.V0 = 2148007936;
c.V0 = c.V0 - 5496;
c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
MEM.WriteU32(c.SP + 28, c.RA);
MEM.WriteU32(c.SP + 24, c.S2);
if (c.V0 == 0) {
    MEM.WriteU32(c.SP + 16, c.S0);
} else {
    MEM.WriteU32(c.SP + 16, c.S0);
    c.S2 = 2149056512;
    c.S2 = c.S2 + 1716;
    c.S0 = c.S1 + 72;
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = MEM.ReadU32(c.S0 - 32);
        if (c.V0 != 0)
        {
            bool runUpdate = true;
            c.V0 = MEM.ReadU16(c.S0 - 28);
            if (c.V0 != 0)
            {
                // With the halfword at S1+44 nonzero and the global word at 2148073472+28368
                // nonzero, only records with flag bit 16 set are updated. No bounds, destroy or
                // timer tests apply in this loop.
                c.V0 = 2148073472;
                c.V0 = MEM.ReadU32(c.V0 + 28368);
                if (c.V0 == 0) {
                    c.V1 = 65536;
                } else {
                    c.V1 = 65536;
                    c.V0 = MEM.ReadU32(c.S0 - 20);
                    c.V0 = c.V0 & c.V1;
                    runUpdate = c.V0 != 0;
                }
                if (runUpdate) {
                    c.V0 = MEM.ReadU32(c.S0 - 20);
                    c.V0 = c.V0 & 15;
                    if (c.V0 != 0) {
                        c.V0 = MEM.ReadU8(c.S0 + 1);
                        // Bit 0 comes from the halfword read at S1+52, while the offset math and
                        // nibble countdown match Update_mad_Impl.
                        c.V1 = MEM.ReadU16(c.S0 - 20);
                        c.V0 = c.V0 << 1;
                        c.V1 = c.V1 & 1;
                        c.V0 = c.V0 | c.V1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S2;
                        c.V1 = MEM.ReadU32(c.S0 - 20);
                        c.V0 = MEM.ReadU16(c.V0);
                        c.V1 = c.V1 - 1;
                        MEM.WriteU32(c.S0 - 20, c.V1);
                        c.V1 = c.V1 & 15;
                        if (c.V1 != 0) {
                            MEM.WriteU16(c.S0 - 50, (ushort)(c.V0 & 0xFFFF));
                        } else {
                            MEM.WriteU16(c.S0 - 50, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = MEM.ReadU16(c.S0 + 34);
                            MEM.WriteU16(c.S0 + 34, (ushort)0);
                            MEM.WriteU16(c.S0 - 50, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                }
            }
            if (runUpdate)
            {
                // Dispatches in the same way as Update_mad_Impl: the record base goes into the
                // global word and A0, and the halfword at S1+68 and the byte at S1+72 are cleared
                // afterwards.
                c.V0 = MEM.ReadU32(c.S0 - 32);
                c.At = 2147942400;
                MEM.WriteU32(c.At - 15764, c.S1);
                c.A0 = c.S1;
                c.RA = 2149117308;
                Dispatcher.Call(c, m, c.V0);
                MEM.WriteU16(c.S0 - 4, (ushort)0);
                MEM.WriteU8(c.S0, (byte)0);
            }
        }
        c.S1 = c.S1 + 188;
        c.V0 = 2148007936;
        c.V0 = c.V0 - 5496;
        c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) break;
        c.S0 = c.S0 + 188;
    }
    c.S0 = c.S0 + 188;
}
c.RA = MEM.ReadU32(c.SP + 28);
c.S2 = MEM.ReadU32(c.SP + 24);
c.S1 = MEM.ReadU32(c.SP + 20);
c.S0 = MEM.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
return;
}

// Function: HitDetection_mad
[MethodImpl(MethodImplOptions.NoInlining)]
public static void HitDetection_mad(CpuContext c, IMemory m)
{
    // HitDetection_mad_Impl runs only when PreHook.Run returns true for
    // WidescreenPatch.HitDetectionWide; on false this method returns without calling it.
    if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
        return;

    HitDetection_mad_Impl(c, m);
}
}
