/*
 * Runs per-record behavior over one block of 192 records, each 188 bytes apart, from 0x800762D8 up
 * to 0x8007EFD8, and also provides a seeded byte generator. The two entity handlers take a record
 * address in A0 and branch on the 16-bit step at offset 44. The shot handler sets a byte at
 * 0x8003BE6F, which the wall handler polls to move from step 1 to step 2. Update ticks shared
 * countdowns, then walks the whole block and calls each record's function pointer at offset 40;
 * records past step 0 must first pass bounds, timer and gating checks on their flag word at offset
 * 52, and UpdateStageEntities walks the same block with a narrower test. Update and HitDetection
 * first run a pre-hook that can skip the real body.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0
{
    /// <summary>
    /// Handles one record whose address arrives in A0 and is kept in S1 for the whole call. Step 0
    /// runs InitializeEntity with the descriptor at 0x801809B4, fills fields 84, 86, 22 and 36 and
    /// the word at 8, then falls into the step 1 code in the same call. Step 1 moves the record and
    /// tests its position, and any other step returns without touching it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCannonShot_rnz0(CpuContext ctx, IMemory mem)
    {
        var ram = (PSMemory)mem;
        // Reserves a 32-byte frame; S1, RA and S0 are saved here and restored at L_1, so the
        // caller gets them back unchanged.
        ctx.SP = (uint)(ctx.SP - 32);
        ram.WriteU32((ctx.SP + 20), ctx.S1);
        ctx.S1 = ctx.A0;
        ram.WriteU32((ctx.SP + 24), ctx.RA);
        ram.WriteU32((ctx.SP + 16), ctx.S0);
        ctx.V1 = ram.ReadU16((ctx.S1 + 44));
        if (ctx.V1 != 0)
        {
            ctx.V0 = 1;
            if (ctx.V1 != ctx.V0) goto L_1;
            goto L_0;
        }
        ctx.V0 = 1;
        // A0 becomes 0x80180000 + 2484 = 0x801809B4, the same descriptor the wall handler passes.
        ctx.A0 = 0x80180000;
        ctx.A0 = (uint)(ctx.A0 + 2484);
        ctx.RA = 0x801aca10;
        InitializeEntity_rnz0(ctx, mem);
        ctx.V0 = 2;
        ram.WriteU16((ctx.S1 + 84), (ushort)ctx.V0);
        ctx.V0 = 1;
        ram.WriteU16((ctx.S1 + 86), (ushort)ctx.V0);
        ctx.V0 = 33199;
        ram.WriteU16((ctx.S1 + 22), (ushort)ctx.V0);
        ctx.V0 = 111;
        ram.WriteU16((ctx.S1 + 36), (ushort)ctx.V0);
        // Stored as a full 32-bit word at offset 8; read as signed it is -524288, which is -8 in
        // the upper 16 bits.
        ctx.V0 = 0xfff80000;
        ram.WriteU32((ctx.S1 + 8), ctx.V0);
L_0:
        ctx.RA = 0x801aca40;
        MoveEntity_rnz0(ctx, mem);
        // Adds the signed 16-bit value at offset 2 to the signed 16-bit value at 0x8007308E and
        // compares the sum signed: for example 100 + 5 = 105 enters the block, while 100 + 12 =
        // 112 does not.
        ctx.V0 = (uint)(short)ram.ReadU16((ctx.S1 + 2));
        ctx.V1 = 0x80070000;
        ctx.V1 = (uint)(short)ram.ReadU16((ctx.V1 + 12430));
        ctx.V0 = (uint)(ctx.V0 + ctx.V1);
        ctx.V0 = ((int)(ctx.V0) < 112) ? 1u : 0u;
        if (ctx.V0 != 0)
        {
            // Calls through the pointer stored at 0x8003C7C0 with A0 = 1.
            ctx.V0 = 0x80040000;
            ctx.V0 = ram.ReadU32((ctx.V0 - 14400));
            ctx.A0 = 1;
            ctx.RA = 0x801aca74;
            Dispatcher.Call(ctx, mem, ctx.V0);
            // A0 = 0x8007D858 and A1 = 0x8007EFD8; that range is 6016 bytes, exactly the last 32
            // records of 188 bytes in the block Update walks, and it ends where Update's loop
            // ends.
            ctx.A0 = 0x80080000;
            ctx.A0 = (uint)(ctx.A0 - 10152);
            ctx.A1 = (uint)(ctx.A0 + 6016);
            ctx.RA = 0x801aca84;
            Dispatcher.Call(ctx, mem, 0x801b088c);
            // A nonzero result is used as a record address: it is passed to CreateEntityFromEntity
            // along with 2 and this record, and then its field 48 is set to 3. A zero result skips
            // both.
            ctx.S0 = ctx.V0;
            if (ctx.S0 != 0)
            {
                ctx.A0 = 2;
                ctx.A1 = ctx.S1;
                ctx.A2 = ctx.S0;
                ctx.RA = 0x801aca9c;
                CreateEntityFromEntity_rnz0(ctx, mem);
                ctx.V0 = 3;
                ram.WriteU16((ctx.S0 + 48), (ushort)ctx.V0);
            }
            else
            {
                ctx.A0 = 2;
            }
            // Sets the byte at 0x8003BE6F to 1 whether or not a record came back; EntityCannonWall
            // advances from step 1 only once this byte is nonzero.
            ctx.V0 = 1;
            ctx.At = 0x80040000;
            ram.WriteU8((ctx.At - 16785), (byte)ctx.V0);
            // Finally hands this record to 0x801b001c; the same call ends the wall handler's step
            // 0 and step 2 paths and the out-of-bounds path in Update.
            ctx.A0 = ctx.S1;
            ctx.RA = 0x801acab8;
            Dispatcher.Call(ctx, mem, 0x801b001c);
        }
L_1:
        ctx.RA = ram.ReadU32((ctx.SP + 24));
        ctx.S1 = ram.ReadU32((ctx.SP + 20));
        ctx.S0 = ram.ReadU32((ctx.SP + 16));
        ctx.SP = (uint)(ctx.SP + 32);
        return;
    }

    /// <summary>
    /// Handles a record in A0, kept in S0, by its step at offset 44. Step 0 initializes with the
    /// descriptor at 0x801809B4 and writes six halfwords into the buffer whose address is held at
    /// 0x80073084. Step 1 waits for the byte at 0x8003BE6F and then increments the step. Step 2
    /// calls through 0x8003C7DC with 1604 and writes the same six halfwords at other positions.
    /// Steps 0 and 2 end by passing the record to 0x801b001c, and every other step returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCannonWall_rnz0(CpuContext ctx, IMemory mem)
    {
        var ram = (PSMemory)mem;
        ctx.SP = (uint)(ctx.SP - 24);
        ram.WriteU32((ctx.SP + 16), ctx.S0);
        ctx.S0 = ctx.A0;
        ram.WriteU32((ctx.SP + 20), ctx.RA);
        ctx.V1 = ram.ReadU16((ctx.S0 + 44));
        ctx.V0 = 1;
        // The step is read as an unsigned 16-bit value, so the signed test below only ever sees 0
        // and up; step 1 skips straight to the flag check after this block.
        if (ctx.V1 == ctx.V0)
        {
            ctx.V0 = ((int)(ctx.V1) < 2) ? 1u : 0u;
        }
        else
        {
            ctx.V0 = ((int)(ctx.V1) < 2) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                ctx.V0 = 2;
                if (ctx.V1 != ctx.V0) goto L_2;
                goto L_0;
            }
            // Only step 0 reaches the initialization here, because step 1 was taken above and
            // steps of 2 or more were routed away.
            if (ctx.V1 != 0) goto L_2;
            ctx.A0 = 0x80180000;
            ctx.A0 = (uint)(ctx.A0 + 2484);
            ctx.RA = 0x801acb2c;
            InitializeEntity_rnz0(ctx, mem);
            // A3 walks six consecutive halfwords of the table at 0x80180D94. A2 is a halfword
            // index into the buffer that starts at 185 and drops by 16, so the writes land at
            // indices 185, 169, 153, 137, 121 and 105.
            ctx.A3 = 0x80180000;
            ctx.A3 = (uint)(ctx.A3 + 3476);
            ctx.A2 = 185;
            ctx.A1 = 0;
            do
            {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = ctx.A2 << 1;
                ctx.A2 = (uint)(ctx.A2 - 16);
                ctx.A1 = (uint)(ctx.A1 + 1);
                ctx.V1 = 0x80070000;
                // The buffer base is reloaded from 0x80073084 on every pass, and the index is
                // doubled into a byte offset.
                ctx.V1 = ram.ReadU32((ctx.V1 + 12420));
                ctx.A0 = ram.ReadU16(ctx.A3);
                ctx.V0 = (uint)(ctx.V0 + ctx.V1);
                ram.WriteU16((ctx.V0), (ushort)ctx.A0);
                ctx.V0 = ((int)(ctx.A1) < 6) ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    break;
                }
                ctx.A3 = (uint)(ctx.A3 + 2);
            }
            while (true);
            ctx.A3 = (uint)(ctx.A3 + 2);
            goto L_1;
        }
        // Step 1: while the byte at 0x8003BE6F is zero the step stays 1. Once EntityCannonShot has
        // set it, the step becomes 2 and the next call runs the L_0 path.
        ctx.V0 = 0x80040000;
        ctx.V0 = ram.ReadU8((ctx.V0 - 16785));
        if (ctx.V0 == 0) goto L_2;
        ctx.V0 = ram.ReadU16((ctx.S0 + 44));
        ctx.V0 = (uint)(ctx.V0 + 1);
        ram.WriteU16((ctx.S0 + 44), (ushort)ctx.V0);
        goto L_2;
L_0:
        ctx.V0 = 0x80040000;
        ctx.V0 = ram.ReadU32((ctx.V0 - 14372));
        // Calls through the pointer stored at 0x8003C7DC with A0 = 1604.
        ctx.A0 = 1604;
        ctx.RA = 0x801acbac;
        Dispatcher.Call(ctx, mem, ctx.V0);
        ctx.A3 = 0x80180000;
        ctx.A3 = (uint)(ctx.A3 + 3476);
        // Same copy as step 0 from the same six-halfword table, but here the index starts at 70
        // and rises by 16: 70, 86, 102, 118, 134 and 150.
        ctx.A2 = 70;
        ctx.A1 = 0;
        do
        {
            Interrupts.Poll(ctx, mem);
            ctx.V0 = ctx.A2 << 1;
            ctx.A2 = (uint)(ctx.A2 + 16);
            ctx.A1 = (uint)(ctx.A1 + 1);
            ctx.V1 = 0x80070000;
            ctx.V1 = ram.ReadU32((ctx.V1 + 12420));
            ctx.A0 = ram.ReadU16(ctx.A3);
            ctx.V0 = (uint)(ctx.V0 + ctx.V1);
            ram.WriteU16((ctx.V0), (ushort)ctx.A0);
            ctx.V0 = ((int)(ctx.A1) < 6) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                break;
            }
            ctx.A3 = (uint)(ctx.A3 + 2);
        }
        while (true);
        ctx.A3 = (uint)(ctx.A3 + 2);
L_1:
        ctx.A0 = ctx.S0;
        ctx.RA = 0x801acbf0;
        Dispatcher.Call(ctx, mem, 0x801b001c);
L_2:
        ctx.RA = ram.ReadU32((ctx.SP + 20));
        ctx.S0 = ram.ReadU32((ctx.SP + 16));
        ctx.SP = (uint)(ctx.SP + 24);
        return;
    }

    /// <summary>
    /// Advances the 32-bit seed at 0x800978B8 as seed * 257 * 65537 + 1, which is seed * 0x01010101
    /// + 1 modulo 2^32. It stores the new seed and returns its top 8 bits in V0, so results range
    /// from 0 to 255. For example, seed 1 becomes 0x01010102 and returns 1, and seed 0 becomes 1
    /// and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rnz0(CpuContext ctx, IMemory mem)
    {
        var ram = (PSMemory)mem;
        ctx.V1 = 0x80090000;
        ctx.V1 = ram.ReadU32((ctx.V1 + 30904));
        ctx.V0 = (uint)(ctx.V1 << 8);
        ctx.V0 = (uint)(ctx.V0 + ctx.V1);
        ctx.V1 = (uint)(ctx.V0 << 16);
        ctx.V0 = (uint)(ctx.V0 + ctx.V1);
        ctx.V0 = (uint)(ctx.V0 + 1);
        ctx.At = 0x80090000;
        ram.WriteU32((ctx.At + 30904), ctx.V0);
        ctx.V0 = (uint)(ctx.V0 >> 24);
        return;
    }

    /// <summary>
    /// Runs WidescreenPatch.UpdateWide through PreHook.Run first. When that returns false the body
    /// is skipped for this call; otherwise Update_rnz0_Impl runs with the same context and memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_rnz0(CpuContext ctx, IMemory mem)
    {
        // PreHook: WidescreenPatch.UpdateWide
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateWide, ctx, mem)) return;
        }
        Update_rnz0_Impl(ctx, mem);
    }

    /// <summary>
    /// Counts down 32 halfword timers, then counts down a word timer that fires a call when it
    /// reaches zero. It then visits all 192 records and runs each record's function at offset 40,
    /// unless one of the checks below hands the record elsewhere or skips it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_rnz0_Impl(CpuContext ctx, IMemory mem)
    {
        var ram = (PSMemory)mem;
        ctx.SP = (uint)(ctx.SP - 40);
        ctx.A0 = 0;
        // The table at 0x801C4B68 holds 32 halfwords. Adding A1 = 65535 to a nonzero one and
        // keeping the low 16 bits subtracts 1, while zeros are left alone, so each entry counts
        // down and stops at 0.
        ctx.A2 = 0x801c0000;
        ctx.A2 = (uint)(ctx.A2 + 19304);
        ctx.A1 = 65535;
        ram.WriteU32((ctx.SP + 32), ctx.RA);
        ram.WriteU32((ctx.SP + 28), ctx.S1);
        ram.WriteU32((ctx.SP + 24), ctx.S0);
        ctx.V0 = (uint)(ctx.A0 << 16);
        do
        {
            Interrupts.Poll(ctx, mem);
            // The counter was shifted left by 16 earlier, so the arithmetic right shift by 15
            // turns it into a sign-extended byte offset equal to index * 2.
            ctx.V0 = (uint)((int)ctx.V0 >> 15);
            ctx.V1 = (uint)(ctx.V0 + ctx.A2);
            ctx.V0 = ram.ReadU16((ctx.V1));
            if (ctx.V0 == 0)
            {
                ctx.V0 = (uint)(ctx.A0 + 1);
            }
            else
            {
                ctx.V0 = (uint)(ctx.A0 + 1);
                ctx.V0 = ram.ReadU16((ctx.V1));
                ctx.V0 = (uint)(ctx.V0 + ctx.A1);
                ram.WriteU16((ctx.V1), (ushort)ctx.V0);
                ctx.V0 = (uint)(ctx.A0 + 1);
            }
            ctx.A0 = ctx.V0;
            ctx.V0 = (uint)(ctx.V0 << 16);
            ctx.V0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = ((int)(ctx.V0) < 32) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                break;
            }
            ctx.V0 = (uint)(ctx.A0 << 16);
        }
        while (true);
        ctx.V0 = (uint)(ctx.A0 << 16);
        // The word at 0x80097410, if nonzero, is decremented and stored. On the tick where it
        // reaches 0, the pointer at 0x8003C7B4 is called with A0 set to the word at 0x80097414,
        // and a zero word stays zero and fires nothing.
        ctx.V1 = 0x80090000;
        ctx.V1 = (uint)(ctx.V1 + 29712);
        ctx.V0 = ram.ReadU32((ctx.V1));
        if (ctx.V0 != 0)
        {
            ctx.V0 = (uint)(ctx.V0 - 1);
            if (ctx.V0 != 0)
            {
                ram.WriteU32((ctx.V1), ctx.V0);
            }
            else
            {
                ram.WriteU32((ctx.V1), ctx.V0);
                ctx.A0 = 0x80090000;
                ctx.A0 = ram.ReadU32((ctx.A0 + 29716));
                ctx.V0 = 0x80040000;
                ctx.V0 = ram.ReadU32((ctx.V0 - 14412));
                ctx.RA = 0x801accd8;
                Dispatcher.Call(ctx, mem, ctx.V0);
            }
        }
        // S1 is the record address, running from 0x800762D8 up to but not including 0x8007EFD8 in
        // steps of 188, which is 192 records. S0 = S1 + 72, so each S0-relative offset below is a
        // record offset minus 72: S0-32 is offset 40, S0-28 is 44, S0-20 is 52, S0-70 is 2, S0-66
        // is 6 and S0-50 is 22.
        ctx.S1 = 0x80070000;
        ctx.S1 = (uint)(ctx.S1 + 25304);
        ctx.V0 = 0x80080000;
        ctx.V0 = (uint)(ctx.V0 - 4136);
        ctx.V0 = (uint)(ctx.S1 < ctx.V0 ? 1 : 0);
        if (ctx.V0 == 0)
        {
            ctx.S0 = (uint)(ctx.S1 + 72);
        }
        else
        {
            ctx.S0 = (uint)(ctx.S1 + 72);
            do
            {
                Interrupts.Poll(ctx, mem);
                // Records with a null pointer at offset 40 are skipped entirely, and records at
                // step 0 skip every check and have their function called directly.
                ctx.V0 = ram.ReadU32((ctx.S0 - 32));
                if (ctx.V0 != 0)
                {
                    ctx.V0 = ram.ReadU16((ctx.S0 - 28));
                    if (ctx.V0 != 0)
                    {
                        ctx.A1 = ram.ReadU32((ctx.S0 - 20));
                        // Bit 31 of the flag word enables a bounds check on the halfwords at
                        // offsets 2 and 6. Bit 30 picks the tight box (offset 2 within -64..320,
                        // offset 6 within -64..288) over the wide box (-128..384 and -128..352).
                        // Adding the margin and masking to 16 bits folds both limits into one
                        // unsigned compare.
                        if ((int)ctx.A1 >= 0)
                        {
                            ctx.V0 = 33554432;
                        }
                        else
                        {
                            ctx.V0 = 33554432;
                            ctx.V0 = 1073741824;
                            ctx.V0 = (uint)(ctx.A1 & ctx.V0);
                            ctx.A0 = ram.ReadU16((ctx.S0 - 70));
                            ctx.V1 = ram.ReadU16((ctx.S0 - 66));
                            if (ctx.V0 == 0)
                            {
                                ctx.V0 = (uint)(ctx.A0 + 64);
                            }
                            else
                            {
                                ctx.V0 = (uint)(ctx.A0 + 64);
                                ctx.V0 = (uint)(ctx.V0 & 65535);
                                ctx.V0 = ((int)(ctx.V0) < 385) ? 1u : 0u;
                                if (ctx.V0 == 0)
                                {
                                    ctx.V0 = (uint)(ctx.V1 + 64);
                                    goto L_0;
                                }
                                ctx.V0 = (uint)(ctx.V1 + 64);
                                ctx.V0 = (uint)(ctx.V0 & 65535);
                                ctx.V0 = ((int)(ctx.V0) < 353) ? 1u : 0u;
                                if (ctx.V0 != 0)
                                {
                                    ctx.V0 = 33554432;
                                    goto L_1;
                                }
                                ctx.V0 = 33554432;
                                goto L_0;
                            }
                            // Example: offset 2 holding 0xFFB0 (-80) plus 128 gives 48, which is
                            // under 513, so it passes the wide box. Plus 64 it gives 0xFFF0, which
                            // is not under 385, so the tight box sends the record to L_0.
                            ctx.V0 = (uint)(ctx.A0 + 128);
                            ctx.V0 = (uint)(ctx.V0 & 65535);
                            ctx.V0 = ((int)(ctx.V0) < 513) ? 1u : 0u;
                            if (ctx.V0 == 0)
                            {
                                ctx.V0 = (uint)(ctx.V1 + 128);
                                goto L_0;
                            }
                            ctx.V0 = (uint)(ctx.V1 + 128);
                            ctx.V0 = (uint)(ctx.V0 & 65535);
                            ctx.V0 = ((int)(ctx.V0) < 481) ? 1u : 0u;
                            if (ctx.V0 == 0)
                            {
                                ctx.V0 = 33554432;
                                goto L_0;
                            }
                            ctx.V0 = 33554432;
                        }
L_1:
                        ctx.V0 = (uint)(ctx.A1 & ctx.V0);
                        if (ctx.V0 == 0)
                        {
                            ctx.V0 = (uint)(ctx.A1 & 15);
                            goto L_2;
                        }
                        ctx.V0 = (uint)(ctx.A1 & 15);
                        ctx.V0 = ram.ReadU16((ctx.S0 - 66));
                        ctx.A0 = 0x80070000;
                        ctx.A0 = ram.ReadU16((ctx.A0 + 12434));
                        ctx.V1 = 0x80070000;
                        ctx.V1 = ram.ReadU16((ctx.V1 + 12456));
                        ctx.V0 = (uint)(ctx.V0 + ctx.A0);
                        ctx.V1 = (uint)(ctx.V1 << 8);
                        ctx.V1 = (uint)(ctx.V1 + 128);
                        ctx.V0 = (uint)(ctx.V0 << 16);
                        ctx.V0 = (uint)((int)ctx.V0 >> 16);
                        ctx.V1 = (uint)(ctx.V1 << 16);
                        ctx.V1 = (uint)((int)ctx.V1 >> 16);
                        ctx.V1 = ((int)(ctx.V1) < (int)(ctx.V0)) ? 1u : 0u;
                        if (ctx.V1 == 0)
                        {
                            ctx.V0 = (uint)(ctx.A1 & 15);
                            goto L_2;
                        }
                        ctx.V0 = (uint)(ctx.A1 & 15);
L_0:
                        ctx.A0 = ctx.S1;
                        ctx.RA = 0x801acdd8;
                        Dispatcher.Call(ctx, mem, 0x801b001c);
                        ctx.S1 = (uint)(ctx.S1 + 188);
                        goto L_4;
L_2:
                        if (ctx.V0 == 0)
                        {
                            ctx.V1 = (uint)(ctx.A1 & 1);
                        }
                        else
                        {
                            ctx.V1 = (uint)(ctx.A1 & 1);
                            ctx.V0 = ram.ReadU8((ctx.S0 + 1));
                            ctx.V0 = (uint)(ctx.V0 << 1);
                            ctx.V0 = (uint)(ctx.V0 | ctx.V1);
                            ctx.V0 = (uint)(ctx.V0 << 1);
                            ctx.V1 = ram.ReadU32((ctx.S0 - 20));
                            ctx.At = 0x80180000;
                            ctx.At = (uint)(ctx.At + ctx.V0);
                            ctx.V0 = ram.ReadU16((ctx.At + 3520));
                            // The whole flag word is decremented, but the low nibble is nonzero
                            // here, so no borrow reaches the other bits. When the nibble hits 0,
                            // offset 22 is overwritten with the halfword at offset 106, which is
                            // then cleared.
                            ctx.V1 = (uint)(ctx.V1 - 1);
                            ram.WriteU32((ctx.S0 - 20), ctx.V1);
                            ctx.V1 = (uint)(ctx.V1 & 15);
                            if (ctx.V1 != 0)
                            {
                                ram.WriteU16((ctx.S0 - 50), (ushort)ctx.V0);
                            }
                            else
                            {
                                ram.WriteU16((ctx.S0 - 50), (ushort)ctx.V0);
                                ctx.V0 = ram.ReadU16((ctx.S0 + 34));
                                ram.WriteU16((ctx.S0 + 34), 0);
                                ram.WriteU16((ctx.S0 - 50), (ushort)ctx.V0);
                            }
                        }
                        // With bit 29 set and bit 28 clear, the record's function is skipped, not
                        // handed off, while it lies outside the same tight box used above.
                        ctx.V0 = 536870912;
                        ctx.V0 = (uint)(ctx.A1 & ctx.V0);
                        if (ctx.V0 == 0)
                        {
                            ctx.V0 = 268435456;
                        }
                        else
                        {
                            ctx.V0 = 268435456;
                            ctx.V0 = (uint)(ctx.A1 & ctx.V0);
                            if (ctx.V0 == 0)
                            {
                                ctx.V0 = ram.ReadU16((ctx.S0 - 70));
                                ctx.V0 = (uint)(ctx.V0 + 64);
                                ctx.V0 = (uint)(ctx.V0 & 65535);
                                ctx.V0 = ((int)(ctx.V0) < 385) ? 1u : 0u;
                                if (ctx.V0 == 0)
                                {
                                    goto L_3;
                                }
                                ctx.V0 = ram.ReadU16((ctx.S0 - 66));
                                ctx.V0 = (uint)(ctx.V0 + 64);
                                ctx.V0 = (uint)(ctx.V0 & 65535);
                                ctx.V0 = ((int)(ctx.V0) < 353) ? 1u : 0u;
                                if (ctx.V0 == 0)
                                {
                                    goto L_3;
                                }
                            }
                        }
                        // A nonzero signed halfword at offset 88 is decremented on each call, and
                        // while it was nonzero the function runs only if bit 20 is set.
                        ctx.V0 = (uint)(short)ram.ReadU16((ctx.S0 + 16));
                        if (ctx.V0 == 0)
                        {
                            ctx.V1 = (uint)(ctx.V0);
                        }
                        else
                        {
                            ctx.V1 = (uint)(ctx.V0);
                            ctx.V0 = (uint)(ctx.V1 - 1);
                            ram.WriteU16((ctx.S0 + 16), (ushort)ctx.V0);
                            ctx.V0 = 1048576;
                            ctx.V0 = (uint)(ctx.A1 & ctx.V0);
                            if (ctx.V0 == 0)
                            {
                                goto L_3;
                            }
                        }
                        // When the word at 0x800973FC is nonzero, records with bit 8 or bit 13 set
                        // still run on every call. Records with bit 9 but neither of those run
                        // only when the low two bits of the word at 0x8003C8C4 are zero, one value
                        // in four, and all other records are skipped.
                        ctx.V0 = 0x80090000;
                        ctx.V0 = ram.ReadU32((ctx.V0 + 29692));
                        if (ctx.V0 == 0)
                        {
                            ctx.V0 = (uint)(ctx.A1 & 8448);
                        }
                        else
                        {
                            ctx.V0 = (uint)(ctx.A1 & 8448);
                            if (ctx.V0 != 0)
                            {
                                ctx.V0 = (uint)(ctx.A1 & 512);
                            }
                            else
                            {
                                ctx.V0 = (uint)(ctx.A1 & 512);
                                if (ctx.V0 == 0)
                                {
                                    goto L_3;
                                }
                                ctx.V0 = 0x80040000;
                                ctx.V0 = ram.ReadU32((ctx.V0 - 14140));
                                ctx.V0 = (uint)(ctx.V0 & 3);
                                if (ctx.V0 != 0)
                                {
                                    goto L_3;
                                }
                            }
                        }
                    }
                    // Before the call the record address is stored at 0x8006C3B8 and passed in A0;
                    // afterwards the halfword at offset 68 and the byte at offset 72 are cleared.
                    ctx.V0 = ram.ReadU32((ctx.S0 - 32));
                    ctx.At = 0x80070000;
                    ram.WriteU32((ctx.At - 15432), ctx.S1);
                    ctx.A0 = ctx.S1;
                    ctx.RA = 0x801acef8;
                    Dispatcher.Call(ctx, mem, ctx.V0);
                    ram.WriteU16((ctx.S0 - 4), 0);
                    ram.WriteU8(ctx.S0, 0);
                }
L_3:
                ctx.S1 = (uint)(ctx.S1 + 188);
L_4:
                ctx.V0 = 0x80080000;
                ctx.V0 = (uint)(ctx.V0 - 4136);
                ctx.V0 = (uint)(ctx.S1 < ctx.V0 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    break;
                }
                ctx.S0 = (uint)(ctx.S0 + 188);
            }
            while (true);
            ctx.S0 = (uint)(ctx.S0 + 188);
        }
        ctx.RA = ram.ReadU32((ctx.SP + 32));
        ctx.S1 = ram.ReadU32((ctx.SP + 28));
        ctx.S0 = ram.ReadU32((ctx.SP + 24));
        ctx.SP = (uint)(ctx.SP + 40);
        return;
    }

    /// <summary>
    /// Walks the same 192 records but runs only those whose step is 0 or whose flag word has bit 16
    /// set. Those get the same offset 22 countdown as in Update, with none of its bounds, timer or
    /// gate checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_rnz0(CpuContext ctx, IMemory mem)
    {
        var ram = (PSMemory)mem;
        ctx.SP = (uint)(ctx.SP - 32);
        ram.WriteU32((ctx.SP + 20), ctx.S1);
        ctx.S1 = 0x80070000;
        ctx.S1 = (uint)(ctx.S1 + 25304);
        ctx.V0 = 0x80080000;
        ctx.V0 = (uint)(ctx.V0 - 4136);
        ctx.V0 = (uint)(ctx.S1 < ctx.V0 ? 1 : 0);
        ram.WriteU32((ctx.SP + 28), ctx.RA);
        ram.WriteU32((ctx.SP + 24), ctx.S2);
        if (ctx.V0 == 0)
        {
            ram.WriteU32((ctx.SP + 16), ctx.S0);
        }
        else
        {
            ram.WriteU32((ctx.SP + 16), ctx.S0);
            ctx.S2 = 0x80180000;
            // S2 is the same halfword table at 0x80180DC0 that Update indexes directly.
            ctx.S2 = (uint)(ctx.S2 + 3520);
            ctx.S0 = (uint)(ctx.S1 + 72);
            do
            {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = ram.ReadU32((ctx.S0 - 32));
                if (ctx.V0 != 0)
                {
                    ctx.V0 = ram.ReadU16((ctx.S0 - 28));
                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = 65536;
                    }
                    else
                    {
                        ctx.V0 = 65536;
                        ctx.V1 = ram.ReadU32((ctx.S0 - 20));
                        ctx.V0 = (uint)(ctx.V1 & ctx.V0);
                        // A record past step 0 without bit 16 is skipped, and its function is not
                        // called.
                        if (ctx.V0 == 0)
                        {
                            ctx.V0 = (uint)(ctx.V1 & 15);
                            goto L_0;
                        }
                        ctx.V0 = (uint)(ctx.V1 & 15);
                        if (ctx.V0 != 0)
                        {
                            ctx.V0 = ram.ReadU8((ctx.S0 + 1));
                            // Only the low halfword of the flags is read here, to get bit 0, so
                            // the index is the same byte at offset 73 * 2 plus bit 0 that Update
                            // uses.
                            ctx.V1 = ram.ReadU16((ctx.S0 - 20));
                            ctx.V0 = (uint)(ctx.V0 << 1);
                            ctx.V1 = (uint)(ctx.V1 & 1);
                            ctx.V0 = (uint)(ctx.V0 | ctx.V1);
                            ctx.V0 = (uint)(ctx.V0 << 1);
                            ctx.V0 = (uint)(ctx.V0 + ctx.S2);
                            ctx.V1 = ram.ReadU32((ctx.S0 - 20));
                            ctx.V0 = ram.ReadU16((ctx.V0));
                            ctx.V1 = (uint)(ctx.V1 - 1);
                            ram.WriteU32((ctx.S0 - 20), ctx.V1);
                            ctx.V1 = (uint)(ctx.V1 & 15);
                            if (ctx.V1 != 0)
                            {
                                ram.WriteU16((ctx.S0 - 50), (ushort)ctx.V0);
                            }
                            else
                            {
                                ram.WriteU16((ctx.S0 - 50), (ushort)ctx.V0);
                                ctx.V0 = ram.ReadU16((ctx.S0 + 34));
                                ram.WriteU16((ctx.S0 + 34), 0);
                                ram.WriteU16((ctx.S0 - 50), (ushort)ctx.V0);
                            }
                        }
                    }
                    // Uses the same call sequence as Update: the record address is stored at
                    // 0x8006C3B8, the function at offset 40 is called, and then offset 68 and byte
                    // 72 are cleared.
                    ctx.V0 = ram.ReadU32((ctx.S0 - 32));
                    ctx.At = 0x80070000;
                    ram.WriteU32((ctx.At - 15432), ctx.S1);
                    ctx.A0 = ctx.S1;
                    ctx.RA = 0x801acffc;
                    Dispatcher.Call(ctx, mem, ctx.V0);
                    ram.WriteU16((ctx.S0 - 4), 0);
                    ram.WriteU8(ctx.S0, 0);
                }
L_0:
                ctx.S1 = (uint)(ctx.S1 + 188);
                ctx.V0 = 0x80080000;
                ctx.V0 = (uint)(ctx.V0 - 4136);
                ctx.V0 = (uint)(ctx.S1 < ctx.V0 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    break;
                }
                ctx.S0 = (uint)(ctx.S0 + 188);
            }
            while (true);
            ctx.S0 = (uint)(ctx.S0 + 188);
        }
        ctx.RA = ram.ReadU32((ctx.SP + 28));
        ctx.S2 = ram.ReadU32((ctx.SP + 24));
        ctx.S1 = ram.ReadU32((ctx.SP + 20));
        ctx.S0 = ram.ReadU32((ctx.SP + 16));
        ctx.SP = (uint)(ctx.SP + 32);
        return;
    }

    /// <summary>
    /// Runs WidescreenPatch.HitDetectionWide through PreHook.Run first, and calls
    /// HitDetection_rnz0_Impl only when that returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_rnz0(CpuContext ctx, IMemory mem)
    {
        // PreHook: WidescreenPatch.HitDetectionWide
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, ctx, mem)) return;
        }
        HitDetection_rnz0_Impl(ctx, mem);
    }
}
