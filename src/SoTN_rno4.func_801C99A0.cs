/*
 * Entity routines that run once per frame on an entity whose pointer arrives in A0. Each routine
 * reads a step value at +44, does that step's work, and advances or resets it. The routines share
 * helpers: RNO4_InitializeEntity, RNO4_AnimateEntity, RNO4_AllocEntity, the CreateEntity calls and
 * DestroyEntity_rno4. Several of them draw numbers from Random_rno4, which keeps its seed at a
 * fixed address. Callee-saved registers go into a frame below SP on entry and are reloaded at the
 * closing label, so any new branch has to leave through that label. The update entry lets a
 * pre-hook decide whether the stage update runs at all.
 */
using Recompiled;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
public static partial class SoTN_rno4 {
    /// <summary>
    /// Runs one frame of the entity held in S2. Step 0 initializes; if a global flag byte is clear,
    /// it goes on into step 1 in the same call. Step 1 waits for byte +72 to be nonzero, plays
    /// sound 1604 and advances. Step 2 counts a hit in +132, rewrites four halfwords and spawns a
    /// child. Step 3 counts down +128 and returns to step 1. Any other step only restores
    /// registers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C99A0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // S0–S3 and RA are stored in the 40-byte frame because the calls below overwrite them. The
        // exit block reloads them from the same offsets.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = 1u;
        // Step 1 skips initialization and goes to the byte +72 check that follows the init block.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)(c.V1) < (int)(2) ? 1 : 0);
        } else {
        c.V0 = (uint)((int)(c.V1) < (int)(2) ? 1 : 0);
        // The step is a u16, so a signed test below 2 here leaves only step 0, which falls into
        // initialization. Step 2 jumps with V0 = 3, step 3 goes to the countdown, and any other
        // value goes to the exit.
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L_801C9C10_rno4;
            }
        } else {
        c.V0 = 2u;
        if (c.V1 == c.V0) {
            c.V0 = 3u;
            goto L_801C9A00;
        }
        c.V0 = 3u;
        if (c.V1 != c.V0) {
            goto L_801C9C10_rno4;
        }
        goto L_801C9B40;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2828;
        c.S1 = 0;
        c.RA = 0x801C9A10;
        RNO4_InitializeEntity(c, m);
        c.A2 = 0x9F;
        c.V0 = 8;
        mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
        c.V0 = 32;
        mem.WriteU8(c.S2 + 71u, (byte)(c.V0));
        c.V0 = 2;
        mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU8(c.V0 - 0x4149);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 5868;
        // Worked example: a flag byte of 0 gives 0, then 0 after negation, then 0 after the mask,
        // so row offset 0. A nonzero flag gives 1, then 0xFFFFFFFF, then 48. That is the same row
        // step 2 reaches once +132 is 3 (3 << 4 = 48).
        c.V0 = (uint)((0 < c.V0) ? 1 : 0);
        c.V0 = 0 - c.V0;
        c.V0 = c.V0 & 48;
        c.A1 = c.V0 + c.V1;
        // Copies four halfwords, taking every other halfword of the row because A1 steps by 4.
        // They go into a table whose base pointer is reloaded from a fixed address on each pass.
        // The destination indices are 159, 143, 127 and 111, each doubled into a byte offset (159
        // becomes 318).
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.A2 << 1;
            c.A2 = c.A2 - 16;
            c.S1 = c.S1 + 1;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084);
            c.A0 = mem.ReadU16(c.A1 + 0);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0 + 0, (ushort)(c.A0));
            c.V0 = (uint)((int)(c.S1) < (int)(4) ? 1 : 0);
            c.A1 = c.A1 + 4;
        } while (c.V0 != 0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU8(c.V0 - 0x4149);
        // With the flag set, the entity frees itself right after writing the row instead of
        // waiting for step 1.
        if (c.V0 != 0) {
            goto L_801C9B50;
        }
        }
        // Step 1 logic. When reached from step 0 in the same frame, the step read below is 0, so
        // the entity moves to step 1 rather than 2.
        c.V0 = mem.ReadU8(c.S2 + 72u);
        if (c.V0 == 0) {
            goto L_801C9C10_rno4;
        }
        c.A0 = 1604;
        c.RA = 0x801C9AA4;
        RNO4_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1;
        // The new step is written at L_801C9B24, the same store step 3 uses when it resets to 1.
        goto L_801C9B24;
    L_801C9A00:
        c.A2 = 0x9F;
        c.S1 = 0;
        // +132 is incremented before use, so the hits pick rows 16, 32 and 48 bytes into the table
        // in turn.
        c.V0 = mem.ReadU32(c.S2 + 132u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 5868;
        c.V0 = c.V0 + 1;
        c.A0 = c.V0 << 4;
        c.A1 = c.A0 + c.V1;
        mem.WriteU32(c.S2 + 132u, c.V0);
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.A2 << 1;
            c.A2 = c.A2 - 16;
            c.S1 = c.S1 + 1;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084);
            c.A0 = mem.ReadU16(c.A1 + 0);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0 + 0, (ushort)(c.A0));
            c.V0 = (uint)((int)(c.S1) < (int)(4) ? 1 : 0);
            c.A1 = c.A1 + 4;
        } while (c.V0 != 0);
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 0x27A8;
        c.A0 = c.S3;
        c.A1 = c.S3 + 0x1780;
        c.RA = 0x801C9B14;
        // RNO4_AllocEntity gets a start pointer in A0 and an end in A1 (S3 + 0x1780). A zero in V0
        // means no slot, so the child setup is skipped. The type-2 child gets 0x11 at +48.
        RNO4_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
        } else {
        c.A0 = 2;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801C9B2C;
        RNO4_CreateEntityFromEntity(c, m);
        c.V0 = 0x11;
        mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }
        c.V0 = mem.ReadU16(c.S2 + 44u);
        // Step 3 waits 20 frames. The step is written as its old value plus one, so 2 becomes 3.
        c.V1 = 20;
        mem.WriteU32(c.S2 + 128u, c.V1);
        c.V1 = mem.ReadU32(c.S2 + 132u);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        c.V0 = 3;
        // Only the third hit (+132 == 3) goes on to the burst below. Earlier hits leave the entity
        // in step 3.
        if (c.V1 != c.V0) {
            c.S1 = 0;
            goto L_801C9C10_rno4;
        }
        c.S1 = 0;
        c.A0 = c.S3;
        // Spawns sixteen type-0x52 children, checking each allocation. Random_rno4 returns 0..255.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801C9B64;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x52;
            } else {
            c.A0 = 0x52;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801C9B7C;
            RNO4_CreateEntityFromEntity(c, m);
            c.RA = 0x801C9B84;
            Random_rno4(c, m);
            // x becomes x + 4 - (rand & 15), giving x-11 up to x+4. y becomes y + 31 - 4*i, from
            // +31 at i = 0 down to -29 at i = 15, which stacks the children in a column.
            c.V0 = c.V0 & 15;
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.A0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 + 4;
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 + 31;
            c.V0 = c.S1 << 2;
            c.A0 = c.A0 - c.V0;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.RA = 0x801C9BB0;
            Random_rno4(c, m);
            // Worked values for the 32-bit speed at +8: rand 0 gives 32768, rand 128 gives 0, and
            // rand 255 gives 32768 - 65280 = -32512.
            c.V0 = c.V0 << 8;
            c.V1 = 32768u;
            c.V1 = c.V1 - c.V0;
            c.V0 = 1;
            mem.WriteU32(c.S0 + 8u, c.V1);
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)(c.S1) < (int)(16) ? 1 : 0);
            c.A0 = c.S3;
        } while (c.V0 != 0);
        // Calls the function pointer stored at one fixed address with A0 = 1604. It then sets the
        // flag byte that step 0 tests and calls a second pointer, loaded after the first call
        // returns, with A0 = 203.
        c.A0 = c.S3;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 1604;
        c.RA = 0x801C9BEC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 0x3794);
        c.V0 = 1;
        c.At = 2147745792u;
        mem.WriteU8(c.At - 0x4149, (byte)(c.V0));
        c.A0 = 203;
        c.RA = 0x801C9C08;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
    // Both the flag-set path in step 0 and the end of the burst arrive here to free the entity.
    L_801C9B50:
        c.A0 = c.S2;
        c.RA = 0x801C9C10;
        DestroyEntity_rno4(c, m);
        goto L_801C9C10_rno4;
    // Step 3 worked example: with 20 stored by step 2, frames 1–19 store 19 down to 1 and return.
    // The 20th frame stores 0 and sets the step back to 1.
    L_801C9B40:
        c.V0 = mem.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            mem.WriteU32(c.S2 + 128u, c.V0);
            goto L_801C9C10_rno4;
        }
        mem.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 1;
    L_801C9B24:
        mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
    L_801C9C10_rno4:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
    
    /// <summary>
    /// Per-frame routine for a child entity. Step 0 initializes and runs the step-1 body in the
    /// same call. The step-1 body spins the entity, adds 8192 to the speed at +12 and calls a probe
    /// through a pointer. On a probe hit it either bounces or replaces itself with a type-6 child.
    /// Any other step only restores registers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801C9C54_rno4(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 72u;
    mem.WriteU32(c.SP + 56u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 64u, c.RA);
    mem.WriteU32(c.SP + 60u, c.S1);
    c.V1 = mem.ReadU16(c.S0 + 44u);
    if (c.V1 == 0) {
        c.V0 = 1;
    } else {
    c.V0 = 1;
    if (c.V1 != c.V0) {
        goto L_801CA09C_rno4;
    }
    goto L_801C9D08;
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2804;
    c.RA = 0x801C9C98;
    RNO4_InitializeEntity(c, m);
    c.V0 = 4;
    mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
    c.V0 = 0xFFFF8001;
    mem.WriteU16(c.S0 + 84u, (ushort)(c.V0));
    c.RA = 0x801C9CAC;
    Random_rno4(c, m);
    // An odd random value writes 38 to +86, an even one writes 39.
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        c.V0 = 38;
    } else {
    c.V0 = 38;
    c.V0 = 39;
    }
    mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
    // A signed test on +8: a negative value sets +20 to 1, and any other value leaves +20 as
    // initialized.
    c.V0 = mem.ReadU32(c.S0 + 8u);
    if ((int)(c.V0) >= 0) {
        c.V0 = 1;
    } else {
    c.V0 = 1;
    mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
    }
