/*
 * Runs one update of an entity whose pointer arrives in A0, choosing its work by the 16-bit step
 * field at offset 44. Step 0 fills the entity from tables indexed by its offset-48 field and
 * spawns up to three type-26 children. Step 1 sometimes spawns a jittered type-27 child, then adds
 * the change in its offset-62 field to a shared total and may call func_8019919C when that total
 * falls below a table threshold. Step 2 spawns a type-28 child, sets flag bit 256 and advances to
 * step 3. Steps 0, 1 and any step above 3 then animate when offset 48 is zero.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

public static partial class SoTN_rbo1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80192C5C(CpuContext c, IMemory m) {
        var ptr = (PSMemory)m;
        // Opens an 80-byte frame and saves S0–S3 and RA, because the calls below may change them;
        // S1 keeps the entity pointer for the whole function.
        c.SP -= 80u;
        ptr.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        ptr.WriteU32(c.SP + 72u, c.RA);
        ptr.WriteU32(c.SP + 68u, c.S3);
        ptr.WriteU32(c.SP + 64u, c.S2);
        ptr.WriteU32(c.SP + 56u, c.S0);
        // The step is tested as 1 first, then below 2 (leaving only 0), then 2, then 3, with every
        // higher value falling to the last branch.
        c.V1 = ptr.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        bool animate = true;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V0 = ptr.ReadU16(c.S1 + 156u);
            // On every step-1 update the halfword at offset 156 is copied to offset 30 before any
            // spawning.
            ptr.WriteU16(c.S1 + 30u, (ushort)(c.V0));
            c.RA = 2149133760u;
            Call(c, m, 2149142852u);
            // A child is spawned only when the low six bits of the call's result are zero, so one
            // result value in 64 qualifies.
            c.V0 = c.V0 & 63u;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 31208u;
                c.A1 = c.A0 + 3008u;
                c.RA = 2149133788u;
                RBO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 27u;
                } else {
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149133812u;
                    RBO1_CreateEntityFromEntity(c, m);
                    // The child points back to this entity at offset 160 and gets this entity's
                    // offset-36 value plus one, stored as 16 bits so 0xFFFF wraps to 0.
                    c.V0 = ptr.ReadU16(c.S1 + 36u);
                    ptr.WriteU32(c.S0 + 160u, c.S1);
                    c.V0 = c.V0 + 1u;
                    ptr.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                    c.RA = 2149133832u;
                    Call(c, m, 2149142852u);
                    c.V1 = ptr.ReadU16(c.S0 + 2u);
                    // Masking to 0..15 and subtracting 8 moves the child's offset-2 field by
                    // -8..+7; a result whose low four bits are 3 moves it by -5.
                    c.V0 = c.V0 & 15u;
                    c.V1 = c.V1 - 8u;
                    c.V1 = c.V1 + c.V0;
                    ptr.WriteU16(c.S0 + 2u, (ushort)(c.V1));
                    c.RA = 2149133856u;
                    Call(c, m, 2149142852u);
                    c.V1 = ptr.ReadU16(c.S0 + 6u);
                    // The same jitter is applied to offset 6, using the result of a second call.
                    c.V0 = c.V0 & 15u;
                    c.V1 = c.V1 - 8u;
                    c.V1 = c.V1 + c.V0;
                    ptr.WriteU16(c.S0 + 6u, (ushort)(c.V1));
                }
            }
            // Delta since the last update: signed offset 62 minus the value kept at 132, which is
            // then replaced so the next update measures from here; 40 now and 25 before gives 15.
            c.A0 = (uint)(short)ptr.ReadU16(c.S1 + 62u);
            c.V0 = ptr.ReadU32(c.S1 + 132u);
            c.V1 = (uint)(short)ptr.ReadU16(c.S1 + 62u);
            c.A0 = c.A0 - c.V0;
            ptr.WriteU32(c.S1 + 132u, c.V1);
            c.V1 = 2149056512u;
            c.V1 = ptr.ReadU32(c.V1 + 1584u);
            c.V0 = ptr.ReadU16(c.S1 + 48u);
            // The delta is added to the shared total at 2149056512+1584 and compared, signed, with
            // the halfword at 2149056512+1752 indexed by offset 48 times 2.
            c.V1 = c.A0 + c.V1;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)(short)ptr.ReadU16(c.At + 1752u);
            c.At = 2149056512u;
            ptr.WriteU32(c.At + 1584u, c.V1);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V1 != 0u) {
                // The trigger fires when the entity linked at offset 160 has bit 256 set at its
                // offset 52, or otherwise when the low two bits of this entity's byte 72 are
                // nonzero.
                c.S0 = ptr.ReadU32(c.S1 + 160u);
                c.V0 = ptr.ReadU32(c.S0 + 52u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.V0 = ptr.ReadU8(c.S1 + 72u);
                    c.V0 = c.V0 & 3u;
                }
                if (c.V0 != 0u) {
                    c.V0 = 2149056512u;
                    c.V0 = ptr.ReadU32(c.V0 + 1588u);
                    // Each trigger adds one to the shared counter at 2149056512+1588 before
                    // calling func_8019919C with A0 = 2.
                    c.V0 = c.V0 + 1u;
                    c.At = 2149056512u;
                    ptr.WriteU32(c.At + 1588u, c.V0);
                    c.A0 = 2u;
                    c.RA = 2149134028u;
                    func_8019919C(c, m);
                }
            }
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1184u;
                    c.S2 = 0u;
                    c.RA = 2149133516u;
                    RBO1_InitializeEntity(c, m);
                    // Seeding offset 132 with the current offset-62 value makes the first step-1
                    // delta zero.
                    c.V0 = (uint)(short)ptr.ReadU16(c.S1 + 62u);
                    c.V1 = ptr.ReadU16(c.S1 + 48u);
                    ptr.WriteU32(c.S1 + 132u, c.V0);
                    // Offset 48 selects a 12-byte record, since (v*3)<<2 is v*12; a value of 2
                    // reads the halfword at 1602+24 into offset 86.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = ptr.ReadU16(c.At + 1602u);
                    ptr.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                    c.V0 = ptr.ReadU8(c.S1 + 25u);
                    c.V1 = (uint)(short)ptr.ReadU16(c.S1 + 86u);
                    // Sets bit 4 in byte 25 and keeps its other bits.
                    c.V0 = c.V0 | 4u;
                    ptr.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    // Offset 86 picks a byte from the table at 2256; that byte times 4 selects a
                    // 4-byte record at 2188, whose bytes 0 and 1 are sign-extended into halfwords
                    // 16 and 18 (0xF0 becomes -16) and whose bytes 2 and 3 go to bytes 70 and 71.
                    c.V0 = ptr.ReadU8(c.At + 2256u);
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 2188u;
                    c.V0 = c.V0 << 2;
                    c.V1 = c.V0 + c.V1;
                    c.V0 = ptr.ReadU8(c.V1 + 0u);
                    c.V0 = c.V0 << 24;
                    c.V0 = (uint)((int)c.V0 >> 24);
                    ptr.WriteU16(c.S1 + 16u, (ushort)(c.V0));
                    c.V0 = ptr.ReadU8(c.V1 + 1u);
                    c.V0 = c.V0 << 24;
                    c.V0 = (uint)((int)c.V0 >> 24);
                    ptr.WriteU16(c.S1 + 18u, (ushort)(c.V0));
                    c.V0 = ptr.ReadU8(c.V1 + 2u);
                    ptr.WriteU8(c.S1 + 70u, (byte)c.V0);
                    c.V0 = ptr.ReadU8(c.V1 + 3u);
                    c.S3 = 2148007936u;
                    c.S3 = c.S3 - 11656u;
                    ptr.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.A0 = c.S3;
                    // S2 counts allocation attempts, not successes, so the loop runs exactly three
                    // times and a failed allocation leaves fewer than three type-26 children.
                    do {
                        Poll(c, m);
                        c.A1 = c.S3 + 6016u;
                        c.RA = 2149133684u;
                        RBO1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.S2 = c.S2 + 1u;
                        } else {
                            c.S2 = c.S2 + 1u;
                            c.A0 = 26u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149133712u;
                            RBO1_CreateEntityFromEntity(c, m);
                            // Each type-26 child links back at offset 160 and copies offset 36
                            // unchanged, unlike the type-27 child's plus one.
                            ptr.WriteU32(c.S0 + 160u, c.S1);
                            c.V0 = ptr.ReadU16(c.S1 + 36u);
                            ptr.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                        }
                        c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                        // A0 is loaded again because the calls in the body may have changed it.
                        c.A0 = c.S3;
                    } while (c.V0 != 0u);
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    // Step 2 never animates on the update that handles it.
                    animate = false;
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 16168u;
                    c.A1 = c.A0 + 10528u;
                    c.RA = 2149134052u;
                    RBO1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 28u;
                    } else {
                        c.A0 = 28u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149134076u;
                        RBO1_CreateEntityFromEntity(c, m);
                        // The type-28 child receives this entity's offset-86 value as its offset
                        // 48, and copies offsets 36 and 30.
                        c.V0 = ptr.ReadU16(c.S1 + 86u);
                        ptr.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                        c.V0 = ptr.ReadU16(c.S1 + 36u);
                        ptr.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                        c.V0 = ptr.ReadU16(c.S1 + 30u);
                        ptr.WriteU16(c.S0 + 30u, (ushort)(c.V0));
                    }
                    // Whether or not the child was allocated, offsets 86 and 60 are cleared, bit
                    // 256 is set at offset 52, and the step goes from 2 to 3.
                    c.V1 = ptr.ReadU16(c.S1 + 44u);
                    c.V0 = ptr.ReadU32(c.S1 + 52u);
                    ptr.WriteU16(c.S1 + 86u, (ushort)0);
                    ptr.WriteU16(c.S1 + 60u, (ushort)0);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 | 256u;
                    ptr.WriteU32(c.S1 + 52u, c.V0);
                    ptr.WriteU16(c.S1 + 44u, (ushort)(c.V1));
                } else {
                    c.V0 = 3u;
                    // Step 3 skips animation, while steps 4 and above still animate.
                    animate = c.V1 != c.V0;
                }
            }
        }
        // Animation also requires offset 48 to be zero, and passes the table at 2149056512+2124
        // with the entity in A1.
        if (animate) {
            c.V0 = ptr.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2124u;
                c.A1 = c.S1;
                c.RA = 2149134180u;
                RBO1_AnimateEntity(c, m);
            }
        }
        // Restores the registers saved by the prologue, then releases the 80-byte frame.
        c.RA = ptr.ReadU32(c.SP + 72u);
        c.S3 = ptr.ReadU32(c.SP + 68u);
        c.S2 = ptr.ReadU32(c.SP + 64u);
        c.S1 = ptr.ReadU32(c.SP + 60u);
        c.S0 = ptr.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
