/*
 * Runs one call of a state machine for the object whose address arrives in A0 and is kept in S3.
 * The halfword at +0x2C selects one of up to eight handlers through a word table at 0x801B4740;
 * values outside that range return at once. The handlers build, release, grow, reshape and fade a
 * singly linked chain of records. The chain is reached from the object's +0x7C (head) and +0x84
 * (cursor) fields, and each record's first word points at the next, with null ending the chain.
 * Most handlers add one to +0x2C when their goal is met, and one sets it to 7 directly. The
 * countdown at +0x80 and the angle at +0x88 carry state between calls, so the method has to be
 * called repeatedly with the same object.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B9304(CpuContext ctx, IMemory memory)
        {
            // The cast requires memory to be a PSMemory; any other IMemory makes it throw
            // InvalidCastException, while the Dispatcher calls still receive the uncast interface.
            PSMemory _memory = (PSMemory)memory;
            // Reserves a 0x30-byte frame and saves RA and S0–S3 at +0x18..+0x28; L_Epilogue
            // restores them.
            ctx.SP -= 0x30U;
            _memory.WriteU32(ctx.SP + 0x24U, ctx.S3);
            // S3 holds the object address for the whole call, leaving S0–S2 free for loop counters
            // and record pointers because they are restored at the end.
            ctx.S3 = ctx.A0;
            _memory.WriteU32(ctx.SP + 0x28U, ctx.RA);
            _memory.WriteU32(ctx.SP + 0x20U, ctx.S2);
            _memory.WriteU32(ctx.SP + 0x1CU, ctx.S1);
            _memory.WriteU32(ctx.SP + 0x18U, ctx.S0);
            // The halfword at +0x2C is the current state; values of 8 and above fail the unsigned
            // compare and return without doing anything, e.g. 9 goes straight to L_Epilogue.
            ctx.V1 = _memory.ReadU16(ctx.S3 + 0x2CU);
            ctx.V0 = ctx.V1 < 0x8U ? 1U : 0U;
            if (ctx.V0 != 0) goto L_801B935C;
            ctx.V0 = ctx.V1 << 2;
            goto L_Epilogue;
        L_801B935C:
            ctx.V0 = ctx.V1 << 2;
            // Indexes a table of 4-byte words at 0x801B4740 by state*4 (state 3 reads 0x801B474C)
            // and jumps to the label whose address matches; a word matching none of the eight
            // labels is handed to Dispatcher.Call and the method returns right after.
            ctx.At = 0x801B0000U;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = _memory.ReadU32(ctx.At + 0x4740U);
            switch (ctx.V0)
            {
                case 0x801B934CU: goto L_801B934C;
                case 0x801B94D4U: goto L_801B94D4;
                case 0x801B9574U: goto L_801B9574;
                case 0x801B95CCU: goto L_801B95CC;
                case 0x801B9794U: goto L_801B9794;
                case 0x801B9848U: goto L_801B9848;
                case 0x801B99BCU: goto L_801B99BC;
                case 0x801B9A14U: goto L_801B9A14;
            }
            Dispatcher.Call(ctx, memory, ctx.V0);
            return;
        // Setup handler: calls InitializeEntity_no1 with the constant 0x80180968, then gets a
        // record index from a function pointer read at 0x8003C7B8, called with A0 = 4 and A1 =
        // 0xE.
        L_801B934C:
            ctx.A0 = 0x80180000U;
            ctx.A0 = ctx.A0 + 0x968U;
            // Each call site first stores its return address in RA; the caller's own RA was saved
            // at SP+0x28 and is brought back in L_Epilogue.
            ctx.RA = 0x801B935CU;
            InitializeEntity_no1(ctx, memory);
            ctx.A0 = 0x4U;
            ctx.V0 = 0x80040000U;
            ctx.V0 = _memory.ReadU32(ctx.V0 - 0x3848U);
            ctx.A1 = 0xEU;
            ctx.RA = 0x801B9374U;
            Dispatcher.Call(ctx, memory, ctx.V0);
            // Only the low 16 bits of the returned value count, sign-extended, so 0xFFFF reads as
            // -1 and sends the object straight to L_Destroy without touching any record.
            ctx.V0 = ctx.V0 << 16;
            ctx.A0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFFU;
            if (ctx.A0 == ctx.V0)
            {
                ctx.V0 = ctx.A0 << 1;
                goto L_Destroy;
            }
            // Multiplies the index by 0x34 using shifts and adds (2a+a = 3a, <<2 = 12a, +a = 13a,
            // <<2 = 52a); index 2 gives 0x68, so the chain head is 0x80086FEC + 0x68 = 0x80087054.
            ctx.V0 = ctx.A0 << 1;
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000U;
            ctx.V1 = ctx.V1 + 0x6FECU;
            ctx.S1 = ctx.V0 + ctx.V1;
            ctx.S2 = 0x0U;
            ctx.V0 = _memory.ReadU32(ctx.S3 + 0x34U);
            ctx.V1 = 0x800000U;
            // Stores the index at +0x64 and the head at both +0x7C and +0x84; +0x84 later serves
            // as a cursor that moves down the chain, while +0x7C stays on the head.
            _memory.WriteU32(ctx.S3 + 0x64U, ctx.A0);
            _memory.WriteU32(ctx.S3 + 0x7CU, ctx.S1);
            _memory.WriteU32(ctx.S3 + 0x84U, ctx.S1);
            // Sets bit 0x800000 of the word at +0x34 and keeps its other bits; both branches make
            // the same store.
            ctx.V0 = ctx.V0 | ctx.V1;
            if (ctx.S1 == 0)
            {
                _memory.WriteU32(ctx.S3 + 0x34U, ctx.V0);
            }
            else
            {
                _memory.WriteU32(ctx.S3 + 0x34U, ctx.V0);
                // Walks the chain two records per pass. The record in S1 gets UnkPolyFunc2_no1 and
                // its own fields, its successor (the word at +0) gets the fields stored through
                // V1/A0, and S1 then jumps to the successor's successor. S2 counts passes from 0,
                // and each pass polls for interrupts first, as every walk in this method does.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                    ctx.A0 = ctx.S1;
                    ctx.RA = 0x801B93D0U;
                    UnkPolyFunc2_no1(ctx, memory);
                    // Per-pass placement: bytes +0xC/+0x24 get S2*16|8 and bytes +0x18/+0x30 get
                    // S2*16+0x18. Pass 0 writes 0x08 and 0x18, and pass 2 writes 0x28 and 0x38;
                    // from pass 15 on, the second value exceeds a byte and wraps in the store.
                    ctx.V1 = ctx.S2 << 4;
                    ctx.A0 = ctx.V1 | 0x8U;
                    ctx.V1 = ctx.V1 + 0x18U;
                    ctx.V0 = 0x11U;
                    _memory.WriteU16(ctx.S1 + 0x1AU, (ushort)ctx.V0);
                    ctx.V0 = 0x19CU;
                    _memory.WriteU16(ctx.S1 + 0xEU, (ushort)ctx.V0);
                    ctx.V0 = 0x6CU;
                    _memory.WriteU8(ctx.S1 + 0x19U, (byte)ctx.V0);
                    _memory.WriteU8(ctx.S1 + 0xDU, (byte)ctx.V0);
                    ctx.V0 = 0x7CU;
                    _memory.WriteU8(ctx.S1 + 0x30U, (byte)ctx.V1);
                    _memory.WriteU8(ctx.S1 + 0x18U, (byte)ctx.V1);
                    ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    // A1 = S2*2 indexes two halfword tables, at 0x80181464 and 0x80181454, and the
                    // successor's +0x14 becomes the sum of the two entries; pass 1 reads
                    // 0x80181466 and 0x80181456.
                    ctx.A1 = ctx.S2 << 1;
                    _memory.WriteU8(ctx.S1 + 0x24U, (byte)ctx.A0);
                    _memory.WriteU8(ctx.S1 + 0xCU, (byte)ctx.A0);
                    _memory.WriteU8(ctx.S1 + 0x31U, (byte)ctx.V0);
                    _memory.WriteU8(ctx.S1 + 0x25U, (byte)ctx.V0);
                    ctx.At = 0x80180000U;
                    ctx.At = ctx.At + ctx.A1;
                    ctx.V0 = _memory.ReadU16(ctx.At + 0x1464U);
                    _memory.WriteU16(ctx.V1 + 0x14U, (ushort)ctx.V0);
                    ctx.A0 = _memory.ReadU32(ctx.S1 + 0x0U);
                    ctx.At = 0x80180000U;
                    ctx.At = ctx.At + ctx.A1;
                    ctx.V1 = _memory.ReadU16(ctx.At + 0x1454U);
                    ctx.V0 = _memory.ReadU16(ctx.A0 + 0x14U);
                    ctx.V0 = ctx.V0 + ctx.V1;
                    _memory.WriteU16(ctx.A0 + 0x14U, (ushort)ctx.V0);
                    ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    ctx.V0 = 0xA8U;
                    _memory.WriteU16(ctx.V1 + 0xAU, (ushort)ctx.V0);
                    ctx.V0 = _memory.ReadU32(ctx.S1 + 0x0U);
                    // The successor's byte +0x28 records the pass number.
                    _memory.WriteU8(ctx.V0 + 0x28U, (byte)ctx.S2);
                    ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    ctx.V0 = 0x10U;
                    _memory.WriteU16(ctx.V1 + 0x1EU, (ushort)ctx.V0);
                    _memory.WriteU16(ctx.V1 + 0x1CU, (ushort)ctx.V0);
                    ctx.V0 = _memory.ReadU32(ctx.S1 + 0x0U);
                    _memory.WriteU8(ctx.V0 + 0x2AU, (byte)0x0U);
                    ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    ctx.V0 = 0x400U;
                    _memory.WriteU16(ctx.V1 + 0x18U, (ushort)ctx.V0);
                    ctx.V0 = 0xB1U;
                    _memory.WriteU16(ctx.S1 + 0x26U, (ushort)ctx.V0);
                    ctx.V0 = 0x8U;
                    _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.V0);
                    // Moves to the successor and clears bit 1 (mask 0xFFFD) of its +0x32 halfword,
                    // keeping its other bits.
                    ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    ctx.V0 = _memory.ReadU16(ctx.S1 + 0x32U);
                    ctx.V0 = ctx.V0 & 0xFFFDU;
                    _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.V0);
                    // Steps past the successor; a null next pointer ends the walk.
                    ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    if (ctx.S1 == 0) break;
                    ctx.S2 = ctx.S2 + 0x1U;
                }
                ctx.S2 = ctx.S2 + 0x1U;
            }
            // Sets the countdown at +0x80 to 1, so the countdown handler's first decrement already
            // reaches zero.
            ctx.V0 = 0x1U;
            _memory.WriteU16(ctx.S3 + 0x80U, (ushort)ctx.V0);
            goto L_Epilogue;
        // Countdown handler: decrements +0x80, and each time it reaches zero reloads it with 8 and
        // releases one pair at the +0x84 cursor. Starting from 1, the first release happens on the
        // first call and the next ones every eighth call after that.
        L_801B94D4:
            ctx.V0 = _memory.ReadU16(ctx.S3 + 0x80U);
            ctx.V0 = ctx.V0 - 0x1U;
            _memory.WriteU16(ctx.S3 + 0x80U, (ushort)ctx.V0);
            // Shifting left by 16 tests only the low halfword, matching the 16-bit store above.
            ctx.V0 = ctx.V0 << 16;
            if (ctx.V0 != 0)
            {
                ctx.V0 = 0x8U;
            }
            else
            {
                ctx.V0 = 0x8U;
                // Release: sets byte +0x24 of the cursor's successor to 1, then moves two records
                // on. If that reaches null, the state advances and +0x84 keeps pointing at the
                // last pair; otherwise the new position is stored as the cursor.
                ctx.S1 = _memory.ReadU32(ctx.S3 + 0x84U);
                _memory.WriteU16(ctx.S3 + 0x80U, (ushort)ctx.V0);
                ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = 0x1U;
                _memory.WriteU8(ctx.V1 + 0x24U, (byte)ctx.V0);
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                if (ctx.S1 == 0)
                {
                    ctx.V0 = _memory.ReadU16(ctx.S3 + 0x2CU);
                    ctx.V0 = ctx.V0 + 0x1U;
                    _memory.WriteU16(ctx.S3 + 0x2CU, (ushort)ctx.V0);
                }
                else
                {
                    _memory.WriteU32(ctx.S3 + 0x84U, ctx.S1);
                }
            }
            // Whether or not a release happened, every record in the chain from +0x7C whose byte
            // +0x2B equals 8 is passed to func_us_801B9184; an empty chain skips the walk.
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            if (ctx.S1 == 0)
            {
                ctx.S0 = 0x8U;
                goto L_Epilogue;
            }
            ctx.S0 = 0x8U;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.V0 = _memory.ReadU8(ctx.S1 + 0x2BU);
                if (ctx.V0 == ctx.S0)
                {
                    ctx.A0 = ctx.S1;
                    ctx.RA = 0x801B955CU;
                    func_us_801B9184(ctx, memory);
                }
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
            } while (ctx.S1 != 0);
            goto L_Epilogue;
        // Same walk as the countdown handler, but it sums func_us_801B9184's V0 results in S0 and
        // advances the state only when the low byte of the sum equals 7. Seven calls returning 1
        // each qualify, and so does a sum of 0x107, because only the low byte is tested.
        L_801B9574:
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            if (ctx.S1 == 0)
            {
                ctx.S0 = 0x0U;
            }
            else
            {
                ctx.S0 = 0x0U;
                ctx.S2 = 0x8U;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                    ctx.V0 = _memory.ReadU8(ctx.S1 + 0x2BU);
                    if (ctx.V0 == ctx.S2)
                    {
                        ctx.A0 = ctx.S1;
                        ctx.RA = 0x801B95A0U;
                        func_us_801B9184(ctx, memory);
                        ctx.S0 = ctx.S0 + ctx.V0;
                    }
                    ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                } while (ctx.S1 != 0);
            }
            ctx.V1 = ctx.S0 & 0xFFU;
            ctx.V0 = 0x7U;
            if (ctx.V1 != ctx.V0) goto L_Epilogue;
            goto L_AdvanceStep;
        // Re-layout handler: runs UnkPolyFunc0_no1 on the first record of each pair from the head,
        // then sets up the head record and three following pairs in the same call.
        L_801B95CC:
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            if (ctx.S1 == 0)
            {
                ctx.S2 = 0x0U;
            }
            else
            {
                ctx.S2 = 0x0U;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                    ctx.A0 = ctx.S1;
                    ctx.RA = 0x801B95E4U;
                    UnkPolyFunc0_no1(ctx, memory);
                    // The two loads skip the successor, so only the first record of each pair is
                    // processed.
                    ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                    if (ctx.S1 == 0) break;
                    ctx.S2 = 0x0U;
                }
                ctx.S2 = 0x0U;
                // Reloads the head so the writes below go to it rather than to the null that ended
                // the walk.
                ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            }
            ctx.V0 = 0x11U;
            _memory.WriteU16(ctx.S1 + 0x1AU, (ushort)ctx.V0);
            ctx.V0 = 0x19CU;
            _memory.WriteU16(ctx.S1 + 0xEU, (ushort)ctx.V0);
            ctx.V0 = 0x8U;
            _memory.WriteU8(ctx.S1 + 0x24U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0xCU, (byte)ctx.V0);
            ctx.V0 = 0x78U;
            _memory.WriteU8(ctx.S1 + 0x30U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0x18U, (byte)ctx.V0);
            ctx.V0 = 0x6CU;
            _memory.WriteU8(ctx.S1 + 0x19U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0xDU, (byte)ctx.V0);
            ctx.V0 = 0x7CU;
            _memory.WriteU8(ctx.S1 + 0x31U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0x25U, (byte)ctx.V0);
            // V1 is the first entry of the halfword table at 0x80181464. The head's +0x8/+0x20
            // become that entry minus 8 and its +0x14/+0x2C that entry plus 0x68; an entry of 0x40
            // gives 0x38 and 0xA8.
            ctx.V1 = 0x80180000U;
            ctx.V1 = _memory.ReadU16(ctx.V1 + 0x1464U);
            ctx.V0 = 0xA0U;
            _memory.WriteU16(ctx.S1 + 0x16U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0xAU, (ushort)ctx.V0);
            ctx.V0 = 0xB0U;
            _memory.WriteU16(ctx.S1 + 0x2EU, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x22U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x26U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x32U, (ushort)0x0U);
            ctx.V0 = ctx.V1 - 0x8U;
            ctx.V1 = ctx.V1 + 0x68U;
            _memory.WriteU16(ctx.S1 + 0x20U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x8U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x2CU, (ushort)ctx.V1);
            _memory.WriteU16(ctx.S1 + 0x14U, (ushort)ctx.V1);
            ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
            // The cursor +0x84 is set to the head's successor, and S0 = 0x12 is the value later
            // stored at each successor's +0x1C and +0x1E.
            ctx.S0 = 0x12U;
            _memory.WriteU32(ctx.S3 + 0x84U, ctx.S1);
            // Runs exactly three passes (S2 = 0, 1, 2) without any null check, so the chain must
            // hold at least six records after the head. Each record gets UnkPolyFunc2_no1 and
            // zeroed halfwords +0x8..+0x2E. Its successor gets +0x14 = table entry minus 8 and
            // byte +0x28 = S2*2, that is 0, 2 and 4.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.A0 = ctx.S1;
                ctx.RA = 0x801B9694U;
                UnkPolyFunc2_no1(ctx, memory);
                ctx.V0 = 0x11U;
                _memory.WriteU16(ctx.S1 + 0x1AU, (ushort)ctx.V0);
                ctx.V0 = 0x19CU;
                _memory.WriteU16(ctx.S1 + 0xEU, (ushort)ctx.V0);
                ctx.V0 = 0x10U;
                _memory.WriteU8(ctx.S1 + 0x30U, (byte)ctx.V0);
                _memory.WriteU8(ctx.S1 + 0x18U, (byte)ctx.V0);
                ctx.V0 = 0x6CU;
                _memory.WriteU8(ctx.S1 + 0x19U, (byte)ctx.V0);
                _memory.WriteU8(ctx.S1 + 0xDU, (byte)ctx.V0);
                ctx.V0 = 0x7CU;
                _memory.WriteU8(ctx.S1 + 0x24U, (byte)0x0U);
                _memory.WriteU8(ctx.S1 + 0xCU, (byte)0x0U);
                _memory.WriteU8(ctx.S1 + 0x31U, (byte)ctx.V0);
                _memory.WriteU8(ctx.S1 + 0x25U, (byte)ctx.V0);
                _memory.WriteU16(ctx.S1 + 0x2CU, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0x20U, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0x14U, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0x8U, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0x2EU, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0x22U, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0x16U, (ushort)0x0U);
                _memory.WriteU16(ctx.S1 + 0xAU, (ushort)0x0U);
                ctx.V0 = 0x80180000U;
                ctx.V0 = _memory.ReadU16(ctx.V0 + 0x1464U);
                ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = ctx.V0 - 0x8U;
                _memory.WriteU16(ctx.V1 + 0x14U, (ushort)ctx.V0);
                ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = 0xA8U;
                _memory.WriteU16(ctx.V1 + 0xAU, (ushort)ctx.V0);
                ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = ctx.S2 << 1;
                _memory.WriteU8(ctx.V1 + 0x28U, (byte)ctx.V0);
                ctx.V0 = _memory.ReadU32(ctx.S1 + 0x0U);
                _memory.WriteU16(ctx.V0 + 0x1CU, (ushort)ctx.S0);
                ctx.V0 = _memory.ReadU32(ctx.S1 + 0x0U);
                _memory.WriteU16(ctx.V0 + 0x1EU, (ushort)ctx.S0);
                ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = 0x48U;
                _memory.WriteU8(ctx.V1 + 0x2AU, (byte)ctx.V0);
                ctx.V0 = _memory.ReadU32(ctx.S1 + 0x0U);
                _memory.WriteU16(ctx.V0 + 0x18U, (ushort)0x0U);
                ctx.V0 = 0xB1U;
                _memory.WriteU16(ctx.S1 + 0x26U, (ushort)ctx.V0);
                ctx.V0 = 0x71U;
                _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.V0);
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = _memory.ReadU16(ctx.S1 + 0x32U);
                ctx.S2 = ctx.S2 + 0x1U;
                ctx.V0 = ctx.V0 & 0xFFFDU;
                _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.V0);
                ctx.V0 = (int)ctx.S2 < 3 ? 1U : 0U;
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
            } while (ctx.V0 != 0);
            // After the layout the state advances and control falls through into the growth
            // handler in the same call.
            ctx.V0 = _memory.ReadU16(ctx.S3 + 0x2CU);
            ctx.V0 = ctx.V0 + 0x1U;
            _memory.WriteU16(ctx.S3 + 0x2CU, (ushort)ctx.V0);
        // Growth handler: visits the three pairs from the cursor. While a successor's byte +0x28
        // is nonzero it is counted down, since adding 0xFF subtracts one in the byte store. Once
        // it is zero, the successor's +0x14 and the record's bytes +0x24/+0xC and +0x30/+0x18 each
        // grow by 2, and UnkPrimHelper_no1 runs with A0 = the record.
        L_801B9794:
            ctx.S0 = 0x0U;
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x84U);
            ctx.S2 = 0x0U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.V1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = _memory.ReadU8(ctx.V1 + 0x28U);
                ctx.A0 = ctx.S1;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = _memory.ReadU8(ctx.V1 + 0x28U);
                    ctx.V0 = ctx.V0 + 0xFFU;
                    _memory.WriteU8(ctx.V1 + 0x28U, (byte)ctx.V0);
                }
                else
                {
                    ctx.V0 = _memory.ReadU16(ctx.V1 + 0x14U);
                    ctx.V0 = ctx.V0 + 0x2U;
                    _memory.WriteU16(ctx.V1 + 0x14U, (ushort)ctx.V0);
                    ctx.V0 = _memory.ReadU8(ctx.S1 + 0x24U);
                    ctx.V1 = _memory.ReadU8(ctx.S1 + 0x30U);
                    ctx.V0 = ctx.V0 + 0x2U;
                    ctx.V1 = ctx.V1 + 0x2U;
                    _memory.WriteU8(ctx.S1 + 0x24U, (byte)ctx.V0);
                    _memory.WriteU8(ctx.S1 + 0xCU, (byte)ctx.V0);
                    _memory.WriteU8(ctx.S1 + 0x30U, (byte)ctx.V1);
                    _memory.WriteU8(ctx.S1 + 0x18U, (byte)ctx.V1);
                    ctx.RA = 0x801B9800U;
                    UnkPrimHelper_no1(ctx, memory);
                }
                // A record whose byte +0x30 is 0x81 or more gets +0x32 = 8 and is counted in S0.
                // Starting from 0x10, 57 growth steps reach 0x82 (56 only reach 0x80), and with
                // countdowns of 0, 2 and 4 the third record crosses last.
                ctx.V0 = _memory.ReadU8(ctx.S1 + 0x30U);
                ctx.V0 = ctx.V0 < 0x81U ? 1U : 0U;
                if (ctx.V0 != 0)
                {
                    ctx.S2 = ctx.S2 + 0x1U;
                }
                else
                {
                    ctx.S2 = ctx.S2 + 0x1U;
                    ctx.V0 = 0x8U;
                    _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.V0);
                    ctx.S0 = ctx.S0 + 0x1U;
                }
                // The two loads step over the successor to the next pair; S2 stops the loop after
                // three pairs without checking for null.
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = (int)ctx.S2 < 3 ? 1U : 0U;
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                if (ctx.V0 == 0) break;
                ctx.V1 = ctx.S0 & 0xFFU;
            }
            // S0 starts at zero on every call, so the state advances only on a call in which all
            // three records are at or past 0x81.
            ctx.V1 = ctx.S0 & 0xFFU;
            ctx.V0 = 0x3U;
            if (ctx.V1 != ctx.V0) goto L_Epilogue;
            goto L_AdvanceStep;
        // Final-layout handler: runs UnkPolyFunc0_no1 on the three pairs from the cursor, then
        // reshapes the cursor record and sets the same byte values on it and on the head.
        L_801B9848:
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x84U);
            ctx.S2 = 0x0U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.A0 = ctx.S1;
                ctx.RA = 0x801B9858U;
                UnkPolyFunc0_no1(ctx, memory);
                ctx.S2 = ctx.S2 + 0x1U;
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                ctx.V0 = (int)ctx.S2 < 3 ? 1U : 0U;
                ctx.S1 = _memory.ReadU32(ctx.S1 + 0x0U);
                if (ctx.V0 == 0) break;
                ctx.V0 = 0x1AU;
            }
            ctx.V0 = 0x1AU;
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x84U);
            _memory.WriteU16(ctx.S1 + 0x1AU, (ushort)ctx.V0);
            ctx.V0 = 0x19EU;
            _memory.WriteU16(ctx.S1 + 0xEU, (ushort)ctx.V0);
            ctx.V0 = 0xA8U;
            _memory.WriteU8(ctx.S1 + 0x24U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0xCU, (byte)ctx.V0);
            ctx.V0 = 0xB8U;
            _memory.WriteU8(ctx.S1 + 0x30U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0x18U, (byte)ctx.V0);
            ctx.V0 = 0x60U;
            _memory.WriteU8(ctx.S1 + 0x19U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0xDU, (byte)ctx.V0);
            ctx.V0 = 0x70U;
            _memory.WriteU8(ctx.S1 + 0x31U, (byte)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0x25U, (byte)ctx.V0);
            ctx.V0 = 0x80U;
            _memory.WriteU16(ctx.S1 + 0x20U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x8U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x2CU, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x14U, (ushort)ctx.V0);
            ctx.V0 = 0xA8U;
            _memory.WriteU16(ctx.S1 + 0x16U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0xAU, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x2EU, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x22U, (ushort)ctx.V0);
            // The halfwords +0x8/+0x14/+0x20/+0x2C start at 0x80 and +0xA/+0x16/+0x22/+0x2E at
            // 0xA8, then are offset to 0x7A, 0x84, 0x79, 0x98 and 0x9F, 0xA4, 0xAE, 0xD8.
            ctx.V0 = _memory.ReadU16(ctx.S1 + 0x8U);
            ctx.V1 = _memory.ReadU16(ctx.S1 + 0x14U);
            ctx.V0 = ctx.V0 - 0x6U;
            _memory.WriteU16(ctx.S1 + 0x8U, (ushort)ctx.V0);
            ctx.V0 = _memory.ReadU16(ctx.S1 + 0x20U);
            ctx.V1 = ctx.V1 + 0x4U;
            _memory.WriteU16(ctx.S1 + 0x14U, (ushort)ctx.V1);
            ctx.V1 = _memory.ReadU16(ctx.S1 + 0x2CU);
            ctx.V0 = ctx.V0 - 0x7U;
            _memory.WriteU16(ctx.S1 + 0x20U, (ushort)ctx.V0);
            ctx.V0 = _memory.ReadU16(ctx.S1 + 0xAU);
            ctx.V1 = ctx.V1 + 0x18U;
            _memory.WriteU16(ctx.S1 + 0x2CU, (ushort)ctx.V1);
            ctx.V1 = _memory.ReadU16(ctx.S1 + 0x16U);
            ctx.V0 = ctx.V0 - 0x9U;
            _memory.WriteU16(ctx.S1 + 0xAU, (ushort)ctx.V0);
            ctx.V0 = _memory.ReadU16(ctx.S1 + 0x22U);
            ctx.V1 = ctx.V1 - 0x4U;
            _memory.WriteU16(ctx.S1 + 0x16U, (ushort)ctx.V1);
            ctx.V1 = _memory.ReadU16(ctx.S1 + 0x2EU);
            ctx.V0 = ctx.V0 + 0x6U;
            ctx.V1 = ctx.V1 + 0x30U;
            _memory.WriteU16(ctx.S1 + 0x22U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.S1 + 0x2EU, (ushort)ctx.V1);
            ctx.V1 = 0x80U;
            ctx.V0 = 0xB1U;
            // Bytes +0x4..+0x6 are set to 0x80, and the word at +0x4, with byte +0x7 as it stands,
            // is copied to +0x10, +0x1C and +0x28, so all four slots hold the same bytes.
            _memory.WriteU8(ctx.S1 + 0x6U, (byte)ctx.V1);
            _memory.WriteU8(ctx.S1 + 0x5U, (byte)ctx.V1);
            _memory.WriteU8(ctx.S1 + 0x4U, (byte)ctx.V1);
            _memory.WriteU16(ctx.S1 + 0x26U, (ushort)ctx.V0);
            ctx.V0 = _memory.ReadU32(ctx.S1 + 0x4U);
            ctx.A0 = _memory.ReadU32(ctx.S1 + 0x4U);
            ctx.A1 = _memory.ReadU32(ctx.S1 + 0x4U);
            ctx.A2 = 0x35U;
            _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.A2);
            _memory.WriteU32(ctx.S1 + 0x10U, ctx.V0);
            _memory.WriteU32(ctx.S1 + 0x1CU, ctx.A0);
            _memory.WriteU32(ctx.S1 + 0x28U, ctx.A1);
            // Seeds +0x88 with 8 for the angle code below, and gives the head the same 0x80 bytes,
            // word copies and +0x32 = 0x35 as the cursor record.
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            ctx.V0 = 0x8U;
            _memory.WriteU16(ctx.S3 + 0x88U, (ushort)ctx.V0);
            _memory.WriteU8(ctx.S1 + 0x6U, (byte)ctx.V1);
            _memory.WriteU8(ctx.S1 + 0x5U, (byte)ctx.V1);
            _memory.WriteU8(ctx.S1 + 0x4U, (byte)ctx.V1);
            ctx.V0 = _memory.ReadU32(ctx.S1 + 0x4U);
            ctx.V1 = _memory.ReadU32(ctx.S1 + 0x4U);
            ctx.A0 = _memory.ReadU32(ctx.S1 + 0x4U);
            _memory.WriteU16(ctx.S1 + 0x32U, (ushort)ctx.A2);
            _memory.WriteU32(ctx.S1 + 0x10U, ctx.V0);
            _memory.WriteU32(ctx.S1 + 0x1CU, ctx.V1);
            _memory.WriteU32(ctx.S1 + 0x28U, ctx.A0);
        // Shared exit for handlers that reach their goal: adds one to the state halfword, wrapping
        // within 16 bits.
        L_AdvanceStep:
            ctx.V0 = _memory.ReadU16(ctx.S3 + 0x2CU);
            ctx.V0 = ctx.V0 + 0x1U;
            _memory.WriteU16(ctx.S3 + 0x2CU, (ushort)ctx.V0);
            goto L_Epilogue;
        // Fade handler: sets +0x20 and +0x8 to the head's +0x20 minus 6, and +0x2C and +0x14 to
        // its +0x2C plus 6. It then calls PrimDecreaseBrightness_no1 with A1 = 7, first on the
        // head and then on the cursor record.
        L_801B99BC:
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            ctx.A1 = 0x7U;
            ctx.A0 = ctx.S1;
            ctx.V0 = _memory.ReadU16(ctx.A0 + 0x20U);
            ctx.V1 = _memory.ReadU16(ctx.A0 + 0x2CU);
            ctx.V0 = ctx.V0 - 0x6U;
            ctx.V1 = ctx.V1 + 0x6U;
            _memory.WriteU16(ctx.A0 + 0x20U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.A0 + 0x8U, (ushort)ctx.V0);
            _memory.WriteU16(ctx.A0 + 0x2CU, (ushort)ctx.V1);
            _memory.WriteU16(ctx.A0 + 0x14U, (ushort)ctx.V1);
            ctx.RA = 0x801B99ECU;
            PrimDecreaseBrightness_no1(ctx, memory);
            ctx.A0 = _memory.ReadU32(ctx.S3 + 0x84U);
            ctx.A1 = 0x7U;
            ctx.RA = 0x801B99F8U;
            PrimDecreaseBrightness_no1(ctx, memory);
            // Only the low result byte of the second call is tested: a nonzero value continues
            // into the code at L_801B9A14 in this same call, and zero falls into L_Destroy.
            ctx.V0 = ctx.V0 & 0xFFU;
            if (ctx.V0 != 0) goto L_801B9A14;
        // Also reached from setup when the index lookup returns -1; DestroyEntity_no1 gets the
        // object in A0, and the chain is not walked here.
        L_Destroy:
            ctx.A0 = ctx.S3;
            ctx.RA = 0x801B9A0CU;
            DestroyEntity_no1(ctx, memory);
            goto L_Epilogue;
        // Works on the head each call, comparing signed values. While +0xA is below +0x22 minus 2,
        // +0x16 plus 1 goes to +0xA/+0x16 and +0x2E minus 1 goes to +0x22/+0x2E. Once they are
        // that close, +0xA/+0x16 are set to +0x22 minus 1 and the state is forced to 7. For
        // example, with +0xA = 0xA5 and +0x22 = 0xA7, 0xA5 is not below 0xA5, so both become 0xA6.
        L_801B9A14:
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x7CU);
            ctx.V1 = (uint)(short)_memory.ReadU16(ctx.S1 + 0x22U);
            ctx.V0 = (uint)(short)_memory.ReadU16(ctx.S1 + 0xAU);
            ctx.A0 = ctx.V1;
            ctx.V1 = ctx.V1 - 0x2U;
            ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.A0 - 0x1U;
                _memory.WriteU16(ctx.S1 + 0x16U, (ushort)ctx.V0);
                _memory.WriteU16(ctx.S1 + 0xAU, (ushort)ctx.V0);
                ctx.V0 = 0x7U;
                _memory.WriteU16(ctx.S3 + 0x2CU, (ushort)ctx.V0);
            }
            else
            {
                ctx.V0 = ctx.A0 - 0x1U;
                ctx.V0 = _memory.ReadU16(ctx.S1 + 0x16U);
                ctx.V1 = _memory.ReadU16(ctx.S1 + 0x2EU);
                ctx.V0 = ctx.V0 + 0x1U;
                ctx.V1 = ctx.V1 - 0x1U;
                _memory.WriteU16(ctx.S1 + 0x16U, (ushort)ctx.V0);
                _memory.WriteU16(ctx.S1 + 0xAU, (ushort)ctx.V0);
                _memory.WriteU16(ctx.S1 + 0x2EU, (ushort)ctx.V1);
                _memory.WriteU16(ctx.S1 + 0x22U, (ushort)ctx.V1);
            }
            // The first rcos/rsin pair uses the old +0x88 plus 0x640, and +0x88 then grows by
            // 0x40. The later pairs use the new value plus 0x200, 0xA00 and 0xE00, which is the
            // old value plus 0x240, 0xA40 and 0xE40, so the four angles are 0x400 apart.
            ctx.V0 = _memory.ReadU16(ctx.S3 + 0x88U);
            ctx.S1 = _memory.ReadU32(ctx.S3 + 0x84U);
            ctx.S0 = ctx.V0 + 0x640U;
            // Shifting left and then arithmetic right by 16 sign-extends the 16-bit sum, e.g.
            // 0x7F00 + 0x640 = 0x8540 becomes 0xFFFF8540.
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A0 = ctx.S0;
            ctx.V0 = ctx.V0 + 0x40U;
            _memory.WriteU16(ctx.S3 + 0x88U, (ushort)ctx.V0);
            ctx.RA = 0x801B9A90U;
            SoTN_main.rcos(ctx, memory);
            ctx.A0 = ctx.S0;
            // Scales the result by 12 as ((v<<1)+v)<<2, then shifts arithmetic right by 12, so
            // 0x800 gives 6. Cosine values are offset by -0x50 and sine values by +0x68, and only
            // the low byte is stored, so 6 - 0x50 stores 0xB6.
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 - 0x50U;
            _memory.WriteU8(ctx.S1 + 0xCU, (byte)ctx.V1);
            ctx.RA = 0x801B9AB0U;
            SoTN_main.rsin(ctx, memory);
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 + 0x68U;
            // The results fill the cursor record's byte pairs +0xC/+0xD, +0x18/+0x19, +0x24/+0x25
            // and +0x30/+0x31, in that order.
            _memory.WriteU8(ctx.S1 + 0xDU, (byte)ctx.V1);
            ctx.S0 = _memory.ReadU16(ctx.S3 + 0x88U);
            ctx.S0 = ctx.S0 + 0x200U;
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801B9AE4U;
            SoTN_main.rcos(ctx, memory);
            ctx.A0 = ctx.S0;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 - 0x50U;
            _memory.WriteU8(ctx.S1 + 0x18U, (byte)ctx.V1);
            ctx.RA = 0x801B9B04U;
            SoTN_main.rsin(ctx, memory);
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 + 0x68U;
            _memory.WriteU8(ctx.S1 + 0x19U, (byte)ctx.V1);
            ctx.S0 = _memory.ReadU16(ctx.S3 + 0x88U);
            ctx.S0 = ctx.S0 + 0xA00U;
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801B9B38U;
            SoTN_main.rcos(ctx, memory);
            ctx.A0 = ctx.S0;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 - 0x50U;
            _memory.WriteU8(ctx.S1 + 0x24U, (byte)ctx.V1);
            ctx.RA = 0x801B9B58U;
            SoTN_main.rsin(ctx, memory);
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 + 0x68U;
            _memory.WriteU8(ctx.S1 + 0x25U, (byte)ctx.V1);
            ctx.S0 = _memory.ReadU16(ctx.S3 + 0x88U);
            ctx.S0 = ctx.S0 + 0xE00U;
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801B9B8CU;
            SoTN_main.rcos(ctx, memory);
            ctx.A0 = ctx.S0;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 - 0x50U;
            _memory.WriteU8(ctx.S1 + 0x30U, (byte)ctx.V1);
            ctx.RA = 0x801B9BACU;
            SoTN_main.rsin(ctx, memory);
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V1 = ctx.V1 + 0x68U;
            _memory.WriteU8(ctx.S1 + 0x31U, (byte)ctx.V1);
        // Restores RA and S0–S3 from the frame and releases the 0x30 bytes, so the caller gets
        // those registers back as it left them.
        L_Epilogue:
            ctx.RA = _memory.ReadU32(ctx.SP + 0x28U);
            ctx.S3 = _memory.ReadU32(ctx.SP + 0x24U);
            ctx.S2 = _memory.ReadU32(ctx.SP + 0x20U);
            ctx.S1 = _memory.ReadU32(ctx.SP + 0x1CU);
            ctx.S0 = _memory.ReadU32(ctx.SP + 0x18U);
            ctx.SP = ctx.SP + 0x30U;
        }
    }
}