L_801C9D08:
    c.RA = 0x801C9CDC;
    // Calls a fixed target address every frame of this body. The entity routine below calls the
    // same target in its lunge state.
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
    c.A0 = mem.ReadU16(c.S0 + 30u);
    c.V1 = mem.ReadU16(c.S0 + 48u);
    // +30 grows by 32 per frame, or by 64 when +48 is nonzero. In that case the first store is
    // overwritten by the second.
    c.V0 = c.A0 + 32;
    if (c.V1 == 0) {
        mem.WriteU16(c.S0 + 30u, (ushort)(c.V0));
    } else {
    mem.WriteU16(c.S0 + 30u, (ushort)(c.V0));
    c.V0 = c.A0 + 64;
    mem.WriteU16(c.S0 + 30u, (ushort)(c.V0));
    }
    // The probe gets A0 = signed x, A1 = signed y + 6, A2 = the stack buffer at SP+16 and A3 = 0.
    // Afterwards bit 0 of the buffer's first word is tested, and the halfword 24 bytes into the
    // buffer (SP+40) is added to y.
    c.A2 = c.SP + 0x10;
    c.A3 = 0;
    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
    c.V0 = mem.ReadU32(c.S0 + 12u);
    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
    // +12 is stored before the probe, so a hit this frame tests the speed including this frame's
    // 8192.
    c.V0 = c.V0 + 8192;
    mem.WriteU32(c.S0 + 12u, c.V0);
    c.V0 = 2147745792u;
    c.V0 = mem.ReadU32(c.V0 - 0x3844);
    c.A1 = c.A1 + 6;
    c.RA = 0x801C9D28;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 = mem.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU32(c.S0 + 12u);
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        c.V0 = 32767u;
        // This is a signed comparison. Only speeds above 32767 bounce; 32767 or less, including
        // any negative speed, ends in spawn-and-destroy.
        c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 0x55550000;
        } else {
        c.V0 = 0x55550000;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C9D74;
        RNO4_AllocEntity(c, m);
        c.S1 = c.V0;
        // If allocation fails, the child is skipped but the entity is still destroyed.
        if (c.S1 == 0) {
            c.A0 = 6;
        } else {
        c.A0 = 6;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801C9D8C;
        RNO4_CreateEntityFromEntity(c, m);
        c.V0 = 0x10;
        mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
        }
        c.A0 = c.S0;
        c.RA = 0x801C9D9C;
        DestroyEntity_rno4(c, m);
        goto L_801CA09C_rno4;
        }
        // Multiplying by 0x55555556, keeping the high word and subtracting the operand's sign bit
        // gives signed division by 3, truncated toward zero. So +12 becomes -(2v)/3. Worked
        // example: v = 32768 gives -65536, then -21845.
        c.V0 = c.V0 | 0x5556;
        c.V1 = 0 - c.V1;
        c.V1 = c.V1 << 1;
        long b = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)b;
        c.HI = (uint)(b >> 32);
        c.V1 = (uint)((int)(c.V1) >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.S0 + 12u, c.V0);
    }
