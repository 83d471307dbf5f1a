/*
 * Entity routines work on a register-style CpuContext and a PSMemory view. They take arguments in
 * A0 and A1, return results in V0, and call each other either directly or through Dispatcher.Call
 * with a target value. Methods that make calls first store RA and the S registers they reuse in a
 * 32-byte stack frame, then restore them before returning, so callers get those registers back
 * unchanged. The entity routines take an entity base address in A0. They take a setup branch while
 * that entity's halfword at offset 44 is zero, and they use its halfword at offset 48 to pick rows
 * in tables at fixed addresses above 0x80180000. Shared state lives in memory, such as the seed
 * word for Random_te5 and the block of four words that func_801BD088_te5 eases toward targets.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS0109

public static partial class SoTN_te5
{
    /// <summary>
    /// Leaves At equal to T8 + 9729 and hands the context to Dispatcher.Call with target 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_8018180C(CpuContext c, IMemory m)
    {
        c.At = c.T0 + 8193u;
        c.At = c.T8 + 8705u;
        c.At = c.T0 + 9217u;
        c.At = c.T8 + 9729u;
        Dispatcher.Call(c, m, 0u);
    }
    
    /// <summary>
    /// Leaves At equal to T8 + 9729 and forwards with target 0, the same end state as func_8018180C
    /// without its T0-based assignments.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_80181814(CpuContext c, IMemory m)
    {
        c.At = c.T0 + 9217u;
        c.At = c.T8 + 9729u;
        Dispatcher.Call(c, m, 0u);
    }
    
    /// <summary>
    /// Forwards to Dispatcher.Call with target 0; every method from here through func_801BB89C has
    /// this body except func_801ADC20 and func_801B791C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_80181840(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_80181BB8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801ADA64(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    /// <summary>
    /// Passes the caller's current At as the target argument instead of 0, so the value left in At
    /// before this call is handed on.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801ADC20(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801AE33C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    /// <summary>
    /// When At is zero the division is skipped, so LO and HI keep their earlier values; either way
    /// the call then forwards with target 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B791C(CpuContext c, IMemory m)
    {
        if (c.At != 0u) {
            c.LO = 0u / c.At;
            c.HI = 0u % c.At;
        }
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B8E70(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B905C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B9154_te5(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B924C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B9344(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801B9548(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BA130(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BA3A8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BB468(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BB58C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BB7A4(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BB89C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }
    
    /// <summary>
    /// Fills entity fields from tables indexed by the entity's offset-48 halfword while offset 44
    /// is zero, then on every call animates the entity with a per-index pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void TE5_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // The 32-byte frame holds S0, S1 and RA at 16, 20 and 24, because S0 and S1 carry the
        // entity and index across the calls and each call overwrites RA.
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        // Offset 44 being zero selects the setup branch, and offset 48 is the table index kept in
        // S1 for both branches.
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.S1 = memory.ReadU16(c.S0 + 48);
        if (c.V0 != 0u) {
            c.V0 = c.S1 << 2;
        } else {
            c.V0 = c.S1 << 2;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2024u;
            c.RA = 0x801BCF24u;
            TE5_InitializeEntity(c, m);
            // Halfword tables step by 2 per index, e.g. index 3 reads byte offset 6 in each table
            // at 2420, 2428, 2440 and 2464.
            c.A0 = c.S1 & 0xFFFFu;
            c.V1 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 2420);
            memory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 2428);
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 2440);
            memory.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU16(c.At + 2464);
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The byte tables at 2488 and 2512 are also indexed by index times 2, so only every
            // other byte of them is read.
            c.V0 = memory.ReadU8(c.At + 2488);
            memory.WriteU8(c.S0 + 25, (byte)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU8(c.At + 2512);
            // A0 switches to index times 4 for the word table at 2528 and the halfword table at
            // 2572.
            c.A0 = c.A0 << 2;
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = memory.ReadU32(c.At + 2528);
            // A zero table word leaves entity offset 52 with its earlier value; only a non-zero
            // entry replaces it.
            if (c.V0 != 0u) {
                memory.WriteU32(c.S0 + 52, c.V0);
            }
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = memory.ReadU16(c.At + 2572);
            memory.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = c.S1 << 2;
        }
        // Both branches arrive with V0 = index times 4; the word at 2616 + 4*index goes to
        // TE5_AnimateEntity in A0 with the entity in A1, e.g. index 2 reads 0x80180000 + 2624.
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = memory.ReadU32(c.At + 2616);
        c.A1 = c.S0;
        c.RA = 0x801BCFECu;
        TE5_AnimateEntity(c, m);
        // Restores the registers saved by the prologue and releases the frame.
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    /// <summary>
    /// Returns V0 = 1 when the halfword at 0x80070000 + 11914 is within the entity's offset-70 byte
    /// of its offset-2 halfword and the one at 11918 is within its offset-71 byte of its offset-6
    /// halfword, otherwise 0; it uses no stack.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void TE5_PlayerIsWithinHitbox(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU16(c.V0 + 11914);
        c.V1 = memory.ReadU16(c.A0 + 2);
        // The difference is kept to 16 bits and sign-extended, so 10 minus 65530 counts as +16
        // rather than a huge value.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Takes the absolute value, e.g. 90 - 100 = -10 becomes 10.
        if ((int)c.V0 < 0) {
            c.V0 = (uint)(0u - c.V0);
        }
        c.V0 = c.V0 << 16;
        c.V1 = memory.ReadU8(c.A0 + 70);
        c.V0 = (uint)((int)c.V0 >> 16);
        // Fails only when the limit is strictly less than the distance, so a limit of 10 with a
        // distance of 10 still passes.
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 != 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU16(c.V1 + 11918);
        c.V0 = memory.ReadU16(c.A0 + 6);
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 < 0) {
            c.V1 = (uint)(0u - c.V1);
        }
        c.V1 = c.V1 << 16;
        c.V0 = memory.ReadU8(c.A0 + 71);
        c.V1 = (uint)((int)c.V1 >> 16);
        // XOR with 1 inverts the comparison so V0 is 1 when the vertical distance is at most the
        // offset-71 limit.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V0 = c.V0 ^ 1u;
    }
    
    /// <summary>
    /// Keeps the four words at 0x80070000 + 11060 + 60, 64, 68 and 72 tied to targets picked from a
    /// per-parameter table by the result of TE5_GetSideToPlayer, and moves the flagged ones 2 per
    /// call toward their targets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801BD088_te5(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24, c.S2);
        // S2 is the base of the shared block whose halfwords at 10 and 14 and words at 60 to 72
        // are read and written below.
        c.S2 = 0x80070000u;
        c.S2 = c.S2 + 11060u;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.S1 = memory.ReadU16(c.S0 + 48);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2012u;
            c.RA = 0x801BD0C8u;
            TE5_InitializeEntity(c, m);
            // Setup copies the byte at 2628 + parameter into offset 124; when it is zero, offset
            // 70 gets 20 and offset 71 gets the byte at 2620 + parameter, and otherwise those two
            // are swapped.
            c.V0 = 1u;
            c.V1 = c.S1 & 0xFFFFu;
            memory.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = memory.ReadU8(c.At + 2628);
            if (c.V0 == 0u) {
                memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = 20u;
                memory.WriteU8(c.S0 + 70, (byte)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = memory.ReadU8(c.At + 2620);
                memory.WriteU8(c.S0 + 71, (byte)c.V0);
            } else {
                memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = memory.ReadU8(c.At + 2620);
                c.V0 = 20u;
                memory.WriteU8(c.S0 + 71, (byte)c.V0);
                memory.WriteU8(c.S0 + 70, (byte)c.V1);
            }
            // Offset 136 holds the last side value, which this method otherwise sets only to 0 or
            // 4, so seeding it with 2 makes the next side value differ and start a transition.
            c.V0 = 2u;
            memory.WriteU16(c.S0 + 136, (ushort)c.V0);
        }
        c.A0 = c.S0;
        c.RA = 0x801BD134u;
        // A zero result from the dispatched check at 0x801BD004 resets offset 136 to 2, so a later
        // non-zero result starts a fresh transition.
        Dispatcher.Call(c, m, 0x801BD004u);
        if (c.V0 == 0u) {
            c.V0 = 2u;
            memory.WriteU16(c.S0 + 136, (ushort)c.V0);
        } else {
            c.V0 = 2u;
            c.RA = 0x801BD144u;
            TE5_GetSideToPlayer(c, m);
            c.V1 = memory.ReadU16(c.S0 + 124);
            // Offset 124 picks the bit of the side result that counts, bit 1 when non-zero and bit
            // 0 otherwise; in both cases A0 ends as 0 or 4.
            if (c.V1 != 0u) {
                c.V0 = c.V0 & 2u;
                c.A0 = c.V0 << 1;
            } else {
                c.V0 = c.V0 & 1u;
                c.A0 = c.V0 << 2;
            }
            c.V1 = memory.ReadU16(c.S0 + 136);
            c.V0 = c.A0 & 0xFFFFu;
            if (c.V0 == c.V1) {
                c.V0 = c.S1 << 3;
            } else {
                // A changed side selects four targets at 0x80180000 + 2636 + 2*(side +
                // 8*parameter), e.g. parameter 1 with side 4 starts at 2636 + 24; side 0 takes the
                // first four of the parameter's eight halfwords and side 4 the last four.
                c.V0 = c.S1 << 3;
                c.S1 = c.A0 + c.V0;
                c.V0 = c.S1 & 0xFFFFu;
                c.V0 = c.V0 << 1;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 2636u;
                c.V1 = c.V0 + c.V1;
                c.V0 = 16u;
                // Records the new side, clears the pending bits at 126 and sets a countdown of 16
                // at 138.
                memory.WriteU16(c.S0 + 136, (ushort)c.A0);
                memory.WriteU16(c.S0 + 126, (ushort)0u);
                memory.WriteU16(c.S0 + 138, (ushort)c.V0);
                // First value: if the halfword at S2+10 already equals the target it is written
                // through; otherwise offset 124 zero writes the target at once, while non-zero
                // sets bit 1 and keeps the current value to ease later.
                c.S1 = memory.ReadU16(c.S2 + 10);
                c.V0 = memory.ReadU16(c.V1);
                c.A0 = c.S1 & 0xFFFFu;
                if (c.A0 != c.V0) {
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                        c.V0 = memory.ReadU16(c.V1);
                        memory.WriteU32(c.S2 + 60, c.V0);
                    } else {
                        c.V0 = 1u;
                        memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                        memory.WriteU32(c.S2 + 60, c.A0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 60, c.V0);
                }
                c.V0 = memory.ReadU16(c.V1);
                memory.WriteU16(c.S0 + 128, (ushort)c.V0);
                // Second value starts from the halfword at S2+14 minus 4, with the roles flipped:
                // offset 124 zero sets bit 2 and keeps the current value, and non-zero writes the
                // target at once.
                c.V0 = memory.ReadU16(c.S2 + 14);
                c.V1 = c.V1 + 2u;
                c.A0 = c.V0 - 4u;
                c.V0 = memory.ReadU16(c.V1);
                c.A1 = c.A0 & 0xFFFFu;
                if (c.A1 != c.V0) {
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    if (c.V0 == 0u) {
                        c.V0 = memory.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 | 2u;
                        memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                        memory.WriteU32(c.S2 + 64, c.A1);
                    } else {
                        c.V0 = memory.ReadU16(c.V1);
                        memory.WriteU32(c.S2 + 64, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 64, c.V0);
                }
                c.V0 = memory.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                // Third value is the S2+10 halfword plus 256 and behaves like the first, easing
                // under bit 4 when offset 124 is non-zero.
                c.S1 = c.S1 + 256u;
                memory.WriteU16(c.S0 + 130, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.V1);
                c.A1 = c.S1 & 0xFFFFu;
                if (c.A1 != c.V0) {
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    if (c.V0 != 0u) {
                        c.V0 = memory.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 | 4u;
                        memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                        memory.WriteU32(c.S2 + 68, c.A1);
                    } else {
                        c.V0 = memory.ReadU16(c.V1);
                        memory.WriteU32(c.S2 + 68, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 68, c.V0);
                }
                c.V0 = memory.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                // Fourth value is the S2+14 halfword minus 4 plus 256 and behaves like the second,
                // easing under bit 8 when offset 124 is zero.
                c.A0 = c.A0 + 256u;
                memory.WriteU16(c.S0 + 132, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.V1);
                c.A0 = c.A0 & 0xFFFFu;
                if (c.A0 != c.V0) {
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    if (c.V0 == 0u) {
                        c.V0 = memory.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 | 8u;
                        memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                        memory.WriteU32(c.S2 + 72, c.A0);
                    } else {
                        c.V0 = memory.ReadU16(c.V1);
                        memory.WriteU32(c.S2 + 72, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 72, c.V0);
                }
                c.V0 = memory.ReadU16(c.V1);
                memory.WriteU16(c.S0 + 134, (ushort)c.V0);
            }
        }
        // Parameter 4 sets the countdown to 1 on every call, so any pending easing ends on this
        // call with all four values snapped to their targets.
        c.V1 = memory.ReadU16(c.S0 + 48);
        c.V0 = 0x4u;
        if (c.V1 != c.V0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            memory.WriteU16(c.S0 + 138, (ushort)c.V0);
        }
        // Pending bits drive the easing; when the countdown at 138 reaches zero, all four targets
        // are written and the bits cleared, which caps a transition at 16 calls.
        c.V0 = memory.ReadU16(c.S0 + 126);
        if (c.V0 != 0u) {
            c.V0 = memory.ReadU16(c.S0 + 138);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S0 + 138, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 == 0u) {
                // Targets are kept as halfwords and sign-extended into the 32-bit live words.
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 128);
                memory.WriteU32(c.S2 + 60, c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 130);
                memory.WriteU32(c.S2 + 64, c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 132);
                memory.WriteU32(c.S2 + 68, c.V0);
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 134);
                memory.WriteU32(c.S2 + 72, c.V0);
                memory.WriteU16(c.S0 + 126, (ushort)0u);
            } else {
                // The gap between target and current is halved, rounding toward zero and keeping
                // 16 bits, only to test for a gap of 0 or ±1; larger gaps move the value 2 toward
                // the target, e.g. 95 toward 100 goes 97, 99, then 1/2 = 0 snaps it to 100 and
                // clears bit 1.
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 128);
                c.A0 = memory.ReadU32(c.S2 + 60);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 <= 0) {
                        c.V0 = c.A0 + 2u;
                        c.V0 = c.A0 - 2u;
                        memory.WriteU32(c.S2 + 60, c.V0);
                    } else {
                        c.V0 = c.A0 + 2u;
                        memory.WriteU32(c.S2 + 60, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 60, c.A1);
                    c.V0 = memory.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 & 0xFFFEu;
                    memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                }
                // The same test runs for the second, third and fourth values, whose masks 0xFFFD,
                // 0xFFFB and 0xFFF7 clear bits 2, 4 and 8; each value is stepped whether or not
                // its bit is set.
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 130);
                c.A0 = memory.ReadU32(c.S2 + 64);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 <= 0) {
                        c.V0 = c.A0 + 2u;
                        c.V0 = c.A0 - 2u;
                        memory.WriteU32(c.S2 + 64, c.V0);
                    } else {
                        c.V0 = c.A0 + 2u;
                        memory.WriteU32(c.S2 + 64, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 64, c.A1);
                    c.V0 = memory.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 & 0xFFFDu;
                    memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                }
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 132);
                c.A0 = memory.ReadU32(c.S2 + 68);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 <= 0) {
                        c.V0 = c.A0 + 2u;
                        c.V0 = c.A0 - 2u;
                        memory.WriteU32(c.S2 + 68, c.V0);
                    } else {
                        c.V0 = c.A0 + 2u;
                        memory.WriteU32(c.S2 + 68, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 68, c.A1);
                    c.V0 = memory.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 & 0xFFFBu;
                    memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                }
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 134);
                c.A0 = memory.ReadU32(c.S2 + 72);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 <= 0) {
                        c.V0 = c.A0 + 2u;
                        c.V0 = c.A0 - 2u;
                        memory.WriteU32(c.S2 + 72, c.V0);
                    } else {
                        c.V0 = c.A0 + 2u;
                        memory.WriteU32(c.S2 + 72, c.V0);
                    }
                } else {
                    memory.WriteU32(c.S2 + 72, c.A1);
                    c.V0 = memory.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 & 0xFFF7u;
                    memory.WriteU16(c.S0 + 126, (ushort)c.V0);
                }
            }
        }
        // Restores RA and S0 to S2 from the frame and releases it.
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    /// <summary>
    /// Sets up or runs an entity whose type is the top 4 bits of its offset-48 halfword; once
    /// offset 68 becomes non-zero it calls a routine through a stored pointer, creates one child if
    /// TE5_AllocEntity returns a slot, and passes itself to TE5_ReplaceBreakableWithItemDrop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void TE5_EntityBreakable(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V0 = memory.ReadU16(c.S1 + 48);
        c.V1 = memory.ReadU16(c.S1 + 44);
        if (c.V1 == 0u) {
            // Type is the parameter shifted right by 12, e.g. 0x1003 gives 1; the byte tables at
            // 2868 and 2836 use the type directly, and the halfword table at 2852 uses type times
            // 2.
            c.S2 = c.V0 >> 12;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1892u;
            c.RA = 0x801BD5C4u;
            TE5_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = memory.ReadU16(c.V0 + 28344);
            c.V0 = c.V0 - 20u;
            memory.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = c.S2 & 0xFFFFu;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = memory.ReadU8(c.At + 2868);
            memory.WriteU8(c.S1 + 24, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = memory.ReadU8(c.At + 2836);
            c.V0 = c.V0 << 1;
            memory.WriteU8(c.S1 + 71, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16(c.At + 2852);
            memory.WriteU16(c.S1 + 84, (ushort)c.V0);
        } else {
            c.S2 = c.V0 >> 12;
            c.S0 = c.S2 & 0xFFFFu;
            // The animation pointer comes from the word table at 2804 + 4*type and is passed with
            // the entity in A1.
            c.V0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU32(c.At + 2804);
            c.A1 = c.S1;
            c.RA = 0x801BD52Cu;
            TE5_AnimateEntity(c, m);
            c.V0 = memory.ReadU16(c.S1 + 68);
            // While offset 68 is zero, the call ends after animating.
            if (c.V0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                // Both paths load the pointer from 0x80040000 - 14632; only type 1 changes the
                // argument in A0 from 0x674 to 0x61D before the pointer is called through
                // Dispatcher.
                if (c.S0 != c.V0) {
                    c.A0 = 0x674u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 14632);
                } else {
                    c.A0 = 0x674u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 14632);
                    c.A0 = 0x61Du;
                }
                c.RA = 0x801BD568u;
                Dispatcher.Call(c, m, c.V0);
                // TE5_AllocEntity gets A0 and A1 = A0 + 6016; a zero result skips the child setup,
                // but the replacement call below still runs.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801BD578u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 0x2u;
                } else {
                    c.A0 = 0x2u;
                    c.A1 = c.S0;
                    c.RA = 0x801BD58Cu;
                    // The child is built from this entity with A0 = 2, and its offset-48 halfword
                    // is set from the byte at 2844 + type.
                    TE5_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = c.S2 & 0xFFFFu;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU8(c.At + 2844);
                    memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801BD5ACu;
                TE5_ReplaceBreakableWithItemDrop(c, m);
            }
        }
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    /// <summary>
    /// Advances the word at 0x80090000 + 29540 as seed × 257 × 65537 + 1 modulo 2^32, stores it
    /// back and returns its top byte, 0 to 255, in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void Random_te5(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V1 = 0x80090000u;
        c.V1 = memory.ReadU32(c.V1 + 29540);
        // Multiplies by 257 with a shift and add, then by 65537 by adding the value shifted 16,
        // e.g. seed 1 gives 0x01010101, plus 1 is 0x01010102, and the returned byte is 1.
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 0x80090000u;
        memory.WriteU32(c.At + 29540, c.V0);
        c.V0 = c.V0 >> 24;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public static void TE5_Update(CpuContext c, IMemory m)
    {
        // Only a true result from PreHook.Run with WidescreenPatch.UpdateWide lets TE5_Update_Impl
        // run on the same context and memory; a false result returns at once.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        TE5_Update_Impl(c, m);
    }
}
