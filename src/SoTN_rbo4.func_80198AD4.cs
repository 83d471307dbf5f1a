/*
 * Runs per-frame logic for a stage's entities, written in MIPS register form over a CpuContext and
 * PSMemory. The pieces are a step machine for one entity kind that spawns seven type-27 children
 * and later writes into a halfword buffer, a seeded random-byte generator, and two loops that walk
 * 188-byte entity slots and call the routine pointer stored at +40 of a slot. The step machine and
 * both slot loops save RA and the S registers on the emulated stack, work on entity fields by byte
 * offset, and reload those registers before returning. Before a slot's routine is called, the
 * loops store that slot's address in a global, so the called routines can rely on it. RBO4_Update
 * and RBO4_HitDetection first run a PreHook and skip their implementation when it returns false.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Numerics;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_rbo4
{
    /// <summary>
    /// Step machine for the entity whose address arrives in A0 and is kept in S2. The halfword at
    /// +44 is the step. Each case either returns with the step unchanged or reaches the shared tail
    /// that stores step+1, and steps of 8 or more do nothing. The halfword at +48 is a parameter:
    /// bit 256 picks a side and the low byte picks a slot index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80198AD4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves 32 bytes of emulated stack. S2 is saved before it is overwritten with the
        // entity address, and RA, S1 and S0 are saved too; all of them are reloaded at L10.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44);
        // Only steps 0 to 7 index the code-address table, so V0 is 1 when the step is in range.
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Reads a 4-byte entry from the table at 2149122048 + 29724, indexed by step*4; step
            // 3, for example, reads the word at +29736.
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 29724);
            uint b = c.V0;
            // The address read from the table is matched against the known case blocks by a
            // comparison tree. Any other address is handed to Dispatcher.Call.
            if (b <= 2149157940u) {
                if (b <= 2149157840u) {
                    if (b == 2149157656u) {
                        goto L0;
                    }
                    if (b == 2149157840u) {
                        goto L2;
                    }
                }
                else {
                    if (b == 2149157904u) {
                        goto L3;
                    }
                    if (b == 2149157940u) {
                        goto L4;
                    }
                }
            }
            else if (b <= 2149158188u) {
                if (b == 2149158160u) {
                    goto L5;
                }
                if (b == 2149158188u) {
                    goto L6;
                }
            }
            else {
                if (b == 2149158300u) {
                    goto L7;
                }
                if (b == 2149158384u) {
                    goto L10;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L0:;
            // Step 0 initializes the entity from the data at 2149056512 + 1252 and clears +86 and
            // the +132 byte that L2 later polls.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1252;
            c.RA = 2149157672u;
            RBO4_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 48);
            mem.WriteU16(c.S2 + 86, 0);
            if (c.V0 != 0) {
                mem.WriteU8(c.S2 + 132, 0);
            }
            else {
                // Only a parent whose parameter is 0 spawns children. S1 walks the following slots
                // at a 188-byte stride, starting right after this entity.
                mem.WriteU8(c.S2 + 132, 0);
                c.S1 = c.S2 + 188u;
                c.S0 = 1u;
                do {
                    Poll(c, m);
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.RA = 2149157708u;
                    RBO4_CreateEntityFromCurrentEntity(c, m);
                    mem.WriteU16(c.S1 + 48, (ushort)c.S0);
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                while (true);
                c.S1 = c.S1 + 188;
                c.S0 = 0u;
                // The second loop puts four more children at S2+752, +940, +1128 and +1316 with
                // parameters 256 to 259: bit 256 set and low byte 0 to 3.
                do {
                    Poll(c, m);
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.RA = 2149157744u;
                    RBO4_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = c.S0 + 256;
                    mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                while (true);
                c.S1 = c.S1 + 188;
            }
            // +6 becomes 104 minus the halfword at 2147942400 + 12434; with that halfword at 40,
            // the result is 64.
            c.V0 = 104u;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 12434);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 256;
            // +2 becomes 16 (bit 256 clear) or 496 (bit 256 set) minus the halfword at 2147942400
            // + 12430. With that halfword at 100, the results are -84 (stored as 65452) or 396.
            if (c.V1 == 0) {
                mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S2 + 6, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12430);
                c.V0 = 496u;
                goto L1;
            }
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430);
            c.V0 = 16u;
        L1:;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S2 + 2, (ushort)c.V0);
            // Step 0 returns without changing +44.
            goto L10;
        L2:;
            // L2: when the word at 2149056512 + 2064 is nonzero, an entity whose parameter low
            // byte is 0 is set to step 2. Any entity whose +132 byte is nonzero is also set to
            // step 2. That byte is set by the preceding slot in L4 through its own offset 320,
            // which is 188 + 132.
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 2064);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.S2 + 48);
                if (c.V0 != 0) {
                    c.V0 = 2u;
                }
                else {
                    c.V0 = 2u;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                }
            }
            c.V0 = mem.ReadU8(c.S2 + 132);
            if (c.V0 == 0) {
                c.V0 = 2u;
                goto L10;
            }
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L10;
        L3:;
            // L3 animates with the data at 2149056512 + 2068. While RBO4_AnimateEntity returns
            // nonzero, the step stays. When it returns zero, +12 is set to 262144 and the step
            // advances.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2068;
            c.A1 = c.S2;
            c.RA = 2149157920u;
            RBO4_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V1 = 262144u;
                goto L10;
            }
            c.V1 = 262144u;
            c.V0 = mem.ReadU16(c.S2 + 44);
            mem.WriteU32(c.S2 + 12, c.V1);
            goto L9;
        L4:;
            c.RA = 2149157948u;
            // L4: after func_8019C5D8 runs, +12 grows by 8192 on each call. The target is the
            // signed halfword at 2147942400 + 12434, plus 96, plus (3 - low byte)*16; with low
            // byte 1 and that halfword at 0, the target is 128. While the target is not below the
            // signed +6, the method returns.
            func_8019C5D8(c, m);
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.S0 = mem.ReadU8(c.S2 + 48);
            c.V0 = c.V0 + 8192;
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 3u;
            c.S1 = c.V0 - c.S0;
            c.A0 = c.S1 << 4;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V1 = c.V1 + 96;
            c.V1 = c.A0 + c.V1;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 4u;
                goto L10;
            }
            // Once +6 passes the target, the next slot's +132 byte (offset 320) is set to 1 unless
            // the low byte is 4, which releases that neighbour from its wait in L2. +6 is then
            // snapped to the target.
            c.V0 = 4u;
            if (c.S0 == c.V0) {
                c.A0 = 192u;
            }
            else {
                c.A0 = 192u;
                c.V0 = 1u;
                mem.WriteU8(c.S2 + 320, (byte)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                mem.WriteU16(c.S2 + 6, (ushort)c.V1);
            }
            else {
                // With bit 256 set, the routine whose address is stored at 2147745792 - 14372 is
                // called with A0 = 1616, and the buffer column base becomes 222 instead of 192.
                mem.WriteU16(c.S2 + 6, (ushort)c.V1);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1616u;
                c.RA = 2149158064u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 222u;
            }
            // Writes two halfwords into the buffer whose pointer is the word at 2147942400 +
            // 12420. They go at byte offset (base + (3 - low byte)*32)*2 and come from the table
            // at 2149056512 + 2076, row (7 - low byte)*4. For low byte 1 with bit 256 clear, the
            // offset is (192 + 64)*2 = 512 and the entries are at +2100 and +2102.
            c.V0 = c.S1 << 5;
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A0 << 1;
            c.V1 = 7u;
            c.V1 = c.V1 - c.S0;
            c.V1 = c.V1 << 2;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A0 = mem.ReadU16(c.At + 2076);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 2078);
            c.A1 = c.A1 + c.V0;
            mem.WriteU16(c.A1 + 2, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S2 + 44);
            // +12 is cleared before the step advances.
            mem.WriteU32(c.S2 + 12, 0u);
            goto L9;
        L5:;
            // L5 waits while the word at 2149056512 + 2064 is nonzero, then advances the step.
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 2064);
            if (c.V0 != 0) {
                goto L10;
            }
            goto L8;
        L6:;
            // L6 does the same buffer write as L4, but the table row is (3 - low byte)*4. For
            // parameter 257, the base is 222 and the row is 2, giving offset (222 + 64)*2 = 572
            // and entries at +2084 and +2086.
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.S0 = c.V0 & 255;
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.A0 = 192u;
            }
            else {
                c.A0 = 192u;
                c.A0 = 222u;
            }
            c.V1 = 3u;
            c.V1 = c.V1 - c.S0;
            c.V0 = c.V1 << 5;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 1;
            c.V1 = c.V1 << 2;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A1 = mem.ReadU16(c.At + 2076);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.V0, (ushort)c.A1);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12420);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 2078);
            c.A0 = c.A0 + c.V0;
            mem.WriteU16(c.A0 + 2, (ushort)c.V1);
            goto L8;
        L7:;
            // L7 sets +8 to 32768 when bit 256 is set and to 4294934528 (-32768) otherwise, then
            // runs func_8019C5D8.
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.V0 = 32768u;
            }
            else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149158332u;
            func_8019C5D8(c, m);
            c.V0 = 2147942400u;
            // The step advances once the signed sum of the halfword at 2147942400 + 12430 and +2,
            // plus 32, is 577 or more as unsigned, that is, outside -32 to 544. A sum of 545 gives
            // 577 and advances; a sum of -33 wraps to a huge unsigned value and also advances.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 32;
            c.V0 = (uint)(c.V0 < 577 ? 1 : 0);
            if (c.V0 != 0) {
                goto L10;
            }
        L8:;
            // Shared tail: L8 reloads the step and L9 stores step+1. L3 and L4 jump straight to L9
            // with the step already in V0.
            c.V0 = mem.ReadU16(c.S2 + 44);
        L9:;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        }
    L10:;
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Random-byte generator. The seed word at 2148073472 + 30904 becomes seed*257*65537 + 1, i.e.
    /// seed*16843009 + 1 modulo 2^32, and V0 returns its top byte (0 to 255). Seed 1 becomes
    /// 16843010 and returns 1; seed 0 becomes 1 and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rbo4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 30904);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 30904, c.V0);
        c.V0 = c.V0 >> 24;
        return;
    }
    /// <summary>
    /// Runs the widescreen update pre-hook first. When PreHook.Run returns false, RBO4_Update_Impl
    /// is skipped for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_Update(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        RBO4_Update_Impl(c, m);
    }
    /// <summary>
    /// Per-frame update: it ticks 32 timers, then a countdown with a callback, then loops over the
    /// slots from 2147942400 + 25304 up to, but not including, 2148007936 - 4136, at 188 bytes
    /// each.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_Update_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 40;
        c.A0 = 0u;
        c.A2 = 2149187584u;
        c.A2 = c.A2 + 23524;
        c.A1 = 65535u;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S1);
        mem.WriteU32(c.SP + 24, c.S0);
        // A0 counts from 0 to 31. Shifting it left 16 and then arithmetic-right 15 gives index*2,
        // the byte offset into the halfword array at 2149187584 + 23524. Each nonzero entry drops
        // by one (adding 65535 wraps to -1), and zero entries stay zero.
        c.V0 = c.A0 << 16;
        do {
            Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 == 0) {
                c.V0 = c.A0 + 1;
            }
            else {
                c.V0 = c.A0 + 1;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 + 1;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        while (true);
        c.V0 = c.A0 << 16;
        // The word at 2148073472 + 29712 is a countdown. Zero is left alone. Otherwise it is
        // decremented, and on the step where it reaches 0 the routine whose address is at
        // 2147745792 - 14412 runs with A0 set to the word at +29716. Going from 1 to 0 triggers
        // the call once.
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29712;
        c.V0 = mem.ReadU32(c.V1);
        if (c.V0 == 0) {
            c.V0 = c.V0 - 1;
        }
        else {
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                mem.WriteU32(c.V1, c.V0);
            }
            else {
                mem.WriteU32(c.V1, c.V0);
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 2149158624u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
            c.S0 = c.S1 + 72;
        }
        else {
            // S0 is the slot base plus 72, so the negative offsets map to slot fields: S0-32 is
            // the routine at +40, S0-28 the step at +44, S0-20 the flag word at +52, and S0-70 and
            // S0-66 the halfwords at +2 and +6. S1 and S0 must advance together.
            c.S0 = c.S1 + 72;
            do {
                Poll(c, m);
                c.V0 = mem.ReadU32(c.S0 - 32);
                // Slots with a zero routine pointer are skipped. Slots at step 0 skip all the
                // checks below and are called straight away.
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 - 28);
                    if (c.V0 != 0) {
                        c.A1 = mem.ReadU32(c.S0 - 20);
                        // Flag bit 31 requests a range check. With bit 30 set, +2 and +6 plus 64
                        // must be under 385 and 353; otherwise, plus 128 they must be under 513
                        // and 481. The sums are masked to 16 bits, so a field of -65 becomes 65535
                        // and fails. A slot that fails is destroyed.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 33554432u;
                        }
                        else {
                            c.V0 = 33554432u;
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = mem.ReadU16(c.S0 - 70);
                            c.V1 = mem.ReadU16(c.S0 - 66);
                            if (c.V0 == 0) {
                                c.V0 = c.A0 + 64;
                            }
                            else {
                                c.V0 = c.A0 + 64;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = c.V1 + 64;
                                    goto L1;
                                }
                                c.V0 = c.V1 + 64;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = 33554432u;
                                    goto L0;
                                }
                                c.V0 = 33554432u;
                                goto L1;
                            }
                            c.V0 = c.A0 + 128;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.V1 + 128;
                                goto L1;
                            }
                            c.V0 = c.V1 + 128;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = 33554432u;
                                goto L1;
                            }
                            c.V0 = 33554432u;
                        }
                    L0:;
                        // With bit 33554432 set, the slot is destroyed when +6 plus the halfword
                        // at 2147942400 + 12434, taken as signed 16 bits, exceeds the halfword at
                        // +12456 times 256, plus 128. A halfword of 1 there gives a limit of 384.
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = c.A1 & 15u;
                            goto L2;
                        }
                        c.V0 = c.A1 & 15u;
                        c.V0 = mem.ReadU16(c.S0 - 66);
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU16(c.A0 + 12434);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU16(c.V1 + 12456);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0) {
                            c.V0 = c.A1 & 15u;
                            goto L2;
                        }
                        c.V0 = c.A1 & 15u;
                    // A destroyed slot is not called. S1 advances here, and the jump to L4 skips
                    // the second advance at L3.
                    L1:;
                        c.A0 = c.S1;
                        c.RA = 2149158880u;
                        DestroyEntity_rbo4(c, m);
                        c.S1 = c.S1 + 188;
                        goto L4;
                    L2:;
                        // While the low nibble of the flags is nonzero, it counts down once per
                        // frame. The halfword at +22 gets an entry from the table at 2149056512 +
                        // 2140, indexed by (byte +73 * 2 + flag bit 0) * 2, so bit 0 alternates
                        // between two entries. On the frame the nibble reaches 0, +22 gets the
                        // halfword saved at +106 and +106 is cleared.
                        if (c.V0 == 0) {
                            c.V1 = c.A1 & 1u;
                        }
                        else {
                            c.V1 = c.A1 & 1u;
                            c.V0 = mem.ReadU8(c.S0 + 1);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 2140);
                            c.V1 = c.V1 - 1;
                            mem.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0) {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                            else {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 34);
                                mem.WriteU16(c.S0 + 34, 0);
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                        // With bit 536870912 set and bit 268435456 clear, a slot outside the
                        // 385-by-353 window is skipped for this frame but not destroyed.
                        c.V0 = 536870912u;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = 268435456u;
                        }
                        else {
                            c.V0 = 268435456u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S0 - 70);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                                if (c.V0 == 0) {
                                    goto L3;
                                }
                                c.V0 = mem.ReadU16(c.S0 - 66);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                if (c.V0 == 0) {
                                    goto L3;
                                }
                            }
                        }
                        // A nonzero signed counter at +88 is decremented. While it was nonzero,
                        // the slot runs only if flag 1048576 is set.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16);
                        if (c.V0 == 0) {
                            c.V1 = c.V0;
                        }
                        else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
                            c.V0 = 1048576u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                goto L3;
                            }
                        }
                        // When the word at 2148073472 + 29692 is nonzero, a slot runs only if it
                        // has a flag in mask 8448, or has flag 512 on a frame where the low two
                        // bits of the word at 2147745792 - 14140 are 0.
                        c.V0 = 2148073472u;
                        c.V0 = mem.ReadU32(c.V0 + 29692);
                        if (c.V0 == 0) {
                            c.V0 = c.A1 & 8448u;
                        }
                        else {
                            c.V0 = c.A1 & 8448u;
                            if (c.V0 != 0) {
                                c.V0 = c.A1 & 512u;
                            }
                            else {
                                c.V0 = c.A1 & 512u;
                                if (c.V0 == 0) {
                                    goto L3;
                                }
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14140);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0) {
                                    goto L3;
                                }
                            }
                        }
                    }
                    // The slot address is stored in the word at 2147942400 - 15432 before the
                    // routine is called with A0 set to the slot. After it returns, the halfword at
                    // +68 and the byte at +72 are cleared.
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149159168u;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S0 - 4, 0);
                    mem.WriteU8(c.S0, 0);
                }
            L3:;
                c.S1 = c.S1 + 188;
            L4:;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            while (true);
            c.S0 = c.S0 + 188;
        }
        c.RA = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
        return;
    }
    /// <summary>
    /// A simpler version of the slot loop. A slot runs when its routine is set and either its step
    /// is 0 or flag 65536 is set; other slots are skipped with no range, counter or destroy checks.
    /// It applies the same low-nibble countdown, with S2 holding the table at 2149056512 + 2140.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UpdateStageEntities(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 16, c.S0);
        }
        else {
            mem.WriteU32(c.SP + 16, c.S0);
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 2140;
            c.S0 = c.S1 + 72;
            do {
                Poll(c, m);
                c.V0 = mem.ReadU32(c.S0 - 32);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 - 28);
                    if (c.V0 == 0) {
                        c.V0 = 65536u;
                    }
                    else {
                        c.V0 = 65536u;
                        c.V1 = mem.ReadU32(c.S0 - 20);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = c.V1 & 15u;
                            goto L0;
                        }
                        c.V0 = c.V1 & 15u;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU8(c.S0 + 1);
                            // Flag bit 0 comes from a halfword read at +52 rather than the full
                            // word, and it selects between the two table entries as in
                            // RBO4_Update_Impl.
                            c.V1 = mem.ReadU16(c.S0 - 20);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.V0 = mem.ReadU16(c.V0);
                            c.V1 = c.V1 - 1;
                            mem.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0) {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                            else {
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 34);
                                mem.WriteU16(c.S0 + 34, 0);
                                mem.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                    }
                    // Same call sequence as RBO4_Update_Impl: the current slot is published, its
                    // routine is called, then +68 and +72 are cleared.
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149159428u;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S0 - 4, 0);
                    mem.WriteU8(c.S0, 0);
                }
            L0:;
                c.S1 = c.S1 + 188;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            while (true);
            c.S0 = c.S0 + 188;
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Runs the widescreen hit-detection pre-hook. When it returns false, RBO4_HitDetection_Impl is
    /// not called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_HitDetection(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) {
            return;
        }
        RBO4_HitDetection_Impl(c, m);
    }
}