L_801CA09C_rno4:
    c.RA = mem.ReadU32(c.SP + 64u);
    c.S1 = mem.ReadU32(c.SP + 60u);
    c.S0 = mem.ReadU32(c.SP + 56u);
    c.SP = c.SP + 72u;
}
    
    /// <summary>
    /// State machine for the entity in S2, whose parameter halfword at +48 is kept in S0. When bit
    /// 256 of +52 is set and the step is not 4, it calls func_801CE23C with 4 before choosing a
    /// state. Steps 0–4 select a handler through a table. Every handler except the burst ends in a
    /// shared tail that sets +16, +18, +70 and +71 from +86. The burst state frees the entity and
    /// skips the tail.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_EntityKillerFish(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 36u, c.RA);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.V0 = 4;
        } else {
        c.V0 = 4;
        c.V1 = mem.ReadU16(c.S2 + 44u);
        if (c.V1 == c.V0) {
            goto L_801CA1EC;
        }
        c.A0 = 4;
        c.RA = 0x801C9E28;
        func_801CE23C(c, m);
        }
        // The step is read again after func_801CE23C, so whatever +44 holds after that call
        // selects the state.
        c.V1 = mem.ReadU16(c.S2 + 44u);
L_801CA1EC:
        c.S0 = mem.ReadU16(c.S2 + 48u);
        // Only steps below 5 index the table. The word at a fixed address plus step*4 is compared
        // with five known addresses, each mapped to a label below.
        c.V0 = (uint)((int)(c.V1) < (int)(5) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
        c.V0 = c.V1 << 2;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x44D8);
        uint b1 = c.V0;
        if (b1 <= 2149359216u) {
            if (b1 == 2149359188u) {
                goto L_801CA264;
            }
            if (b1 == 2149359216u) {
                goto L_801CA304;
            }
        }
        else {
            if (b1 == 2149359280u) {
                goto L_801CA3B0;
            }
            if (b1 == 2149359448u) {
                goto L_801CA5C8;
            }
            if (b1 == 2149359596u) {
                goto L_801CA6CC;
            }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    L_801CA264:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3164;
        c.RA = 0x801C9E64;
        RNO4_InitializeEntity(c, m);
        // Facing at +20 is set from bit 0 of the parameter halfword.
        c.V0 = c.S0 & 1;
        mem.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        goto L_801CA240;
    L_801CA304:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5932;
        c.A1 = c.S2;
        c.RA = 0x801C9E80;
        RNO4_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_801CA240;
        }
        c.RA = 0x801C9E90;
        SoTN_main.rand(c, m);
        // Once the animation returns 0, there is a one-in-four chance (rand & 3 == 0) to call
        // func_801CE23C(2) and load 256 into the timer at +124.
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            goto L_801CA240;
        }
        c.A0 = 2;
        c.RA = 0x801C9EA4;
        func_801CE23C(c, m);
        c.V0 = 256;
        mem.WriteU32(c.S2 + 124u, c.V0);
        goto L_801CA240;
    L_801CA3B0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5944;
        c.A1 = c.S2;
        c.RA = 0x801C9EC0;
        RNO4_AnimateEntity(c, m);
        // Bit 128 of the animation result, together with +80 being 3 or 7, starts a lunge. The
        // speed at +8 becomes 0xFFFE8000 when +20 is nonzero and 0x18000 otherwise.
        c.V0 = c.V0 & 128;
        if (c.V0 == 0) {
            c.V0 = 3;
        } else {
        c.V0 = 3;
        c.V1 = mem.ReadU16(c.S2 + 80u);
        if (c.V1 == c.V0) {
            c.V0 = 7;
        } else {
        c.V0 = 7;
        if (c.V1 != c.V0) {
            goto L_801CA428;
        }
        }
        c.V0 = mem.ReadU16(c.S2 + 20u);
        if (c.V0 != 0) {
            c.V0 = 0xFFFE0000;
        } else {
        c.V0 = 0xFFFE0000;
        c.V0 = 0x10000;
        }
        c.V0 = c.V0 | 0x8000;
        mem.WriteU32(c.S2 + 8u, c.V0);
        }
    L_801CA428:
        c.V1 = mem.ReadU32(c.S2 + 8u);
        if (c.V1 != 0) {
            c.V0 = mem.ReadU16(c.S2 + 20u);
            if (c.V0 != 0) {
                c.V0 = c.V1 + 0x400;
            } else {
            c.V0 = c.V1 + 0x400;
            c.V0 = c.V1 - 0x400;
            }
            mem.WriteU32(c.S2 + 8u, c.V0);
        }
        c.RA = 0x801C9F30;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
        // Timer at +124: starting from 256, frames 1–255 store 255 down to 1. On the 256th frame
        // the speed is cleared and func_801CE23C(3) is called.
        c.V0 = mem.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            mem.WriteU32(c.S2 + 124u, c.V0);
            goto L_801CA240;
        }
        mem.WriteU32(c.S2 + 124u, c.V0);
        mem.WriteU32(c.S2 + 8u, 0);
        c.A0 = 3;
        c.RA = 0x801C9F50;
        func_801CE23C(c, m);
        goto L_801CA240;
    L_801CA5C8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5964;
        c.A1 = c.S2;
        c.RA = 0x801C9F68;
        RNO4_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_801CA240;
        }
        // +128 counts these visits. An odd old value calls func_801CE23C(1). An even one loads the
        // timer with 256 and calls func_801CE23C(2). Example: old values 0, 1, 2 give arguments 2,
        // 1, 2.
        c.V0 = mem.ReadU32(c.S2 + 128u);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            mem.WriteU32(c.S2 + 128u, c.V1);
        } else {
        mem.WriteU32(c.S2 + 128u, c.V1);
        c.A0 = 1;
        goto L_801CA654;
        }
        c.V0 = 256;
        mem.WriteU32(c.S2 + 124u, c.V0);
        c.A0 = 2;
    L_801CA654:
        c.RA = 0x801C9FA4;
        func_801CE23C(c, m);
        // Facing flips. x then shifts by -8 when the new facing is nonzero and by +8 when it is
        // zero, and +86 is set to 1.
        c.V0 = mem.ReadU16(c.S2 + 20u);
        c.V0 = c.V0 ^ 1;
        mem.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.S2 + 20u);
        c.V0 = 1;
        if (c.V1 == 0) {
            mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
        } else {
        mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 - 8;
        mem.WriteU16(c.S2 + 2u, (ushort)(c.V0));
        goto L_801CA240;
        }
        c.V0 = mem.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 + 8;
        mem.WriteU16(c.S2 + 2u, (ushort)(c.V0));
        goto L_801CA240;
    L_801CA6CC:
        c.A0 = 1621;
        c.RA = 0x801C9FF4;
        RNO4_PlaySfxPositional(c, m);
        // Sound 1621, then five type-0x5F children. The table at +5976 holds two halfwords per
        // child, x then y. x is added when facing is nonzero and subtracted otherwise; y is always
        // added.
        c.S1 = 2149056512u;
        c.S1 = c.S1 + 5976;
        c.S3 = 0;
        c.S4 = 2148007936u;
        c.S4 = c.S4 - 0x27A8;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 0x1780;
            c.RA = 0x801CA014;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            // An allocation failure ends the loop early. Children already made stay, and this
            // entity is still destroyed.
            if (c.S0 == 0) {
                c.A0 = 0x5F;
                goto L_801CA934_rno4;
            }
            c.A0 = 0x5F;
            c.A1 = c.S0;
            c.RA = 0x801CA028;
            RNO4_CreateEntityFromCurrentEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 20u);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = mem.ReadU16(c.S1 + 0);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 + c.V1;
            } else {
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 0);
            c.S1 = c.S1 + 2;
            c.V0 = c.V0 - c.V1;
            }
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0);
            c.S1 = c.S1 + 2;
            c.V1 = mem.ReadU16(c.S0 + 6u);
            c.S3 = c.S3 + 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = (uint)((int)(c.S3) < (int)(5) ? 1 : 0);
            // The loop exits before storing the fifth child's y, so that store follows the loop.
            if (c.V0 == 0) {
                break;
            }
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
        }
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
    L_801CA934_rno4:
        c.A0 = c.S2;
        c.RA = 0x801CA088;
        DestroyEntity_rno4(c, m);
        // The entity has just been freed, so the shared tail is skipped.
        goto L_801CABEC;
        }
    L_801CA240:
        c.S0 = mem.ReadU16(c.S2 + 86u);
        c.V0 = 9;
        c.V1 = c.S0 & 0xFFFF;
        if (c.V1 != c.V0) {
            c.V0 = 6;
        } else {
        c.V0 = 6;
        mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
        c.V0 = 0xFFFFFFF6;
        goto L_801CABA0;
        }
        c.V0 = 20;
        mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
        c.V0 = c.S0 - 10;
        // Unsigned subtraction folds the 10–12 range test into one compare. For example, 11 - 10 =
        // 1 is below 3, while 5 - 10 wraps to 0xFFFFFFFB and fails.
        c.V0 = (uint)((c.V0) < (3u) ? 1 : 0);
        if (c.V0 == 0) {
            mem.WriteU16(c.S2 + 16u, (ushort)(0));
            goto L_801CABE0;
        }
        mem.WriteU16(c.S2 + 16u, (ushort)(0));
        c.V0 = 16;
        mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
        c.V0 = 4;
    L_801CABA0:
        mem.WriteU16(c.S2 + 16u, (ushort)(c.V0));
    L_801CABE0:
        c.V0 = 2;
        mem.WriteU16(c.S2 + 18u, (ushort)(c.V0));
        c.V0 = 8;
        mem.WriteU8(c.S2 + 71u, (byte)(c.V0));
    L_801CABEC:
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
    
    /// <summary>
    /// Step 0 fills fixed fields and lowers the speed at +12. Any nonzero step adds +12 to the
    /// 32-bit position at +4 each frame and animates, destroying the entity once the animation
    /// returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CA10C(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 != 0) {
            // A1 holds the entity for the RNO4_AnimateEntity call further down.
            c.A1 = c.S0;
        } else {
            c.A1 = c.S0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2804;
            c.RA = 0x801CA13C;
            RNO4_InitializeEntity(c, m);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = 14;
            mem.WriteU16(c.S0 + 84u, (ushort)(c.V0));
            c.V0 = 121;
            mem.WriteU16(c.S0 + 90u, (ushort)(c.V0));
            c.V0 = 744;
            mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V0 = 48;
            mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = 8;
            mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
            c.V0 = 96;
            mem.WriteU16(c.S0 + 80u, (ushort)(0));
            mem.WriteU16(c.S0 + 82u, (ushort)(0));
            mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
            // The high byte of +48 is copied to +36 only when it is nonzero. For example, 0x0300
            // stores 3.
            c.V0 = c.V1 & 0xFF00;
            if (c.V0 == 0) {
                c.V1 = 0xFFFF0000;
            } else {
            c.V1 = 0xFFFF0000;
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
            // Adding 0xFFFF0000 wraps, so the speed at +12 drops by 0x10000.
            c.V0 = mem.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 12u, c.V0);
            goto L_801CA204;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5996;
        c.V0 = mem.ReadU32(c.S0 + 4u);
        c.V1 = mem.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 4u, c.V0);
        c.RA = 0x801CA1C0;
        RNO4_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801CA1D0;
            DestroyEntity_rno4(c, m);
        }
    L_801CA204:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    
    /// <summary>
    /// Generator with its seed at a fixed address. seed*256 + seed = 257*seed, then adding that
    /// value shifted left by 16 gives seed*0x01010101, plus 1. V0 returns the top 8 bits, 0..255.
    /// Examples: seed 0 becomes 1 and returns 0; seed 1 becomes 0x01010102 and returns 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Random_rno4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 0x78B8);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 0x78B8, c.V0);
        c.V0 = c.V0 >> 24;
    }
    
    /// <summary>
    /// PreHook.Run gets WidescreenPatch.UpdateWide with the context and memory. When it returns
    /// false, RNO4_Update_Impl is skipped for this call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_Update(CpuContext c, IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        RNO4_Update_Impl(c, m);
    }
}
}
