/*
 * Runs one frame of an entity whose pointer arrives in A0 and stays in S3 for the whole call. A
 * step value in the halfword at entity+44 picks one of eight handlers through an address table.
 * The handlers claim a chain of three linked primitives and record its index at entity+100. They
 * also raise and lower a 32-bit value at entity+132 and run a countdown in entity+124, ticked by
 * the sub-counter at entity+126. Each handler either advances the step at L_nextStep, destroys the
 * entity, or goes straight to L_render. L_render pulls the entity toward a target built from
 * shared globals, then writes the corners of the first primitive (rotating, bouncing or stretched,
 * by step) and, for nonzero steps below 4, the corners of the digit primitives. RA and S0–S6 are
 * saved in a 72-byte stack frame on entry and restored at L_exit.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo6{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_EntityStopWatch(CpuContext ctx, IMemory memIface) {
            // The cast throws InvalidCastException if any other IMemory implementation is passed,
            // because every read and write below goes through PSMemory.
            PSMemory mem = (PSMemory) memIface;
            // Holds full 64-bit signed products; the code splits each one into LO and HI and uses
            // HI for the divisions by constant further down.
            long product;

            // This global word is read before the frame is set up; a nonzero value forces any step
            // from 1 to 3 up to 4 further down.
            ctx.V0 = 2148073472u;
            ctx.V0 = mem.ReadU32((ctx.V0 + 29696u));
            // Reserves 72 bytes; RA and S0–S6 go to offsets 40–68 and L_exit restores them from
            // the same slots, so both lists must stay in step.
            ctx.SP = ctx.SP - 72u;
            mem.WriteU32((ctx.SP + 52u), ctx.S3);
            // From here on S3 is the entity base, and every entity+N below is relative to it; S3's
            // own caller value is saved first so it can be restored.
            ctx.S3 = ctx.A0;
            mem.WriteU32((ctx.SP + 68u), ctx.RA);
            mem.WriteU32((ctx.SP + 64u), ctx.S6);
            mem.WriteU32((ctx.SP + 60u), ctx.S5);
            mem.WriteU32((ctx.SP + 56u), ctx.S4);
            mem.WriteU32((ctx.SP + 48u), ctx.S2);
            mem.WriteU32((ctx.SP + 44u), ctx.S1);
            // Both branches store S0; only the nonzero-flag branch also clears the shared word at
            // +29692 and clamps the step.
            if(ctx.V0 == 0u) {
                mem.WriteU32((ctx.SP + 40u), ctx.S0);
            } else {
                mem.WriteU32((ctx.SP + 40u), ctx.S0);
                ctx.At = 2148073472u;
                // Clears the same shared word that the init handler sets to 1, so the two can be
                // seen as an active marker owned by this entity.
                mem.WriteU32((ctx.At + 29692u), 0u);
                ctx.V0 = mem.ReadU16((ctx.S3 + 44u));
                // Step 0 is left untouched so a not-yet-initialised entity still runs its init
                // handler.
                if(ctx.V0 == 0u) {
                    ctx.V0 = (ctx.V0 < 4u) ? 1u : 0u;
                } else {
                    ctx.V0 = (ctx.V0 < 4u) ? 1u : 0u;
                    // Steps 4 and up pass unchanged; only steps 1, 2 and 3 are rewritten, e.g.
                    // step 2 becomes 4 and skips straight to that handler.
                    if(ctx.V0 == 0u) {
                        ctx.V0 = 4u;
                    } else {
                        ctx.V0 = 4u;
                        mem.WriteU16((ctx.S3 + 44u), (ushort)(ctx.V0 & 0xFFFFu));
                    }
                }
            }
            // The step is reread after the possible clamp above, so the clamped value is what
            // selects the handler.
            ctx.V1 = mem.ReadU16((ctx.S3 + 44u));
            ctx.V0 = (ctx.V1 < 8u) ? 1u : 0u;
            // Steps 8 and above have no table entry; they skip dispatch and fall through to
            // L_render, running only its drawing code.
            if(ctx.V0 == 0u) {
                ctx.V0 = ctx.V1 << 2;
            } else {
                // Each table entry is a 4-byte address, so the step is scaled by 4; for step 3 the
                // word at 2149187584 + 28680 + 12 is read.
                ctx.V0 = ctx.V1 << 2;
                ctx.At = 2149187584u;
                ctx.At = (ctx.At + ctx.V0);
                ctx.V0 = mem.ReadU32((ctx.At + 28680u));
                uint switchTarget = ctx.V0;
                // A comparison tree over the eight known handler addresses turns the table value
                // into a direct goto instead of an indirect call.
                if(switchTarget <= 0x801cb8ecu) {
                    if(switchTarget <= 0x801cb850u) {
                        if(switchTarget == 0x801cb6e8u) { goto L_loc_801cb6e8; }
                        if(switchTarget == 0x801cb850u) { goto L_loc_801cb850; }
                    } else {
                        if(switchTarget == 0x801cb8acu) { goto L_loc_801cb8ac; }
                        if(switchTarget == 0x801cb8ecu) { goto L_loc_801cb8ec; }
                    }
                } else if(switchTarget <= 0x801cbb44u) {
                    if(switchTarget == 0x801cba98u) { goto L_loc_801cba98; }
                    if(switchTarget == 0x801cbb44u) { goto L_loc_801cbb44; }
                } else {
                    if(switchTarget == 0x801cbbf8u) { goto L_loc_801cbbf8; }
                    if(switchTarget == 0x801cbc40u) { goto L_loc_801cbc40; }
                }
                // A table value outside the eight known addresses is handed to the dispatcher, and
                // the method then returns at once.
                Dispatcher.Call(ctx, mem, ctx.V0);
                return;
                // Init handler: claims a primitive chain, fills in fixed values on all three
                // primitives, records the marker and advances the step.
                L_loc_801cb6e8: ;
                ctx.A0 = 4u;
                ctx.V0 = 2147745792u;
                ctx.V0 = mem.ReadU32((ctx.V0 - 14408u));
                ctx.A1 = 3u;
                ctx.RA = 2149365504u;
                // A function pointer read from a global slot is called with A0 = 4 and A1 = 3; its
                // result comes back in V0.
                Dispatcher.Call(ctx, mem, ctx.V0);
                // The shift pair sign-extends the low 16 bits, so a returned 0xFFFF compares equal
                // to -1 below.
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V1 = 4294967295u;
                // On -1 the value is still stored at +100 before the entity destroys itself, so
                // +100 always holds the last result.
                if(ctx.V0 == ctx.V1) {
                    mem.WriteU32((ctx.S3 + 100u), ctx.V0);
                    goto L_destroy;
                }
                mem.WriteU32((ctx.S3 + 100u), ctx.V0);
                ctx.V1 = mem.ReadU32((ctx.S3 + 100u));
                // The handler at L_loc_801cba98 reads this word back and writes it unchanged.
                ctx.V0 = 411041792u;
                mem.WriteU32((ctx.S3 + 52u), ctx.V0);
                // Builds index × 52 by shifts and adds: 3i, then 12i, then 13i, then 52i; index 5
                // gives 260 bytes past the base at 2148007936 + 28652. The same sequence reappears
                // wherever S2 is recomputed from +100.
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936u;
                ctx.V1 = ctx.V1 + 28652u;
                ctx.S2 = (ctx.V0 + ctx.V1);
                ctx.V0 = 30u;
                // The halfwords at +26 and +14 and the bytes at +25/+13 and +49/+37 get fixed
                // values on the first primitive; the byte pairs at +12/+24/+36/+48 are set next,
                // by facing.
                mem.WriteU16((ctx.S2 + 26u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 383u;
                mem.WriteU16((ctx.S2 + 14u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 192u;
                mem.WriteU8((ctx.S2 + 25u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 13u), (byte)ctx.V0);
                ctx.V0 = 216u;
                mem.WriteU8((ctx.S2 + 49u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 37u), (byte)ctx.V0);
                // The flag at +20 swaps which corner pair gets 152 and which gets 168: nonzero
                // puts 152 at +36/+12 and 168 at +48/+24; zero puts them the other way round.
                ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                if(ctx.V0 == 0u) {
                    ctx.V0 = 152u;
                } else {
                    ctx.V0 = 152u;
                    mem.WriteU8((ctx.S2 + 36u), (byte)ctx.V0);
                    mem.WriteU8((ctx.S2 + 12u), (byte)ctx.V0);
                    ctx.V0 = 168u;
                    goto L_setRightU;
                }
                ctx.V0 = 168u;
                mem.WriteU8((ctx.S2 + 36u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 12u), (byte)ctx.V0);
                ctx.V0 = 152u;
                L_setRightU: ;
                mem.WriteU8((ctx.S2 + 48u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 24u), (byte)ctx.V0);
                // The halfword read from 2147942400 + 25340 is added to fixed offsets: +1 goes
                // into +38 of the first primitive and +3 into +38 of the next two.
                ctx.A0 = 2147942400u;
                ctx.A0 = ctx.A0 + 25340u;
                ctx.V1 = 778u;
                ctx.V0 = mem.ReadU16((ctx.A0 + 0u));
                ctx.A2 = 26u;
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V1 & 0xffffu));
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16((ctx.S2 + 38u), (ushort)(ctx.V0 & 0xffffu));
                // The first word of each primitive is followed as a link to the next one; this
                // chain of three is what later code reaches by dereferencing S2 again.
                ctx.S2 = mem.ReadU32((ctx.S2));
                ctx.A1 = 390u;
                mem.WriteU16((ctx.S2 + 26u), (ushort)(ctx.A2 & 0xffffu));
                mem.WriteU16((ctx.S2 + 14u), (ushort)(ctx.A1 & 0xffffu));
                ctx.V0 = mem.ReadU16((ctx.A0 + 0u));
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V1 & 0xffffu));
                ctx.V0 = ctx.V0 + 3u;
                mem.WriteU16((ctx.S2 + 38u), (ushort)(ctx.V0 & 0xffffu));
                ctx.S2 = mem.ReadU32((ctx.S2));
                mem.WriteU16((ctx.S2 + 26u), (ushort)(ctx.A2 & 0xffffu));
                mem.WriteU16((ctx.S2 + 14u), (ushort)(ctx.A1 & 0xffffu));
                ctx.V0 = mem.ReadU16((ctx.A0 + 0u));
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V1 & 0xffffu));
                ctx.V0 = ctx.V0 + 3u;
                mem.WriteU16((ctx.S2 + 38u), (ushort)(ctx.V0 & 0xffffu));
                // Only the high byte of the halfword at +48 counts: any nonzero bit there selects
                // argument 66, otherwise 64.
                ctx.V0 = mem.ReadU16((ctx.S3 + 48u));
                ctx.V0 = ctx.V0 & 65280u;
                if(ctx.V0 == 0u) {
                    ctx.A0 = ctx.S3;
                } else {
                    ctx.A0 = ctx.S3;
                    ctx.A1 = 66u;
                    goto L_setAnim;
                }
                ctx.A1 = 64u;
                L_setAnim: ;
                ctx.A2 = 0u;
                ctx.RA = 2149365800u;
                // Called with the entity in A0, the 64 or 66 in A1 and zero in A2; the same target
                // is called again from L_loc_801cbbf8 with a different A1.
                Dispatcher.Call(ctx, mem, 2149301696u);
                ctx.V0 = 2147745792u;
                ctx.V0 = mem.ReadU32((ctx.V0 - 14372u));
                // A second global function pointer is called with the number 1709; other handlers
                // call the same pointer with 1697 and 1700.
                ctx.A0 = 1709u;
                ctx.RA = 2149365820u;
                Dispatcher.Call(ctx, mem, ctx.V0);
                // Sets the shared word at +29692 to 1; it is cleared again by the forced-step path
                // at entry and by the handler at L_loc_801cbc40.
                ctx.V0 = 1u;
                ctx.At = 2148073472u;
                mem.WriteU32((ctx.At + 29692u), ctx.V0);
                goto L_nextStep;
                // Rise handler: clears bit 3 of the first primitive's +50 and adds 98304 (1.5 ×
                // 65536) to the 32-bit value at +132 each frame.
                L_loc_801cb850: ;
                ctx.A0 = 65536u;
                ctx.V1 = mem.ReadU32((ctx.S3 + 100u));
                ctx.A0 = (ctx.A0 | 32768u);
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936u;
                ctx.V1 = ctx.V1 + 28652u;
                ctx.S2 = (ctx.V0 + ctx.V1);
                ctx.V0 = mem.ReadU16((ctx.S2 + 50u));
                ctx.V1 = 1638400u;
                ctx.V0 = (ctx.V0 & 0xFFF7u);
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V0 & 0xffffu));
                ctx.V0 = mem.ReadU32((ctx.S3 + 132u));
                ctx.V1 = (ctx.V1 | 0xFFFFu);
                ctx.V0 = ctx.V0 + ctx.A0;
                // The step advances only once the sum exceeds 1703935; starting from 0 that takes
                // 18 frames, since 17 × 98304 = 1671168 is still below it.
                ctx.V1 = ((int)ctx.V1 < (int)ctx.V0) ? 1u : 0u;
                if(ctx.V1 == 0u) {
                    mem.WriteU32((ctx.S3 + 132u), ctx.V0);
                    goto L_render;
                }
                mem.WriteU32((ctx.S3 + 132u), ctx.V0);
                goto L_nextStep;
                // Lower handler: subtracts 65536 from +132 each frame by adding 0xFFFF0000, so the
                // unsigned wrap acts as a signed decrement.
                L_loc_801cb8ac: ;
                ctx.V0 = mem.ReadU32((ctx.S3 + 132u));
                ctx.V1 = 4294901760u;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V1 = 1048576u;
                ctx.V1 = ((int)ctx.V1 < (int)ctx.V0) ? 1u : 0u;
                // While the value stays above 1048576 the handler only draws; at or below it the
                // countdown at +124 is set to 12 and the step advances.
                if(ctx.V1 != 0u) {
                    mem.WriteU32((ctx.S3 + 132u), ctx.V0);
                    goto L_render;
                }
                mem.WriteU32((ctx.S3 + 132u), ctx.V0);
                ctx.V0 = 12u;
                mem.WriteU16((ctx.S3 + 124u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 2147745792u;
                ctx.V0 = mem.ReadU32((ctx.V0 - 14372u));
                ctx.A0 = 1697u;
                ctx.RA = 2149365988u;
                Dispatcher.Call(ctx, mem, ctx.V0);
                goto L_nextStep;
                // Countdown handler: the sub-counter at +126 rises by one per frame and the digit
                // primitives are rewritten from the countdown at +124.
                L_loc_801cb8ec: ;
                ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16((ctx.S3 + 126u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                // Every 81st frame the tick branch resets +126 to 0, sets +140 to 1 and decrements
                // +124; for example, 12 becomes 11.
                ctx.V0 = ((int)ctx.V0 < 81) ? 1u : 0u;
                if(ctx.V0 == 0u) {
                    ctx.V0 = 2147745792u;
                    ctx.V0 = mem.ReadU32((ctx.V0 - 14372u));
                    ctx.A0 = 1697u;
                    ctx.RA = 2149366052u;
                    Dispatcher.Call(ctx, mem, ctx.V0);
                    ctx.V0 = mem.ReadU16((ctx.S3 + 124u));
                    ctx.V1 = 1u;
                    mem.WriteU16((ctx.S3 + 126u), (ushort)0);
                    // The flag at +140 set here is consumed by the bounce code under L_render,
                    // which then picks its stronger random lift.
                    mem.WriteU16((ctx.S3 + 140u), (ushort)(ctx.V1 & 0xFFFFu));
                    ctx.V0 = ctx.V0 - 1u;
                    mem.WriteU16((ctx.S3 + 124u), (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = ctx.V0 << 16;
                    // Once the countdown drops below 0 (e.g. 0 becomes -1), the step advances and
                    // no digits are rewritten that frame.
                    if((int)ctx.V0 < 0) {
                        goto L_nextStep;
                    }
                }
                ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 124u));
                // A countdown of 12 or more writes no digits, so the first digits appear only
                // after the first tick brings 12 down to 11.
                ctx.V0 = ((int)ctx.A0 < 12) ? 1u : 0u;
                if(ctx.V0 == 0u) {
                    goto L_render;
                }
                ctx.V0 = mem.ReadU32((ctx.S3 + 100u));
                ctx.V1 = ctx.V0 << 1;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V1 = ctx.V1 << 2;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V1 = ctx.V1 << 2;
                ctx.V0 = ((int)ctx.A0 < 10) ? 1u : 0u;
                ctx.At = 2148007936u;
                ctx.At = (ctx.At + ctx.V1);
                // Reads the link word of the first primitive, so S2 is the second primitive in the
                // chain, not the first.
                ctx.S2 = mem.ReadU32((ctx.At + 28652u));
                // Counts of 10 and above take the two-digit branch; smaller counts skip straight
                // to L_secondDigit with S2 still on the second primitive.
                if(ctx.V0 != 0u) {
                    ctx.V1 = 1717960704u;
                } else {
                    ctx.V1 = 1717960704u;
                    ctx.A0 = mem.ReadU16((ctx.S3 + 124u));
                    ctx.V1 = (ctx.V1 | 26215u);
                    ctx.A0 = ctx.A0 << 16;
                    ctx.V0 = (uint)((int)ctx.A0 >> 16);
                    // Multiplying by 1717986919 (1717960704 | 26215) and taking HI >> 2, minus the
                    // sign bit in A0, gives the count divided by 10 rounded toward zero, e.g. 11
                    // gives 1.
                    product = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.V0 = 1u;
                    // The flag at +142 records that two digits are shown; the drawing code under
                    // L_drawHands uses it to pick the two-digit layout.
                    mem.WriteU16((ctx.S3 + 142u), (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = 64u;
                    ctx.V1 = 73u;
                    mem.WriteU8((ctx.S2 + 25u), (byte)ctx.V0);
                    mem.WriteU8((ctx.S2 + 13u), (byte)ctx.V0);
                    ctx.V0 = mem.ReadU16((ctx.S2 + 50u));
                    ctx.A0 = (uint)((int)ctx.A0 >> 31);
                    mem.WriteU8((ctx.S2 + 49u), (byte)ctx.V1);
                    mem.WriteU8((ctx.S2 + 37u), (byte)ctx.V1);
                    ctx.V0 = (ctx.V0 & 0xFFF7u);
                    mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = ctx.HI;
                    ctx.V0 = (uint)((int)ctx.V0 >> 2);
                    ctx.V0 = ctx.V0 - ctx.A0;
                    ctx.V0 = ctx.V0 << 16;
                    // Shifting left 16 then arithmetic right 13 multiplies the tens digit by 8;
                    // tens 1 gives 8, so the byte pairs become 32 and 38.
                    ctx.S4 = (uint)((int)ctx.V0 >> 13);
                    ctx.V0 = ctx.S4 + 24u;
                    ctx.V1 = ctx.S4 + 30u;
                    mem.WriteU8((ctx.S2 + 36u), (byte)ctx.V0);
                    mem.WriteU8((ctx.S2 + 12u), (byte)ctx.V0);
                    mem.WriteU8((ctx.S2 + 48u), (byte)ctx.V1);
                    mem.WriteU8((ctx.S2 + 24u), (byte)ctx.V1);
                    // Moves S2 on to the third primitive, so the ones digit lands there when two
                    // digits are shown.
                    ctx.S2 = mem.ReadU32((ctx.S2));
                    ctx.V1 = 1717960704u;
                    goto L_secondDigit;
                }
                // A one-digit count clears +142 and writes its only digit into the second
                // primitive.
                mem.WriteU16((ctx.S3 + 142u), (ushort)0);
                L_secondDigit: ;
                ctx.V0 = mem.ReadU16((ctx.S3 + 124u));
                ctx.V1 = (ctx.V1 | 26215u);
                ctx.V0 = ctx.V0 << 16;
                ctx.A0 = (uint)((int)ctx.V0 >> 16);
                // Recomputes count / 10 with the same reciprocal, then subtracts 10 × quotient
                // (built as (q × 4 + q) × 2) to leave the ones digit.
                product = (long)(int)ctx.A0 * (long)(int)ctx.V1;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
                ctx.V0 = (uint)((int)ctx.V0 >> 31);
                ctx.V1 = ctx.HI;
                ctx.V1 = (uint)((int)ctx.V1 >> 2);
                ctx.V1 = ctx.V1 - ctx.V0;
                ctx.V0 = ctx.V1 << 2;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 1;
                ctx.A0 = ctx.A0 - ctx.V0;
                ctx.A0 = ctx.A0 << 16;
                // The ones digit is scaled by 8 just like the tens digit; count 11 gives 8, so the
                // byte pairs become 32 and 38.
                ctx.S4 = (uint)((int)ctx.A0 >> 13);
                // A zero digit is moved to 80, so it uses byte pairs 104 and 110 rather than 24
                // and 30.
                if(ctx.S4 != 0u) {
                    ctx.V0 = ctx.S4 + 24u;
                } else {
                    ctx.V0 = ctx.S4 + 24u;
                    ctx.S4 = 80u;
                    ctx.V0 = ctx.S4 + 24u;
                }
                mem.WriteU8((ctx.S2 + 36u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 12u), (byte)ctx.V0);
                // The second byte of each pair is fixed at 64 and 73, matching the values written
                // for the tens digit.
                ctx.V0 = 64u;
                mem.WriteU8((ctx.S2 + 25u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 13u), (byte)ctx.V0);
                ctx.V0 = mem.ReadU16((ctx.S2 + 50u));
                ctx.V1 = ctx.S4 + 30u;
                mem.WriteU8((ctx.S2 + 48u), (byte)ctx.V1);
                mem.WriteU8((ctx.S2 + 24u), (byte)ctx.V1);
                ctx.V1 = 73u;
                mem.WriteU8((ctx.S2 + 49u), (byte)ctx.V1);
                mem.WriteU8((ctx.S2 + 37u), (byte)ctx.V1);
                // Clearing bit 3 of +50 on the digit primitive matches what the tens branch does
                // to its own primitive.
                ctx.V0 = (ctx.V0 & 0xFFF7u);
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V0 & 0xFFFFu));
                goto L_render;
                // Handler that folds the height into the position, changes flag bits on the chain,
                // then advances the step itself instead of going through L_nextStep.
                L_loc_801cba98: ;
                ctx.V1 = mem.ReadU32((ctx.S3 + 100u));
                ctx.A0 = mem.ReadU32((ctx.S3 + 52u));
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936u;
                ctx.V1 = ctx.V1 + 28652u;
                ctx.S2 = (ctx.V0 + ctx.V1);
                mem.WriteU32((ctx.S3 + 52u), ctx.A0);
                ctx.V0 = mem.ReadU16((ctx.S2 + 50u));
                ctx.V1 = 194u;
                // Sets +38 of the first primitive to 194, clears bit 9 (0xFDFF) of its +50, and
                // sets bit 3 of +50 on the second and third primitives.
                mem.WriteU16((ctx.S2 + 38u), (ushort)(ctx.V1 & 0xFFFFu));
                ctx.V0 = (ctx.V0 & 0xFDFFu);
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.S2 = mem.ReadU32((ctx.S2));
                ctx.V0 = mem.ReadU16((ctx.S2 + 50u));
                ctx.V0 = (ctx.V0 | 8u);
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.S2 = mem.ReadU32((ctx.S2));
                ctx.V0 = mem.ReadU16((ctx.S2 + 50u));
                ctx.V0 = (ctx.V0 | 8u);
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 2u));
                // The halfword at +2 moves 6 right when the flag at +20 is nonzero and 6 left when
                // it is zero.
                if(ctx.V0 != 0u) {
                    ctx.V0 = ctx.V1 + 6u;
                } else {
                    ctx.V0 = ctx.V1 + 6u;
                    ctx.V0 = ctx.V1 - 6u;
                }
                ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 134u));
                ctx.V1 = mem.ReadU16((ctx.S3 + 44u));
                mem.WriteU16((ctx.S3 + 2u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = mem.ReadU16((ctx.S3 + 6u));
                // The counter at +124 is reset so the next handler can count frames from zero.
                mem.WriteU16((ctx.S3 + 124u), (ushort)0);
                ctx.V1 = ctx.V1 + 1u;
                // The halfword at +134 sits inside the 32-bit value at +132, so subtracting it
                // from +6 carries the current height into the vertical position.
                ctx.V0 = ctx.V0 - ctx.A0;
                mem.WriteU16((ctx.S3 + 6u), (ushort)(ctx.V0 & 0xFFFFu));
                mem.WriteU16((ctx.S3 + 44u), (ushort)(ctx.V1 & 0xFFFFu));
                goto L_render;
                // Wait handler: counts +124 up and does nothing else until it reaches 4.
                L_loc_801cbb44: ;
                ctx.V0 = mem.ReadU16((ctx.S3 + 124u));
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16((ctx.S3 + 124u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = ((int)ctx.V0 < 4) ? 1u : 0u;
                if(ctx.V0 != 0u) {
                    goto L_render;
                }
                ctx.V1 = mem.ReadU32((ctx.S3 + 100u));
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936u;
                ctx.V1 = ctx.V1 + 28652u;
                ctx.S2 = (ctx.V0 + ctx.V1);
                ctx.V1 = mem.ReadU16((ctx.S2 + 50u));
                ctx.V0 = 351u;
                // After the wait, the first primitive gets new values at +14 and at bytes 4–6 of
                // each 12-byte corner group (64, 64, 96), and bit 2 of +50 is set before the step
                // advances.
                mem.WriteU16((ctx.S2 + 14u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 64u;
                mem.WriteU8((ctx.S2 + 40u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 28u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 16u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 4u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 41u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 29u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 17u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 5u), (byte)ctx.V0);
                ctx.V0 = 96u;
                mem.WriteU8((ctx.S2 + 42u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 30u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 18u), (byte)ctx.V0);
                mem.WriteU8((ctx.S2 + 6u), (byte)ctx.V0);
                ctx.V1 = (ctx.V1 | 4u);
                mem.WriteU16((ctx.S2 + 50u), (ushort)(ctx.V1 & 0xFFFFu));
                ctx.V0 = 2147745792u;
                ctx.V0 = mem.ReadU32((ctx.V0 - 14372u));
                ctx.A0 = 1700u;
                ctx.RA = 2149366768u;
                Dispatcher.Call(ctx, mem, ctx.V0);
                goto L_nextStep;
                // Second wait handler: after +124 reaches 15, the call target used at init runs
                // with A1 = 458756 (458752 | 4).
                L_loc_801cbbf8: ;
                ctx.V0 = mem.ReadU16((ctx.S3 + 124u));
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16((ctx.S3 + 124u), (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = ((int)ctx.V0 < 15) ? 1u : 0u;
                if(ctx.V0 != 0u) {
                    ctx.A0 = ctx.S3;
                    goto L_render;
                }
                ctx.A0 = ctx.S3;
                ctx.A1 = 458752u;
                ctx.A1 = (ctx.A1 | 4u);
                ctx.A2 = 0u;
                ctx.RA = 2149366828u;
                Dispatcher.Call(ctx, mem, 2149301696u);
                // Common exit for handlers that finish: advances the step by one, then draws.
                L_nextStep: ;
                ctx.V0 = mem.ReadU16((ctx.S3 + 44u));
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16((ctx.S3 + 44u), (ushort)(ctx.V0 & 0xFFFFu));
                goto L_render;
                // Final handler: clears the shared marker at +29692 and falls into the destroy
                // path.
                L_loc_801cbc40: ;
                ctx.At = 2148073472u;
                mem.WriteU32((ctx.At + 29692u), 0u);
                // The destroy path is shared with a failed init; the entity is handed to
                // DestroyEntity_bo6 and nothing is drawn.
                L_destroy: ;
                ctx.A0 = ctx.S3;
                ctx.RA = 2149366864u;
                DestroyEntity_bo6(ctx, mem);
                goto L_exit;
            }
            // Drawing and movement for the current step; handlers that destroyed the entity never
            // get here.
            L_render: ;
            ctx.A0 = mem.ReadU16((ctx.S3 + 44u));
            // Step 0 writes nothing at all, since its handler has not yet recorded a primitive
            // index.
            if(ctx.A0 != 0u) {
                ctx.V1 = mem.ReadU32((ctx.S3 + 100u));
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = (ctx.V0 + ctx.V1);
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936u;
                ctx.V1 = ctx.V1 + 28652u;
                ctx.S2 = (ctx.V0 + ctx.V1);
                // Steps 1 to 4 also move the entity toward a target point and set the facing;
                // higher steps keep their position.
                ctx.V0 = (ctx.A0 < 5u) ? 1u : 0u;
                if(ctx.V0 != 0u) {
                    ctx.V0 = 2147942400u;
                    ctx.V0 = mem.ReadU16((ctx.V0 + 25324u));
                    ctx.V1 = 2147942400u;
                    ctx.V1 = mem.ReadU32((ctx.V1 + 25304u));
                    // The target X is the global word at 2147942400 + 25304 plus or minus 524288
                    // (8 × 65536), on the side chosen by the halfword at +25324.
                    if(ctx.V0 != 0u) {
                        ctx.V0 = 524288u;
                    } else {
                        ctx.V0 = 524288u;
                        ctx.V0 = 4294443008u;
                    }
                    ctx.S4 = ctx.V1 + ctx.V0;
                    ctx.V0 = 2147942400u;
                    ctx.V0 = (uint)(short)mem.ReadU16((ctx.V0 + 25322u));
                    // When the halfword at +25322 and the byte at +25375 are both zero, the target
                    // Y is the word at +25308 minus 1048576. Otherwise it is that word minus (byte
                    // − halfword) << 16.
                    if(ctx.V0 == 0u) {
                        ctx.V0 = 2147942400u;
                        ctx.V0 = mem.ReadU8((ctx.V0 + 25375u));
                        if(ctx.V0 != 0u) {
                            goto L_offsetY;
                        }
                        ctx.V1 = 2147942400u;
                        ctx.V1 = mem.ReadU32((ctx.V1 + 25308u));
                        ctx.V0 = 4293918720u;
                        ctx.S6 = ctx.V1 + ctx.V0;
                        goto L_follow;
                    }
                    ctx.V0 = 2147942400u;
                    ctx.V0 = mem.ReadU8((ctx.V0 + 25375u));
                    L_offsetY: ;
                    ctx.V1 = 2147942400u;
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.V1 + 25322u));
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V1 = 2147942400u;
                    ctx.V1 = mem.ReadU32((ctx.V1 + 25308u));
                    ctx.V0 = ctx.V0 << 16;
                    ctx.S6 = ctx.V1 - ctx.V0;
                    L_follow: ;
                    ctx.V0 = 715784192u;
                    ctx.A0 = mem.ReadU32((ctx.S3));
                    ctx.V0 = (ctx.V0 | 43691u);
                    // The product with 715827883 (715784192 | 43691), HI >> 1 and the sign
                    // correction gives (targetX − X) / 6 rounded toward zero, so X closes a sixth
                    // of the gap each frame; a gap of 600 moves 100.
                    ctx.V1 = ctx.S4 - ctx.A0;
                    product = (long)(int)ctx.V1 * (long)(int)ctx.V0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.A2 = mem.ReadU32((ctx.S3 + 4u));
                    ctx.A1 = ctx.S6 - ctx.A2;
                    ctx.V1 = (uint)((int)ctx.V1 >> 31);
                    ctx.V0 = ctx.HI;
                    ctx.V0 = (uint)((int)ctx.V0 >> 1);
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    // Adding 3 to a negative gap before the arithmetic shift rounds the quarter
                    // toward zero: a gap of −7 becomes −4 >> 2 = −1, not −2.
                    if((int)ctx.A1 >= 0) {
                        mem.WriteU32((ctx.S3), ctx.V0);
                    } else {
                        mem.WriteU32((ctx.S3), ctx.V0);
                        ctx.A1 = ctx.A1 + 3u;
                    }
                    ctx.V0 = (uint)((int)ctx.A1 >> 2);
                    ctx.V0 = ctx.V0 + ctx.A2;
                    ctx.A2 = 2147942400u;
                    ctx.A2 = ctx.A2 + 25324u;
                    mem.WriteU32((ctx.S3 + 4u), ctx.V0);
                    ctx.V0 = mem.ReadU16((ctx.A2));
                    ctx.A1 = mem.ReadU16((ctx.S3 + 20u));
                    // When the entity's flag at +20 already equals the global halfword at +25324,
                    // the facing is left alone.
                    if(ctx.V0 == ctx.A1) {
                        ctx.V0 = 65535u;
                    } else {
                        ctx.V0 = 65535u;
                        ctx.A0 = mem.ReadU32((ctx.S3));
                        ctx.V1 = ctx.S4 - ctx.A0;
                        // Uses the absolute X distance to the target: within 65535 the entity
                        // turns at once; farther away it turns only in the case chosen below.
                        if((int)ctx.V1 < 0) {
                            ctx.V1 = 0u - ctx.V1;
                        }
                        ctx.V0 = ((int)ctx.V0 < (int)ctx.V1) ? 1u : 0u;
                        if(ctx.V0 != 0u) {
                            // With the flag nonzero it turns only when X is below the target; with
                            // the flag zero it turns only when the target is below X.
                            if(ctx.A1 != 0u) {
                                ctx.V0 = ((int)ctx.A0 < (int)ctx.S4) ? 1u : 0u;
                            } else {
                                ctx.V0 = ((int)ctx.A0 < (int)ctx.S4) ? 1u : 0u;
                                ctx.V0 = ((int)ctx.S4 < (int)ctx.A0) ? 1u : 0u;
                                if(ctx.V0 == 0u) {
                                    // The flag-zero case with the target not below X skips the
                                    // copy and writes the flag-zero byte pair layout (168, then
                                    // 152) directly.
                                    ctx.V0 = 168u;
                                    goto L_faceLeftU;
                                }
                                ctx.V0 = 168u;
                                goto L_turn;
                            }
                            if(ctx.V0 == 0u) {
                                goto L_facingSet;
                            }
                        }
                        L_turn: ;
                        ctx.V0 = mem.ReadU16((ctx.A2));
                        // Turning copies the global halfword into +20, after which the byte pairs
                        // below are written for the new value.
                        mem.WriteU16((ctx.S3 + 20u), (ushort)(ctx.V0 & 0xFFFFu));
                    }
                    L_facingSet: ;
                    // The same 152/168 swap as at init, redone every frame so the byte pairs
                    // follow the flag at +20.
                    ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                    if(ctx.V0 == 0u) {
                        ctx.V0 = 152u;
                    } else {
                        ctx.V0 = 152u;
                        mem.WriteU8((ctx.S2 + 36u), (byte)ctx.V0);
                        mem.WriteU8((ctx.S2 + 12u), (byte)ctx.V0);
                        ctx.V0 = 168u;
                        goto L_faceRightU;
                    }
                    ctx.V0 = 168u;
                    L_faceLeftU: ;
                    mem.WriteU8((ctx.S2 + 36u), (byte)ctx.V0);
                    mem.WriteU8((ctx.S2 + 12u), (byte)ctx.V0);
                    ctx.V0 = 152u;
                    L_faceRightU: ;
                    mem.WriteU8((ctx.S2 + 48u), (byte)ctx.V0);
                    mem.WriteU8((ctx.S2 + 24u), (byte)ctx.V0);
                }
                ctx.V1 = mem.ReadU16((ctx.S3 + 44u));
                // Steps 1 and 2 draw the first primitive as a quad that grows and spins about a
                // pivot.
                ctx.V0 = (ctx.V1 < 3u) ? 1u : 0u;
                if(ctx.V0 == 0u) {
                    ctx.V0 = (ctx.V1 < 5u) ? 1u : 0u;
                } else {
                    ctx.V0 = (ctx.V1 < 5u) ? 1u : 0u;
                    ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 2u));
                    if(ctx.V0 != 0u) {
                        // The pivot is 6 pixels to either side of the halfword at +2, by the flag
                        // at +20, and is raised by the height halfword at +134.
                        ctx.S4 = ctx.V1 + 6u;
                    } else {
                        ctx.S4 = ctx.V1 + 6u;
                        ctx.S4 = ctx.V1 - 6u;
                    }
                    ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 6u));
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 134u));
                    ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 130u));
                    ctx.S6 = ctx.A0 - ctx.V1;
                    ctx.V1 = ctx.V0;
                    // The size at +130 grows by 4 per frame until it reaches at least 100, and the
                    // angle at +128 by 128 per frame until it reaches at least 4096; from 0 these
                    // take 25 and 32 frames.
                    ctx.V0 = ((int)ctx.V0 < 100) ? 1u : 0u;
                    if(ctx.V0 == 0u) {
                        ctx.V0 = ctx.V1 + 4u;
                    } else {
                        ctx.V0 = ctx.V1 + 4u;
                        mem.WriteU16((ctx.S3 + 130u), (ushort)(ctx.V0 & 0xFFFFu));
                    }
                    ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 128u));
                    ctx.V1 = ctx.V0;
                    ctx.V0 = ((int)ctx.V0 < 4096) ? 1u : 0u;
                    if(ctx.V0 == 0u) {
                        ctx.A0 = 1374355456u;
                    } else {
                        ctx.A0 = 1374355456u;
                        ctx.V0 = ctx.V1 + 128u;
                        mem.WriteU16((ctx.S3 + 128u), (ushort)(ctx.V0 & 0xFFFFu));
                    }
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 130u));
                    ctx.A0 = (ctx.A0 | 34079u);
                    ctx.A1 = ctx.V1 << 3;
                    // Multiplying by 1374389535 (1374355456 | 34079) and taking HI >> 5 with the
                    // sign correction divides by 100, so the half-sizes are size × 8 / 100 and
                    // size × 12 / 100; size 100 gives 8 and 12.
                    product = (long)(int)ctx.A1 * (long)(int)ctx.A0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.V0 = (ctx.V1 << 1);
                    ctx.S0 = ctx.HI;
                    ctx.V0 = (ctx.V0 + ctx.V1);
                    ctx.V0 = (ctx.V0 << 2);
                    product = (long)(int)ctx.V0 * (long)(int)ctx.A0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.A1 = (uint)((int)ctx.A1 >> 31);
                    ctx.S0 = (uint)((int)ctx.S0 >> 5);
                    ctx.S0 = ctx.S0 - ctx.A1;
                    ctx.V0 = (uint)((int)ctx.V0 >> 31);
                    ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 128u));
                    ctx.S1 = ctx.HI;
                    ctx.S1 = (uint)((int)ctx.S1 >> 5);
                    ctx.S1 = ctx.S1 - ctx.V0;
                    ctx.RA = 2149367496u;
                    // rsin and rcos take the angle in A0 and return in V0; every product below is
                    // shifted right 12 before it is added to the pivot.
                    SoTN_main.rsin(ctx, mem);
                    ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 128u));
                    ctx.S5 = ctx.V0;
                    ctx.RA = 2149367508u;
                    SoTN_main.rcos(ctx, mem);
                    ctx.T3 = ctx.V0;
                    ctx.S0 = ctx.S0 << 16;
                    ctx.S0 = (uint)((int)ctx.S0 >> 16);
                    ctx.A0 = 0u - ctx.S0;
                    product = (long)(int)ctx.T3 * (long)(int)ctx.A0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.S1 = ctx.S1 << 16;
                    ctx.A2 = ctx.LO;
                    ctx.S1 = (uint)((int)ctx.S1 >> 16);
                    ctx.V0 = 0u - ctx.S1;
                    product = (long)(int)ctx.S5 * (long)(int)ctx.V0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.V1 = ctx.LO;
                    product = (long)(int)ctx.S5 * (long)(int)ctx.A0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.T0 = ctx.LO;
                    product = (long)(int)ctx.T3 * (long)(int)ctx.V0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.A0 = ctx.LO;
                    product = (long)(int)ctx.T3 * (long)(int)ctx.S0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.A1 = ctx.LO;
                    product = (long)(int)ctx.S5 * (long)(int)ctx.S0;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.A3 = ctx.LO;
                    product = (long)(int)ctx.S5 * (long)(int)ctx.S1;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    // Each corner (dx, dy) among (−w, −h), (w, −h), (−w, h) and (w, h) becomes
                    // pivot + ((c·dx − s·dy) >> 12, (s·dx + c·dy) >> 12), written to +8/+10,
                    // +20/+22, +32/+34 and +44/+46.
                    ctx.V0 = (ctx.A2 - ctx.V1);
                    ctx.V0 = (uint)((int)ctx.V0 >> 12);
                    ctx.V0 = (ctx.S4 + ctx.V0);
                    mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = (ctx.T0 + ctx.A0);
                    ctx.V0 = (uint)((int)ctx.V0 >> 12);
                    ctx.V0 = (ctx.S6 + ctx.V0);
                    mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V1 = (ctx.A1 - ctx.V1);
                    ctx.V1 = (uint)((int)ctx.V1 >> 12);
                    ctx.V1 = (ctx.S4 + ctx.V1);
                    ctx.V0 = ctx.LO;
                    mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V1 & 0xFFFFu));
                    ctx.A0 = (ctx.A3 + ctx.A0);
                    product = (long)(int)ctx.T3 * (long)(int)ctx.S1;
                    ctx.LO = (uint)product;
                    ctx.HI = (uint)(product >> 32);
                    ctx.A0 = (uint)((int)ctx.A0 >> 12);
                    ctx.A0 = (ctx.S6 + ctx.A0);
                    mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.A0 & 0xFFFFu));
                    ctx.A2 = (ctx.A2 - ctx.V0);
                    ctx.A2 = (uint)((int)ctx.A2 >> 12);
                    ctx.A2 = (ctx.S4 + ctx.A2);
                    ctx.A1 = (ctx.A1 - ctx.V0);
                    ctx.A1 = (uint)((int)ctx.A1 >> 12);
                    ctx.A1 = (ctx.S4 + ctx.A1);
                    mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.A2 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.A1 & 0xFFFFu));
                    ctx.V0 = ctx.LO;
                    ctx.T0 = (ctx.T0 + ctx.V0);
                    ctx.T0 = (uint)((int)ctx.T0 >> 12);
                    ctx.T0 = (ctx.S6 + ctx.T0);
                    ctx.A3 = (ctx.A3 + ctx.V0);
                    ctx.A3 = (uint)((int)ctx.A3 >> 12);
                    ctx.A3 = (ctx.S6 + ctx.A3);
                    mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.T0 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.A3 & 0xFFFFu));
                    goto L_drawHands;
                }
                // Steps 3 and 4 make the first primitive bounce and tilt; steps 5 and above take
                // the stretch path after this block.
                if(ctx.V0 == 0u) {
                    ctx.V0 = 1048576u;
                } else {
                    ctx.V0 = 1048576u;
                    ctx.V1 = mem.ReadU32((ctx.S3 + 132u));
                    // A new upward push is chosen only when the value at +132 has fallen to
                    // 1048576 or below; while it is higher, the current motion continues.
                    ctx.V0 = ((int)ctx.V0 < (int)ctx.V1) ? 1u : 0u;
                    if(ctx.V0 == 0u) {
                        ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 140u));
                        // Right after a countdown tick (+140 set) the push is (rand mod 64 + 512)
                        // << 8 and the flag is cleared; otherwise it is (rand mod 128 + 256) << 8.
                        // For example, rand 100 gives (36 + 512) << 8 = 140288.
                        if(ctx.V0 != 0u) {
                            ctx.RA = 2149367824u;
                            SoTN_main.rand(ctx, mem);
                            ctx.V1 = ctx.V0;
                            // Adding 63 (or 127) before the shift on negative values makes the
                            // quotient round toward zero, so the remainder computed next stays a
                            // true signed modulo.
                            if((int)ctx.V1 >= 0) {
                                ctx.V0 = (uint)((int)ctx.V0 >> 6);
                            } else {
                                ctx.V0 = (uint)((int)ctx.V0 >> 6);
                                ctx.V0 = ctx.V1 + 63u;
                                ctx.V0 = (uint)((int)ctx.V0 >> 6);
                            }
                            ctx.V0 = ctx.V0 << 6;
                            ctx.V0 = ctx.V1 - ctx.V0;
                            ctx.V0 = ctx.V0 + 512u;
                            ctx.V0 = ctx.V0 << 8;
                            mem.WriteU32((ctx.S3 + 136u), ctx.V0);
                            mem.WriteU16((ctx.S3 + 140u), (ushort)0);
                        } else {
                            ctx.RA = 2149367880u;
                            SoTN_main.rand(ctx, mem);
                            ctx.V1 = ctx.V0;
                            if((int)ctx.V1 >= 0) {
                                ctx.V0 = (uint)((int)ctx.V0 >> 7);
                            } else {
                                ctx.V0 = (uint)((int)ctx.V0 >> 7);
                                ctx.V0 = ctx.V1 + 127u;
                                ctx.V0 = (uint)((int)ctx.V0 >> 7);
                            }
                            ctx.V0 = ctx.V0 << 7;
                            ctx.V0 = ctx.V1 - ctx.V0;
                            ctx.V0 = ctx.V0 + 256u;
                            ctx.V0 = ctx.V0 << 8;
                            mem.WriteU32((ctx.S3 + 136u), ctx.V0);
                        }
                        // The tilt flips side at each push: a non-negative angle becomes −(rand
                        // mod 64 + 64) and a negative one becomes rand mod 64 + 64, so its size is
                        // always 64 to 127.
                        ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 128u));
                        if((int)ctx.V0 >= 0) {
                            ctx.RA = 2149367944u;
                            SoTN_main.rand(ctx, mem);
                            ctx.V1 = ctx.V0;
                            if((int)ctx.V1 < 0) {
                                ctx.V0 = ctx.V1 + 63u;
                            }
                            ctx.V0 = (uint)((int)ctx.V0 >> 6);
                            ctx.V0 = ctx.V0 << 6;
                            ctx.V0 = ctx.V1 - ctx.V0;
                            ctx.V0 = ctx.V0 + 64u;
                            ctx.V0 = 0u - ctx.V0;
                        } else {
                            ctx.RA = 2149367992u;
                            SoTN_main.rand(ctx, mem);
                            ctx.V1 = ctx.V0;
                            if((int)ctx.V1 >= 0) {
                                ctx.V0 = (uint)((int)ctx.V0 >> 6);
                            } else {
                                ctx.V0 = (uint)((int)ctx.V0 >> 6);
                                ctx.V0 = ctx.V1 + 63u;
                                ctx.V0 = (uint)((int)ctx.V0 >> 6);
                            }
                            ctx.V0 = ctx.V0 << 6;
                            ctx.V0 = ctx.V1 - ctx.V0;
                            ctx.V0 = ctx.V0 + 64u;
                        }
                        mem.WriteU16((ctx.S3 + 128u), (ushort)(ctx.V0 & 0xFFFFu));
                    }
                    // Adds the push to +132 and then takes 16384 off the push, so each push rises,
                    // peaks and falls back to the 1048576 threshold.
                    ctx.V0 = mem.ReadU32((ctx.S3 + 132u));
                    ctx.A0 = mem.ReadU32((ctx.S3 + 136u));
                    ctx.V1 = mem.ReadU32((ctx.S3 + 136u));
                    ctx.V0 = (ctx.V0 + ctx.A0);
                    mem.WriteU32((ctx.S3 + 132u), ctx.V0);
                    ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                    ctx.V1 = (ctx.V1 - 16384u);
                    mem.WriteU32((ctx.S3 + 136u), ctx.V1);
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 2u));
                    if(ctx.V0 != 0u) {
                        ctx.S4 = ctx.V1 + 6u;
                    } else {
                        ctx.S4 = ctx.V1 + 6u;
                        ctx.S4 = ctx.V1 - 6u;
                    }
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 6u));
                    ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 134u));
                    ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 128u));
                    ctx.S6 = ctx.V1 - ctx.V0;
                    ctx.RA = 2149368096u;
                    SoTN_main.rsin(ctx, mem);
                    ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 128u));
                    ctx.S5 = ctx.V0;
                    ctx.RA = 2149368108u;
                    SoTN_main.rcos(ctx, mem);
                    ctx.T3 = ctx.V0;
                    // Uses the same corner formula as the spinning quad but with fixed half-sizes:
                    // c × 8 and s × 12 come from shifts and adds instead of multiplies.
                    ctx.T1 = ctx.T3 << 3;
                    ctx.A3 = 0u - ctx.T1;
                    ctx.T2 = ctx.S5 << 1;
                    ctx.T2 = ctx.T2 + ctx.S5;
                    ctx.T2 = ctx.T2 << 2;
                    ctx.A0 = 0u - ctx.T2;
                    ctx.V0 = (ctx.A3 - ctx.A0);
                    ctx.V0 = (uint)((int)ctx.V0 >> 12);
                    ctx.V0 = (ctx.S4 + ctx.V0);
                    ctx.A2 = (ctx.S5 << 3);
                    ctx.A1 = 0u - ctx.A2;
                    ctx.T0 = (ctx.T3 << 1);
                    ctx.T0 = (ctx.T0 + ctx.T3);
                    ctx.T0 = (ctx.T0 << 2);
                    ctx.V1 = 0u - ctx.T0;
                    mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = (ctx.A1 + ctx.V1);
                    ctx.V0 = (uint)((int)ctx.V0 >> 12);
                    ctx.V0 = (ctx.S6 + ctx.V0);
                    ctx.A0 = (ctx.T1 - ctx.A0);
                    ctx.A0 = (uint)((int)ctx.A0 >> 12);
                    ctx.A0 = (ctx.S4 + ctx.A0);
                    ctx.V1 = (ctx.A2 + ctx.V1);
                    ctx.V1 = (uint)((int)ctx.V1 >> 12);
                    ctx.V1 = (ctx.S6 + ctx.V1);
                    ctx.A3 = (ctx.A3 - ctx.T2);
                    ctx.A3 = (uint)((int)ctx.A3 >> 12);
                    ctx.A3 = (ctx.S4 + ctx.A3);
                    ctx.A1 = (ctx.A1 + ctx.T0);
                    ctx.A1 = (uint)((int)ctx.A1 >> 12);
                    ctx.A1 = (ctx.S6 + ctx.A1);
                    ctx.T1 = (ctx.T1 - ctx.T2);
                    ctx.T1 = (uint)((int)ctx.T1 >> 12);
                    ctx.T1 = (ctx.S4 + ctx.T1);
                    ctx.A2 = (ctx.A2 + ctx.T0);
                    ctx.A2 = (uint)((int)ctx.A2 >> 12);
                    ctx.A2 = (ctx.S6 + ctx.A2);
                    mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.V0 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.A0 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.V1 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.A3 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.A1 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.T1 & 0xFFFFu));
                    mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.A2 & 0xFFFFu));
                    goto L_drawHands;
                }
                // Steps 5 and up stretch the quad: half width is 8 − count (at least 1) and half
                // height is count × 32 + 12, capped at 128. Count 2 gives 6 and 76; count 4 gives
                // 4 and 128.
                ctx.V1 = mem.ReadU16((ctx.S3 + 124u));
                ctx.V0 = 8u;
                ctx.V0 = (ctx.V0 - ctx.V1);
                ctx.A0 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                if((int)ctx.V0 > 0) {
                    ctx.V0 = ctx.V1 << 16;
                } else {
                    ctx.V0 = ctx.V1 << 16;
                    ctx.A0 = 1u;
                }
                // The count is shifted left 16 and arithmetic right 11, which multiplies its low
                // 16 bits by 32 while keeping the sign.
                ctx.V0 = (uint)((int)ctx.V0 >> 11);
                ctx.V0 = ctx.V0 + 12u;
                ctx.A1 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = ((int)ctx.V0 < 128) ? 1u : 0u;
                if(ctx.V0 == 0u) {
                    ctx.A1 = 128u;
                }
                ctx.V0 = mem.ReadU16((ctx.S3 + 2u));
                ctx.V0 = ctx.V0 - ctx.A0;
                mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V0 & 0xffffu));
                mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xffffu));
                ctx.V0 = mem.ReadU16((ctx.S3 + 2u));
                ctx.V0 = ctx.A0 + ctx.V0;
                mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.V0 & 0xffffu));
                mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V0 & 0xffffu));
                ctx.V0 = mem.ReadU16((ctx.S3 + 6u));
                ctx.V0 = ctx.V0 - ctx.A1;
                mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.V0 & 0xffffu));
                mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.V0 & 0xffffu));
                ctx.V0 = mem.ReadU16((ctx.S3 + 6u));
                ctx.V0 = ctx.A1 + ctx.V0;
                mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.V0 & 0xffffu));
                mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.V0 & 0xffffu));
                // Digit quads are only placed for steps below 4, centred 14 pixels above the
                // halfword at +6.
                L_drawHands: ;
                ctx.V0 = mem.ReadU16((ctx.S3 + 44u));
                ctx.V0 = (ctx.V0 < 4u) ? 1u : 0u;
                if(ctx.V0 != 0u) {
                    ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 6u));
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 142u));
                    // A nonzero +142 selects the two-digit layout; zero selects one digit centred
                    // near the entity.
                    if(ctx.V1 == 0u) {
                        ctx.S6 = ctx.V0 - 14u;
                    } else {
                        ctx.S6 = ctx.V0 - 14u;
                        ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                        ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 2u));
                        // In the two-digit layout the first digit's centre is 10 pixels left of +2
                        // when the flag at +20 is set, and 4 right of it when clear.
                        if(ctx.V0 != 0u) {
                            ctx.S4 = ctx.V1 - 10u;
                        } else {
                            ctx.S4 = ctx.V1 - 10u;
                            ctx.S4 = ctx.V1 + 4u;
                        }
                        ctx.A1 = mem.ReadU16((ctx.S3 + 126u));
                        // S2 still points at the first primitive from L_render, so following its
                        // link reaches the second primitive, which holds the first digit.
                        ctx.S2 = mem.ReadU32((ctx.S2));
                        ctx.A0 = ctx.A1 << 16;
                        ctx.V1 = (uint)((int)ctx.A0 >> 16);
                        // While the sub-counter is below 8 the digit opens up: half width c / 2
                        // and half height 15 − c. At c = 4 these are 2 and 11; at c = 0 the quad
                        // has zero width and is 30 tall.
                        ctx.V0 = ((int)ctx.V1 < 8) ? 1u : 0u;
                        if(ctx.V0 == 0u) {
                            ctx.V0 = (ctx.A0 >> 31);
                        } else {
                            ctx.V0 = (ctx.A0 >> 31);
                            ctx.V0 = ctx.V1 + ctx.V0;
                            ctx.V0 = (uint)((int)ctx.V0 >> 1);
                            ctx.V0 = ctx.S4 - ctx.V0;
                            mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V0 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xffffu));
                            ctx.V1 = mem.ReadU16((ctx.S3 + 126u));
                            ctx.V1 = ctx.V1 << 16;
                            ctx.V0 = (uint)((int)ctx.V1 >> 16);
                            ctx.V1 = (ctx.V1 >> 31);
                            ctx.V0 = ctx.V0 + ctx.V1;
                            ctx.V0 = (uint)((int)ctx.V0 >> 1);
                            ctx.V0 = ctx.S4 + ctx.V0;
                            mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.V0 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V0 & 0xffffu));
                            ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                            ctx.V0 = ctx.V0 - 15u;
                            ctx.V0 = ctx.S6 + ctx.V0;
                            mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.V0 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.V0 & 0xffffu));
                            ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                            ctx.V0 = ctx.V0 - 15u;
                            ctx.V0 = ctx.S6 - ctx.V0;
                            goto L_firstHandBottom;
                        }
                        // From 8 to 67 the first digit is a full quad 8 wide and 16 tall about its
                        // centre.
                        ctx.V0 = ((int)ctx.V1 < 68) ? 1u : 0u;
                        if(ctx.V0 != 0u) {
                            ctx.V0 = ctx.S4 - 4u;
                            goto L_firstHandFull;
                        }
                        ctx.V0 = ctx.S4 - 4u;
                        // From 68 on it closes: half width (76 − c) / 2, clamped at 0, and half
                        // height 8 + min(c − 68, 8). At c = 72 these are 2 and 12; at c = 76 the
                        // width reaches 0.
                        ctx.V0 = 76u;
                        ctx.V0 = ctx.V0 - ctx.V1;
                        ctx.V1 = (ctx.V0 >> 31);
                        ctx.V0 = ctx.V0 + ctx.V1;
                        ctx.V0 = (uint)((int)ctx.V0 >> 1);
                        ctx.A0 = ctx.V0;
                        ctx.V0 = ctx.V0 << 16;
                        if((int)ctx.V0 >= 0) {
                            ctx.V0 = ctx.A1 - 68u;
                        } else {
                            ctx.V0 = ctx.A1 - 68u;
                            ctx.A0 = 0u;
                        }
                        ctx.A1 = ctx.V0;
                        ctx.V0 = ctx.V0 << 16;
                        ctx.V0 = (uint)((int)ctx.V0 >> 16);
                        ctx.V0 = ((int)ctx.V0 < 9) ? 1u : 0u;
                        if(ctx.V0 != 0u) {
                            ctx.V1 = ctx.S4 - ctx.A0;
                        } else {
                            ctx.V1 = ctx.S4 - ctx.A0;
                            ctx.A1 = 8u;
                        }
                        ctx.A0 = ctx.A0 + ctx.S4;
                        ctx.V0 = ctx.A1 + 8u;
                        ctx.A1 = ctx.S6 - ctx.V0;
                        ctx.V0 = ctx.S6 + ctx.V0;
                        mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V1 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V1 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.A0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.A0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.A1 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.A1 & 0xffffu));
                        L_firstHandBottom: ;
                        mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.V0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.V0 & 0xffffu));
                        goto L_secondHand;
                        L_firstHandFull: ;
                        ctx.V1 = ctx.S4 + 4u;
                        ctx.A0 = ctx.S6 - 8u;
                        ctx.A1 = ctx.S6 + 8u;
                        mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.V1 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V1 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.A0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.A0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.A1 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.A1 & 0xffffu));
                        L_secondHand: ;
                        // The second digit's centre mirrors the first: 4 left of +2 with the flag
                        // set, 10 right with it clear, and S2 moves on to the third primitive.
                        ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                        ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 2u));
                        if(ctx.V0 != 0u) {
                            ctx.S4 = ctx.V1 - 4u;
                        } else {
                            ctx.S4 = ctx.V1 - 4u;
                            ctx.S4 = ctx.V1 + 10u;
                        }
                        ctx.A0 = (uint)(short)mem.ReadU16((ctx.S3 + 126u));
                        ctx.S2 = mem.ReadU32((ctx.S2));
                        // The second digit opens 4 frames behind the first: below 12, half width
                        // (c − 4) / 2 clamped at 0 and half height 8 + max(11 − c, 0); at c = 8
                        // these are 2 and 11.
                        ctx.V0 = ((int)ctx.A0 < 12) ? 1u : 0u;
                        if(ctx.V0 == 0u) {
                            ctx.A1 = ctx.A0;
                        } else {
                            ctx.A1 = ctx.A0;
                            ctx.V0 = ctx.A0 - 4u;
                            ctx.V1 = (ctx.V0 >> 31);
                            ctx.V0 = ctx.V0 + ctx.V1;
                            ctx.V0 = (uint)((int)ctx.V0 >> 1);
                            ctx.A0 = ctx.V0;
                            ctx.V0 = ctx.V0 << 16;
                            if((int)ctx.V0 >= 0) {
                                ctx.V0 = 11u;
                            } else {
                                ctx.V0 = 11u;
                                ctx.A0 = 0u;
                            }
                            ctx.V0 = ctx.V0 - ctx.A1;
                            ctx.A1 = ctx.V0;
                            ctx.V0 = ctx.V0 << 16;
                            if((int)ctx.V0 >= 0) {
                                ctx.V1 = ctx.S4 - ctx.A0;
                            } else {
                                ctx.V1 = ctx.S4 - ctx.A0;
                                ctx.A1 = 0u;
                            }
                            ctx.A0 = ctx.A0 + ctx.S4;
                            ctx.V0 = ctx.A1 + 8u;
                            ctx.A1 = ctx.S6 - ctx.V0;
                            ctx.V0 = ctx.S6 + ctx.V0;
                            mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V1 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V1 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.A0 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.A0 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.A1 & 0xffffu));
                            mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.A1 & 0xffffu));
                            goto L_handBottom;
                        }
                        // From 72 on the second digit shares the closing path with the
                        // single-digit layout; between 12 and 71 it is drawn full size at 8 × 16.
                        ctx.V0 = ((int)ctx.A0 < 72) ? 1u : 0u;
                        if(ctx.V0 == 0u) {
                            ctx.V0 = ctx.S4 - 4u;
                            goto L_handShrink;
                        }
                        ctx.V0 = ctx.S4 - 4u;
                        ctx.V1 = ctx.S4 + 4u;
                        goto L_handFull;
                    }
                    // In the single-digit layout the centre is 4 pixels to either side of +2 by
                    // the flag at +20, and the digit sits in the second primitive.
                    ctx.V0 = mem.ReadU16((ctx.S3 + 20u));
                    ctx.V1 = (uint)(short)mem.ReadU16((ctx.S3 + 2u));
                    if(ctx.V0 != 0u) {
                        ctx.S4 = ctx.V1 - 4u;
                    } else {
                        ctx.S4 = ctx.V1 - 4u;
                        ctx.S4 = ctx.V1 + 4u;
                    }
                    ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                    ctx.S2 = mem.ReadU32((ctx.S2));
                    ctx.V1 = ctx.V0 << 16;
                    ctx.A0 = (uint)((int)ctx.V1 >> 16);
                    // The opening animation below 8 uses the same half-width c / 2 and half-height
                    // 15 − c as the first of two digits.
                    ctx.V0 = ((int)ctx.A0 < 8) ? 1u : 0u;
                    if(ctx.V0 == 0u) {
                        ctx.V0 = (ctx.V1 >> 31);
                    } else {
                        ctx.V0 = (ctx.V1 >> 31);
                        ctx.V0 = ctx.A0 + ctx.V0;
                        ctx.V0 = (uint)((int)ctx.V0 >> 1);
                        ctx.V0 = ctx.S4 - ctx.V0;
                        mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xffffu));
                        ctx.V1 = mem.ReadU16((ctx.S3 + 126u));
                        ctx.V1 = ctx.V1 << 16;
                        ctx.V0 = (uint)((int)ctx.V1 >> 16);
                        ctx.V1 = (ctx.V1 >> 31);
                        ctx.V0 = ctx.V0 + ctx.V1;
                        ctx.V0 = (uint)((int)ctx.V0 >> 1);
                        ctx.V0 = ctx.S4 + ctx.V0;
                        mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.V0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V0 & 0xffffu));
                        ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                        ctx.V0 = ctx.V0 - 15u;
                        ctx.V0 = ctx.S6 + ctx.V0;
                        mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.V0 & 0xffffu));
                        mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.V0 & 0xffffu));
                        ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                        ctx.V0 = ctx.V0 - 15u;
                        ctx.V0 = ctx.S6 - ctx.V0;
                        goto L_handBottom;
                    }
                    // From 8 to 71 the single digit is drawn 10 wide via L_handWide, 2 pixels
                    // wider than a digit in the two-digit layout.
                    ctx.V0 = ((int)ctx.A0 < 72) ? 1u : 0u;
                    if(ctx.V0 != 0u) {
                        ctx.V0 = ctx.S4 - 5u;
                        goto L_handWide;
                    }
                    ctx.V0 = ctx.S4 - 5u;
                    // Closing path: half width (80 − c) / 2 and half height c − 64. At c = 72
                    // these are 4 and 8; at c = 80 the width reaches 0, and the sub-counter resets
                    // at 81.
                    L_handShrink: ;
                    ctx.V1 = 80u;
                    ctx.V0 = ctx.V1 - ctx.A0;
                    ctx.A0 = (ctx.V0 >> 31);
                    ctx.V0 = ctx.V0 + ctx.A0;
                    ctx.V0 = (uint)((int)ctx.V0 >> 1);
                    ctx.V0 = ctx.S4 - ctx.V0;
                    mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xffffu));
                    ctx.V0 = (uint)(short)mem.ReadU16((ctx.S3 + 126u));
                    ctx.V1 = ctx.V1 - ctx.V0;
                    ctx.V0 = (ctx.V1 >> 31);
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ctx.V1 = (uint)((int)ctx.V1 >> 1);
                    ctx.V1 = ctx.S4 + ctx.V1;
                    mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.V1 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V1 & 0xffffu));
                    ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                    ctx.V0 = ctx.V0 - 64u;
                    ctx.V0 = ctx.S6 - ctx.V0;
                    mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.V0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.V0 & 0xffffu));
                    ctx.V0 = mem.ReadU16((ctx.S3 + 126u));
                    ctx.V0 = ctx.V0 - 64u;
                    ctx.V0 = ctx.S6 + ctx.V0;
                    // Shared tail that writes the bottom corner pair for every path that computed
                    // only its last Y in V0.
                    L_handBottom: ;
                    mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.V0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.V0 & 0xffffu));
                    goto L_exit;
                    L_handWide: ;
                    ctx.V1 = ctx.S4 + 5u;
                    // Entered with V0 and V1 already holding the left and right X; writes a quad
                    // 16 tall about S6.
                    L_handFull: ;
                    ctx.A0 = ctx.S6 - 8u;
                    ctx.A1 = ctx.S6 + 8u;
                    mem.WriteU16((ctx.S2 + 32u), (ushort)(ctx.V0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 8u), (ushort)(ctx.V0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 44u), (ushort)(ctx.V1 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 20u), (ushort)(ctx.V1 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 22u), (ushort)(ctx.A0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 10u), (ushort)(ctx.A0 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 46u), (ushort)(ctx.A1 & 0xffffu));
                    mem.WriteU16((ctx.S2 + 34u), (ushort)(ctx.A1 & 0xffffu));
                }
            }
            // Restores RA and S0–S6 from the slots written at entry and releases the 72-byte
            // frame.
            L_exit: ;
            ctx.RA = mem.ReadU32((ctx.SP + 68u));
            ctx.S6 = mem.ReadU32((ctx.SP + 64u));
            ctx.S5 = mem.ReadU32((ctx.SP + 60u));
            ctx.S4 = mem.ReadU32((ctx.SP + 56u));
            ctx.S3 = mem.ReadU32((ctx.SP + 52u));
            ctx.S2 = mem.ReadU32((ctx.SP + 48u));
            ctx.S1 = mem.ReadU32((ctx.SP + 44u));
            ctx.S0 = mem.ReadU32((ctx.SP + 40u));
            ctx.SP = ctx.SP + 72u;
        }
    }
}
