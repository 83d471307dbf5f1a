/*
 * Runs three entity routines on an emulated CPU state. CpuContext registers carry arguments (A0,
 * A1), return values (V0), preserved values (S0–S5), the return address (RA) and the stack pointer
 * (SP), while PSMemory holds each entity's fields at fixed byte offsets. RCHI_EntityExplosion
 * branches on the halfword at entity offset 44: zero means setup, anything else means an update.
 * RCHI_EntityEquipItemDrop uses the same halfword to index a jump table of stages, claims one of
 * 32 halfword slots and stores a 52-byte record index at offset 100. Once offset 44 reaches 2 it
 * hands the entity to RCHI_BlinkItem on every call, and that routine reads offset 100 back to
 * rewrite the record's corner coordinates and colour bytes. Methods that make calls save RA and
 * the S registers they use on the emulated stack on entry and restore them in a shared epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        /// <summary>
        /// Takes the entity pointer in A0 and keeps it in S0 for the whole call, because S0
        /// survives the nested calls while A0 does not. The first call only initializes the entity;
        /// later calls advance and animate it and destroy it when RCHI_AnimateEntity returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityExplosion(CpuContext RECOMP_CONTEXT, IMemory RECOMP_MEMORY)
        {
            // The cast throws InvalidCastException for any IMemory that is not a PSMemory, so
            // every caller must pass that type.
            PSMemory RECOMP_MEM = (PSMemory)RECOMP_MEMORY;
            // Reserves a 24-byte frame and saves S0 at SP+16 and RA at SP+20. Both registers are
            // overwritten below (S0 by the entity pointer, RA before each call), and the epilogue
            // restores them from these slots.
            RECOMP_CONTEXT.SP = (RECOMP_CONTEXT.SP - 24);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+16), RECOMP_CONTEXT.S0);
            RECOMP_CONTEXT.S0 = RECOMP_CONTEXT.A0;
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+20), RECOMP_CONTEXT.RA);
            // A zero halfword at offset 44 selects the setup path. Any nonzero value jumps to the
            // update path at L_80103388.
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_80103388;
            // A0 gets a fixed base plus 1440 for RCHI_InitializeEntity. The entity pointer is not
            // passed in A0 here; it stays in S0.
            RECOMP_CONTEXT.A0 = 2149056512;
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 + 1440);
            RECOMP_CONTEXT.RA = 2149188304;
            RCHI_InitializeEntity(RECOMP_CONTEXT, RECOMP_MEMORY);
            RECOMP_CONTEXT.V0 = (2 << 0);
            // After initialization, offset 84 gets 2 and offsets 80 and 82 are cleared, before the
            // parameter at offset 48 is split up.
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+84), (ushort)RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            RECOMP_CONTEXT.V1 = (48 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+80), (ushort)(0 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+82), (ushort)(0 << 0));
            // Bits 4–7 of the parameter decide the byte at offset 24. It defaults to 48, and if
            // any of those bits is set it becomes 16 and the halfword at offset 22 gets 33173.
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 240);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.S0+24), (byte)RECOMP_CONTEXT.V1);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80103404;
            RECOMP_CONTEXT.V0 = (33173 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+22), (ushort)RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (16 << 0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.S0+24), (byte)RECOMP_CONTEXT.V0);
            L_80103404:
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            // The parameter's high byte is shifted down and stored at offset 36 only when it is
            // nonzero; a zero high byte leaves offset 36 as it was.
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 65280);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80103434;
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 >> 8);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+36), (ushort)RECOMP_CONTEXT.V0);
            L_80103434:
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            // The parameter is cut to its low four bits and written back, so the update path's
            // table index stays within 0..15. Example: parameter 291 gives offset 36 = 1 (high
            // byte), bits 4–7 = 32 so offsets 22 and 24 get 33173 and 16, and low nibble 3 selects
            // the word at base+4432+12.
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 15);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+48), (ushort)RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            // The index times 4 selects a 32-bit entry from the table at base+4432, and that entry
            // is stored at offset 12.
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.At = 2149056512;
            RECOMP_CONTEXT.At = (RECOMP_CONTEXT.At + RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.At+4432)) << 0);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+12), (RECOMP_CONTEXT.V0 << 0));
            // The setup path jumps straight to the epilogue, so no animation or movement happens
            // on the call that initializes.
            goto L_801034B0;
            L_80103388:
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.S0+4)) << 0);
            RECOMP_CONTEXT.A0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.S0+12)) << 0);
            RECOMP_CONTEXT.V1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.A0);
            // The masked parameter times 4 selects an entry from a second table at base+4604.
            // RCHI_AnimateEntity receives that entry in A0 and the entity in A1.
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 << 2);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+4), (RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.At = 2149056512;
            RECOMP_CONTEXT.At = (RECOMP_CONTEXT.At + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.A0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.At+4604)) << 0);
            RECOMP_CONTEXT.A1 = (RECOMP_CONTEXT.S0 << 0);
            RECOMP_CONTEXT.RA = 2149188472;
            RCHI_AnimateEntity(RECOMP_CONTEXT, RECOMP_MEMORY);
            // A nonzero V0 from RCHI_AnimateEntity keeps the entity. Zero falls through to
            // DestroyEntity_rchi with the entity in A0.
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_801034B0;
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S0 << 0);
            RECOMP_CONTEXT.RA = 2149188488;
            DestroyEntity_rchi(RECOMP_CONTEXT, RECOMP_MEMORY);
            L_801034B0:
            RECOMP_CONTEXT.RA = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+20));
            RECOMP_CONTEXT.S0 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+16));
            RECOMP_CONTEXT.SP = (RECOMP_CONTEXT.SP + 24);
        }

        /// <summary>
        /// A leaf routine with no stack frame that saves nothing, so it freely overwrites A1–A3,
        /// T0, V0 and V1. It takes the entity in A0 and a counter in A1 whose bit 1 picks the
        /// brightness.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_BlinkItem(CpuContext RECOMP_CONTEXT, IMemory RECOMP_MEMORY)
        {
            PSMemory RECOMP_MEM = (PSMemory)RECOMP_MEMORY;
            RECOMP_CONTEXT.A2 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.A0+2));
            // The word at offset 100 is a record index. The next lines compute index×52 as
            // ((i·2+i)·4+i)·4, so index 3 gives 156, added to a fixed base plus 28652.
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.A0+100)) << 0);
            // The halfword at offset 2 becomes a left edge x−7 and a right edge x+7; for example x
            // = 100 gives 93 and 107, a 14-unit span.
            RECOMP_CONTEXT.A3 = (RECOMP_CONTEXT.A2 - 7);
            RECOMP_CONTEXT.A2 = (RECOMP_CONTEXT.A2 + 7);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V1 << 1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V1 = 2148007936;
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 + 28652);
            RECOMP_CONTEXT.T0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            // The left edge goes to record offsets 8 and 32 and the right edge to 20 and 44. These
            // are four coordinate pairs spaced 12 bytes apart.
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+32), (ushort)(RECOMP_CONTEXT.A3 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+8), (ushort)(RECOMP_CONTEXT.A3 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+44), (ushort)(RECOMP_CONTEXT.A2 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+20), (ushort)(RECOMP_CONTEXT.A2 << 0));
            // The halfword at offset 6 gives a top y−7 at offsets 10 and 22 and a bottom y+7 at 34
            // and 46; y = 50 gives 43 and 57. Both branches write offset 34 with the same value
            // and differ only in the byte value chosen.
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.A0+6));
            // Bit 1 of A1 selects 255 when set and 128 when clear. A counter falling 6,5,4,3,2,1,0
            // yields 255,128,128,255,255,128,128, so the value alternates every two calls and
            // stays at 128 once the counter sits at 0.
            RECOMP_CONTEXT.A1 = (RECOMP_CONTEXT.A1 & 2);
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V0 - 7);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + 7);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+22), (ushort)(RECOMP_CONTEXT.V1 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+10), (ushort)(RECOMP_CONTEXT.V1 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+46), (ushort)(RECOMP_CONTEXT.V0 << 0));
            if ((RECOMP_CONTEXT.A1 == 0)) goto L_80103AD8;
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+34), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = (255 << 0);
            goto L_80103AF0;
            L_80103AD8:
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.T0+34), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = (128 << 0);
            L_80103AF0:
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+42), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+30), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+18), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+6), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+41), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+29), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+17), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+5), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+40), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+28), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+16), (byte)RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.T0+4), (byte)RECOMP_CONTEXT.V0);
        }

        /// <summary>
        /// Takes the entity in A0 (kept in S0) and runs one stage selected by the halfword at
        /// offset 44. The stages cover setup, claiming a slot and record, falling and landing,
        /// countdowns, and a final branch that reports the item through RCHI_BottomCornerText and
        /// destroys the entity. Every path except the handover to RCHI_EntityPrizeDrop, an unlisted
        /// table value, and the early exit for offset 44 below 2 ends in RCHI_BlinkItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_EntityEquipItemDrop(CpuContext RECOMP_CONTEXT, IMemory RECOMP_MEMORY)
        {
            PSMemory RECOMP_MEM = (PSMemory)RECOMP_MEMORY;
            // Sets up a 96-byte frame. SP+16..63 is a scratch buffer passed through A2 to the
            // probe calls, and S0–S5 and RA are saved at SP+64..88.
            RECOMP_CONTEXT.SP = (RECOMP_CONTEXT.SP - 96);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+64), RECOMP_CONTEXT.S0);
            RECOMP_CONTEXT.S0 = RECOMP_CONTEXT.A0;
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+88), RECOMP_CONTEXT.RA);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+84), RECOMP_CONTEXT.S5);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+80), RECOMP_CONTEXT.S4);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+76), RECOMP_CONTEXT.S3);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+72), RECOMP_CONTEXT.S2);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.SP+68), RECOMP_CONTEXT.S1);
            RECOMP_CONTEXT.V1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            // Subtracting 2 and then comparing unsigned passes only the values 2, 3 and 4, because
            // 0 and 1 wrap to huge numbers (1−2 = 4294967295).
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 - 2);
            RECOMP_CONTEXT.V0 = ((RECOMP_CONTEXT.V0 < 3) ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_80104154;
            // S2 keeps the low 15 bits of the parameter on both paths. Bit 15 is tested separately
            // later as a flag.
            RECOMP_CONTEXT.S2 = (RECOMP_CONTEXT.V1 & 32767);
            goto L_8010419C;
            L_80104154:
            RECOMP_CONTEXT.S2 = (RECOMP_CONTEXT.V1 & 32767);
            // When offset 44 is 2–4 and the byte at offset 72 is nonzero, offset 44 is forced to
            // 5, whichever of those stages was current.
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU8((RECOMP_CONTEXT.S0+72));
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104190;
            RECOMP_CONTEXT.V0 = (5 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+44), (ushort)(RECOMP_CONTEXT.V0 << 0));
            goto L_8010419C;
            L_80104190:
            RECOMP_CONTEXT.V0 = (5 << 0);
            L_8010419C:
            RECOMP_CONTEXT.V1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            RECOMP_CONTEXT.V0 = ((RECOMP_CONTEXT.V1 < 6) ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_801041B0;
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V1 << 2);
            goto L_80104BBC;
            L_801041B0:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V1 << 2);
            RECOMP_CONTEXT.At = 2149187584;
            RECOMP_CONTEXT.At = (RECOMP_CONTEXT.At + RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.At-28652)) << 0);
            switch (RECOMP_CONTEXT.V0)
            {
                case 2149188800: goto L_801041DC;
                case 2149188888: goto L_80104210;
                case 2149189440: goto L_80104740;
                case 2149189668: goto L_80104824;
                case 2149189776: goto L_8010464C;
                case 2149189888: goto L_80104900;
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
                    return;
            }
            L_801041DC:
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-13920)) << 0);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104244;
            // Before the handover, a fixed pointer is stored at offset 40, offset 48 is cleared
            // and offset 38 is set to 3. Then func_8019EC4C runs with A0 = 0 and
            // RCHI_EntityPrizeDrop gets the entity, and the method returns without blinking.
            RECOMP_CONTEXT.A0 = 0;
            RECOMP_CONTEXT.V0 = 2149187584;
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 - 1492);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+40), (RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = (3 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+48), (ushort)(0 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+38), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.RA = 2149188848;
            func_8019EC4C(RECOMP_CONTEXT, RECOMP_MEMORY);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S0 << 0);
            RECOMP_CONTEXT.RA = 2149188856;
            RCHI_EntityPrizeDrop(RECOMP_CONTEXT, RECOMP_MEMORY);
            goto L_80104C0C;
            L_80104244:
            RECOMP_CONTEXT.A0 = 2149056512;
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 + 1428);
            RECOMP_CONTEXT.RA = 2149188880;
            RCHI_InitializeEntity(RECOMP_CONTEXT, RECOMP_MEMORY);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+124), (ushort)(0 << 0));
            goto L_80104BBC;
            L_80104210:
            RECOMP_CONTEXT.A2 = (RECOMP_CONTEXT.SP + 16);
            RECOMP_CONTEXT.A0 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+2));
            RECOMP_CONTEXT.A1 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+6));
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14404)) << 0);
            RECOMP_CONTEXT.A3 = 0;
            RECOMP_CONTEXT.RA = 2149188920;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+16)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 7);
            RECOMP_CONTEXT.S1 = 0;
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_80104B84;
            // S5 points at a table of 32 halfword slots, searched from slot 0 for the first zero
            // entry.
            RECOMP_CONTEXT.S5 = 2149253120;
            RECOMP_CONTEXT.S5 = (RECOMP_CONTEXT.S5 - 21792);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 << 16);
            L_80104288:
            ZalriVel.Runtime.Interrupts.Poll(RECOMP_CONTEXT, RECOMP_MEMORY);
            // Shifting left 16 and then arithmetically right 15 gives S1×2 sign-extended from 16
            // bits, the byte offset of slot S1; slot 5 gives 10.
            RECOMP_CONTEXT.V0 = (uint)((int)(RECOMP_CONTEXT.V0) >> 15);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.S5);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16(RECOMP_CONTEXT.V0);
            // A zero entry is free and ends the search with S1 on that slot. A nonzero entry
            // advances S1 until it reaches 32.
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_801042E0;
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 + 1);
            goto L_80104398;
            L_801042E0:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 + 1);
            RECOMP_CONTEXT.S1 = (RECOMP_CONTEXT.V0 << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 16);
            RECOMP_CONTEXT.V0 = (uint)((int)(RECOMP_CONTEXT.V0) >> 16);
            RECOMP_CONTEXT.V0 = (((int)RECOMP_CONTEXT.V0 < 32) ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104388;
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 << 16);
            goto L_80104288;
            L_80104388:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 << 16);
            L_80104398:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 << 16);
            // S4 holds the slot found. If it is 32, every slot was taken and the entity is
            // destroyed.
            RECOMP_CONTEXT.S4 = (uint)((int)(RECOMP_CONTEXT.V0) >> 16);
            RECOMP_CONTEXT.V0 = ((int)(RECOMP_CONTEXT.S4) < 32 ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104500;
            // A nonzero signed halfword n at offset 148 sets one bit in a global byte array: n−1
            // is split into byte (n−1)/8 and bit (n−1)%8, so 20 sets mask 8 in byte 2. This
            // happens before the allocation below is checked, so the bit stays set even if the
            // entity is then destroyed.
            RECOMP_CONTEXT.V0 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+148));
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_801044D4;
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.V0 << 0);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 - 1);
            RECOMP_CONTEXT.A1 = (RECOMP_CONTEXT.A0 << 16);
            RECOMP_CONTEXT.A1 = (uint)((int)(RECOMP_CONTEXT.A1) >> 19);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 & 7);
            RECOMP_CONTEXT.V0 = (1 << 0);
            RECOMP_CONTEXT.At = 2147745792;
            RECOMP_CONTEXT.At = (RECOMP_CONTEXT.At + RECOMP_CONTEXT.A1);
            RECOMP_CONTEXT.V1 = RECOMP_MEM.ReadU8((RECOMP_CONTEXT.At-16484));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << (int)RECOMP_CONTEXT.A0);
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 | RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.At = 2147745792;
            RECOMP_CONTEXT.At = (RECOMP_CONTEXT.At + RECOMP_CONTEXT.A1);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.At-16484), (byte)(RECOMP_CONTEXT.V1 << 0));
            L_801044D4:
            RECOMP_CONTEXT.A0 = (4 << 0);
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14408)) << 0);
            RECOMP_CONTEXT.A1 = (1 << 0);
            RECOMP_CONTEXT.RA = 2149189112;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 16);
            RECOMP_CONTEXT.S3 = (uint)((int)(RECOMP_CONTEXT.V0) >> 16);
            RECOMP_CONTEXT.V0 = uint.MaxValue;
            RECOMP_CONTEXT.V1 = 8388608;
            if ((RECOMP_CONTEXT.S3 != RECOMP_CONTEXT.V0)) goto L_80104510;
            L_80104500:
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S0 << 0);
            RECOMP_CONTEXT.RA = 2149189140;
            DestroyEntity_rchi(RECOMP_CONTEXT, RECOMP_MEMORY);
            goto L_80104C0C;
            L_80104510:
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.S0+52)) << 0);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+100), (RECOMP_CONTEXT.S3 << 0));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 | RECOMP_CONTEXT.V1);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+52), (RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S4 << 1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.S5);
            RECOMP_CONTEXT.V1 = (480 << 0);
            RECOMP_MEM.WriteU16(RECOMP_CONTEXT.V0, (ushort)(RECOMP_CONTEXT.V1 << 0));
            // An item id below 169 uses a 52-byte record from the table at global −14288 and reads
            // its halfwords at 44 and 46. Ids from 169 up subtract 169 and use a 32-byte record
            // from −14284, reading halfwords 24 and 26; id 200 becomes 31, at byte offset 992.
            // Both paths keep the slot at offset 140.
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.S2 & 65535);
            RECOMP_CONTEXT.V0 = ((RECOMP_CONTEXT.V1 < 169) ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104600;
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+140), (ushort)(RECOMP_CONTEXT.S1 << 0));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V1 << 1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V1 = 2147745792;
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V1-14288)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.A0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.V0+44));
            RECOMP_CONTEXT.A1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.V0+46));
            goto L_80104624;
            L_80104600:
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+140), (ushort)(RECOMP_CONTEXT.S1 << 0));
            RECOMP_CONTEXT.S2 = (RECOMP_CONTEXT.S2 - 169);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S2 & 65535);
            RECOMP_CONTEXT.V1 = 2147745792;
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V1-14284)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 5);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.A0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.V0+24));
            RECOMP_CONTEXT.A1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.V0+26));
            L_80104624:
            RECOMP_CONTEXT.V0 = 2147745792;
            // Calls a global function pointer with the two halfwords in A0 and A1 and the slot in
            // A2.
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14292)) << 0);
            RECOMP_CONTEXT.A2 = (RECOMP_CONTEXT.S4 << 0);
            RECOMP_CONTEXT.RA = 2149189296;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            // S3×52 plus the same base as RCHI_BlinkItem locates the record just allocated.
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S3 << 1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.S3);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.S3);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V1 = 2148007936;
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 + 28652);
            RECOMP_CONTEXT.A3 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            // The slot's low three bits times 16, plus 1 or 15, go to record bytes 12/36 and
            // 24/48. Bits 3–4 times 2, plus 129 or 143, go to bytes 13/25 and 37/49; slot 10 gives
            // 33, 47, 145 and 159. Offset 14 gets slot+464 (474), offset 26 gets 26, offset 38
            // gets 128 and offset 50 gets 6.
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.S1 << 0);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.V1 & 7);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 << 4);
            RECOMP_CONTEXT.A1 = (RECOMP_CONTEXT.A0 | 1);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 | 15);
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 & 24);
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 << 1);
            RECOMP_CONTEXT.A2 = (RECOMP_CONTEXT.V1 | 129);
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 | 143);
            RECOMP_CONTEXT.V0 = (26 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.A3+26), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.S1 + 464);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+49), (byte)RECOMP_CONTEXT.V1);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+37), (byte)RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V1 = (128 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.A3+14), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = (6 << 0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+36), (byte)RECOMP_CONTEXT.A1);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+12), (byte)RECOMP_CONTEXT.A1);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+48), (byte)RECOMP_CONTEXT.A0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+24), (byte)RECOMP_CONTEXT.A0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+25), (byte)RECOMP_CONTEXT.A2);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.A3+13), (byte)RECOMP_CONTEXT.A2);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.A3+38), (ushort)(RECOMP_CONTEXT.V1 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.A3+50), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            // Sets the blink counter at offset 124 to 128, then L_80104850 advances offset 44.
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+124), (ushort)(RECOMP_CONTEXT.V1 << 0));
            goto L_80104850;
            L_80104740:
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.S0+12)) << 0);
            if (((int)RECOMP_CONTEXT.V0 >= 0)) goto L_801047E0;
            RECOMP_CONTEXT.A2 = (RECOMP_CONTEXT.SP + 16);
            RECOMP_CONTEXT.A3 = 0;
            RECOMP_CONTEXT.A0 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+2));
            RECOMP_CONTEXT.A1 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+6));
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14404)) << 0);
            RECOMP_CONTEXT.A1 = (RECOMP_CONTEXT.A1 - 7);
            RECOMP_CONTEXT.RA = 2149189488;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+16)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 5);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_801047E0;
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+12), 0);
            L_801047E0:
            RECOMP_CONTEXT.RA = 2149189520;
            // Calls func_8019E3C0 with no arguments loaded here, then probes at y+7.
            func_8019E3C0(RECOMP_CONTEXT, RECOMP_MEMORY);
            RECOMP_CONTEXT.A2 = (RECOMP_CONTEXT.SP + 16);
            RECOMP_CONTEXT.A3 = 0;
            RECOMP_CONTEXT.A0 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+2));
            RECOMP_CONTEXT.A1 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+6));
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14404)) << 0);
            RECOMP_CONTEXT.A1 = (RECOMP_CONTEXT.A1 + 7);
            RECOMP_CONTEXT.RA = 2149189556;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+16)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 5);
            // If the probe mask 5 is clear, RCHI_FallEntity runs. If it is set and offset 12 is
            // above zero, the entity stops: offsets 8 and 12 are zeroed, the halfword 24 bytes
            // into the buffer (SP+40) is added to y, offset 128 becomes 240 and offset 44
            // advances. If it is set and offset 12 is zero or below, RCHI_FallEntity runs as well.
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_8010489C;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.S0+12)) << 0);
            if (((int)RECOMP_CONTEXT.V0 > 0)) goto L_80104894;
            RECOMP_CONTEXT.V0 = (240 << 0);
            goto L_8010489C;
            L_80104894:
            RECOMP_CONTEXT.V0 = (240 << 0);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+8), 0);
            RECOMP_MEM.WriteU32((RECOMP_CONTEXT.S0+12), 0);
            RECOMP_CONTEXT.A0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.SP+40));
            RECOMP_CONTEXT.V1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.S0+128), (byte)RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+6));
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 + 1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.A0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+6), (ushort)(RECOMP_CONTEXT.V0 << 0));
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+44), (ushort)(RECOMP_CONTEXT.V1 << 0));
            goto L_801048CC;
            L_8010489C:
            RECOMP_CONTEXT.RA = 2149189644;
            RCHI_FallEntity(RECOMP_CONTEXT, RECOMP_MEMORY);
            L_801048CC:
            RECOMP_CONTEXT.A0 = 2149056512;
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.A0 + 4420);
            RECOMP_CONTEXT.A1 = (2 << 0);
            RECOMP_CONTEXT.RA = 2149189660;
            RCHI_CheckFieldCollision(RECOMP_CONTEXT, RECOMP_MEMORY);
            goto L_80104BBC;
            L_80104824:
            RECOMP_CONTEXT.A0 = (1 << 0);
            RECOMP_CONTEXT.RA = 2149189676;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, 2149184832);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+48));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 32768);
            // With bit 15 set, the entity's slot entry is overwritten with 16 on every call and
            // offset 44 never advances from this branch.
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104738;
            RECOMP_CONTEXT.V1 = (16 << 0);
            goto L_80104808;
            L_80104738:
            RECOMP_CONTEXT.V1 = (16 << 0);
            // Otherwise the byte at offset 128 counts down by one per call. On reaching zero it is
            // reloaded with 80 and offset 44 advances; starting from 240 that takes 240 calls.
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU8((RECOMP_CONTEXT.S0+128));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 - 1);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.S0+128), (byte)RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 255);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104784;
            RECOMP_CONTEXT.V1 = (80 << 0);
            goto L_80104BBC;
            L_80104784:
            RECOMP_CONTEXT.V1 = (80 << 0);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.S0+128), (byte)RECOMP_CONTEXT.V1);
            L_80104850:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + 1);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+44), (ushort)(RECOMP_CONTEXT.V0 << 0));
            goto L_80104BBC;
            L_80104808:
            RECOMP_CONTEXT.V0 = (uint)(short)RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+140));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 1);
            RECOMP_CONTEXT.At = 2149253120;
            RECOMP_CONTEXT.At = (RECOMP_CONTEXT.At + RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.At-21792), (ushort)(RECOMP_CONTEXT.V1 << 0));
            goto L_80104BBC;
            L_8010464C:
            RECOMP_CONTEXT.A0 = (1 << 0);
            RECOMP_CONTEXT.RA = 2149189784;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, 2149184832);
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU8((RECOMP_CONTEXT.S0+128));
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.V0 + 255);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.A0 << 0);
            RECOMP_MEM.WriteU8((RECOMP_CONTEXT.S0+128), (byte)RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 & 255);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104B84;
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.S0+100)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V1 << 1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V1 = 2148007936;
            RECOMP_CONTEXT.V1 = (RECOMP_CONTEXT.V1 + 28652);
            RECOMP_CONTEXT.A3 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            // Bit 1 of the new count writes 8 (set) or 2 (clear) into record offset 50, replacing
            // the 6 written during slot setup. A count falling 5→4 gives 2 and 4→3 gives 8.
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.A0 & 2);
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_80104B48;
            RECOMP_CONTEXT.V0 = (8 << 0);
            goto L_80104B64;
            L_80104B48:
            RECOMP_CONTEXT.V0 = (8 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.A3+50), (ushort)(RECOMP_CONTEXT.V0 << 0));
            goto L_80104BBC;
            L_80104B64:
            RECOMP_CONTEXT.V0 = (2 << 0);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.A3+50), (ushort)(RECOMP_CONTEXT.V0 << 0));
            goto L_80104BBC;
            L_80104900:
            RECOMP_CONTEXT.S1 = 2148073472;
            RECOMP_CONTEXT.S1 = (RECOMP_CONTEXT.S1 + 29712);
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32(RECOMP_CONTEXT.S1) << 0);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_801048C0;
            RECOMP_CONTEXT.A0 = 2148073472;
            RECOMP_CONTEXT.A0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.A0+29716)) << 0);
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14412)) << 0);
            RECOMP_CONTEXT.RA = 2149189940;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            RECOMP_MEM.WriteU32(RECOMP_CONTEXT.S1, 0);
            L_801048C0:
            RECOMP_CONTEXT.V0 = 2147745792;
            RECOMP_CONTEXT.V0 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0-14372)) << 0);
            RECOMP_CONTEXT.A0 = (1660 << 0);
            RECOMP_CONTEXT.RA = 2149189964;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V0);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S2 & 65535);
            // The id is split as before: below 169 uses a 52-byte record with A1 = 0, otherwise
            // id−169 uses a 32-byte record with A1 = 2. The record's first word is kept in S1 for
            // RCHI_BottomCornerText, which also gets A1 = 1.
            RECOMP_CONTEXT.V0 = ((RECOMP_CONTEXT.A0 < 169) ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104A78;
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.A0 << 1);
            RECOMP_CONTEXT.A1 = (0 << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.A0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.A0);
            RECOMP_CONTEXT.V1 = 2147745792;
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V1-14288)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 << 2);
            goto L_80104A9C;
            L_80104A78:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.A0 << 1);
            RECOMP_CONTEXT.S2 = (RECOMP_CONTEXT.S2 - 169);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S2 & 65535);
            RECOMP_CONTEXT.A1 = (2 << 0);
            RECOMP_CONTEXT.V1 = 2147745792;
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V1-14284)) << 0);
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.A0 << 5);
            L_80104A9C:
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 + RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.V1 = 2147745792;
            RECOMP_CONTEXT.V1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V1-14260)) << 0);
            RECOMP_CONTEXT.S1 = (RECOMP_MEM.ReadU32((RECOMP_CONTEXT.V0+0)) << 0);
            RECOMP_CONTEXT.RA = 2149190060;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(RECOMP_CONTEXT, RECOMP_MEMORY, RECOMP_CONTEXT.V1);
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S1 << 0);
            RECOMP_CONTEXT.A1 = (1 << 0);
            RECOMP_CONTEXT.RA = 2149190072;
            RCHI_BottomCornerText(RECOMP_CONTEXT, RECOMP_MEMORY);
            L_80104B84:
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S0 << 0);
            RECOMP_CONTEXT.RA = 2149190080;
            DestroyEntity_rchi(RECOMP_CONTEXT, RECOMP_MEMORY);
            L_80104BBC:
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+44));
            RECOMP_CONTEXT.V0 = ((RECOMP_CONTEXT.V0 < 2) ? 1u : 0u);
            if ((RECOMP_CONTEXT.V0 != 0)) goto L_80104C0C;
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+124));
            if ((RECOMP_CONTEXT.V0 == 0)) goto L_80104BF8;
            RECOMP_CONTEXT.V0 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+124));
            RECOMP_CONTEXT.V0 = (RECOMP_CONTEXT.V0 - 1);
            RECOMP_MEM.WriteU16((RECOMP_CONTEXT.S0+124), (ushort)(RECOMP_CONTEXT.V0 << 0));
            L_80104BF8:
            RECOMP_CONTEXT.A1 = RECOMP_MEM.ReadU16((RECOMP_CONTEXT.S0+124));
            RECOMP_CONTEXT.A0 = (RECOMP_CONTEXT.S0 << 0);
            RECOMP_CONTEXT.RA = 2149190144;
            RCHI_BlinkItem(RECOMP_CONTEXT, RECOMP_MEMORY);
            L_80104C0C:
            RECOMP_CONTEXT.RA = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+88));
            RECOMP_CONTEXT.S5 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+84));
            RECOMP_CONTEXT.S4 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+80));
            RECOMP_CONTEXT.S3 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+76));
            RECOMP_CONTEXT.S2 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+72));
            RECOMP_CONTEXT.S1 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+68));
            RECOMP_CONTEXT.S0 = RECOMP_MEM.ReadU32((RECOMP_CONTEXT.SP+64));
            RECOMP_CONTEXT.SP = (RECOMP_CONTEXT.SP + 96);
        }
    }
}
