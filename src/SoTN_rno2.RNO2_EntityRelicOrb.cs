/*
 * Advances one entity by one frame through a state machine kept in the entity's own memory, with
 * the halfword at offset 44 as the step. Steps below 10 index a table of code addresses, and the
 * address found is matched against the labels below, so each frame runs one state block; most
 * object states then fall into the shared sparkle update before the saved registers are restored.
 * The object states reserve a slot in a 31-entry halfword table and a linked list of 52-byte
 * records, render text into a shared byte buffer, upload it, grow and open a box of records and
 * show the text until a timer destroys the entity. A second group of blocks, reached through the
 * same table, works on the object at S0 and draws a message that has a two-byte header, with its
 * own clear, draw, expand and fade steps. Every record address is the list index times 52 plus a
 * fixed base, and each record's first word is the pointer to the next one.
 */
namespace Recompiled {
    using System.Numerics;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_rno2 {
        /// <summary>
        /// Entered with A0 holding the entity address, which stays in S1 on every object path. The
        /// prologue reserves 80 bytes of stack and saves RA and S0 to S5 in its upper part. Offsets
        /// 16 to 40 are scratch: +16, +20 and +24 hold the stacked arguments of LoadTPage, +32 to
        /// +38 a RECT for ClearImage, and +40 the text cursor halfword that RNO2_BlitChar updates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_EntityRelicOrb(CpuContext c, IMemory m) {
            PSMemory g = (PSMemory)m;
            c.SP = c.SP - 80u;
            // S1 must be saved before it is overwritten with the entity pointer, because the
            // epilogue restores the caller's value from this slot.
            g.WriteU32(c.SP + 52u, c.S1);
            c.S1 = c.A0;
            g.WriteU32(c.SP + 72u, c.RA);
            g.WriteU32(c.SP + 68u, c.S5);
            g.WriteU32(c.SP + 64u, c.S4);
            g.WriteU32(c.SP + 60u, c.S3);
            g.WriteU32(c.SP + 56u, c.S2);
            g.WriteU32(c.SP + 48u, c.S0);
            // The low 15 bits of the halfword at +48 are kept in S4 as an id. The id indexes the
            // per-id flag bytes and the 16-byte records used by the init and name steps.
            c.V0 = g.ReadU16(c.S1 + 48u);
            c.V1 = g.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.S4 = c.V0 & 32767u;
            } else {
                c.S4 = c.V0 & 32767u;
                // A step of 1 to 4 is raised to 5 when the byte at +72 is non-zero, and is written
                // back before dispatch. For example, step 3 with that byte set is stored as 5 and
                // runs as 5 this frame. Step 0, and any step of 5 or more, keeps its value.
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                    goto StepChecked;
                }
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                c.V0 = g.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    g.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V1 = g.ReadU16(c.S1 + 44u);
                }
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            // Any step of 10 or more skips the table and only runs the sparkle update. Smaller
            // steps index 32-bit entries at step × 4 from a fixed base.
            StepChecked:
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto UpdateSparkles;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = g.ReadU32(c.At + 7596u);
            // The nested ranges only narrow the search. Exactly one equality test can match a
            // given address, so their order does not change which block runs.
            uint switchValue0 = c.V0;
            if (switchValue0 <= 2149307328u) {
                if (switchValue0 <= 2149306504u) {
                    if (switchValue0 == 2149305944u) { goto StepInit; }
                    if (switchValue0 == 2149306408u) { goto StepFloat; }
                    if (switchValue0 == 2149306504u) { goto StepCollect; }
                }
                else {
                    if (switchValue0 == 2149306952u) { goto StepBlitName; }
                    if (switchValue0 == 2149307152u) { goto StepGrowBox; }
                    if (switchValue0 == 2149307328u) { goto StepOpenBox; }
                }
            } else if (switchValue0 <= 2149308948u) {
                if (switchValue0 == 2149307704u) { goto StepShowName; }
                if (switchValue0 == 2149308056u) { goto UpdateSparkles; }
                if (switchValue0 == 2149308948u) { goto MessageInit; }
            } else if (switchValue0 <= 2149309652u) {
                if (switchValue0 == 2149309176u) { goto MessageClear; }
                if (switchValue0 == 2149309652u) { goto MessageDraw; }
            } else {
                if (switchValue0 == 2149309868u) { goto MessageExpand; }
                if (switchValue0 == 2149310128u) { goto MessageFade; }
            }
            // An address that matches no label is called as a function through the dispatcher, and
            // the method returns as soon as that call ends.
            Dispatcher.Call(c, m, c.V0);
            return;

            StepInit:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = g.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto Destroy;
            }
            // The entity is initialised from a fixed descriptor address before the slot search. A
            // later failure therefore leaves it initialised, with step 0.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2140u);
            c.S0 = 0u;
            c.RA = 2149305992u;
            RNO2_InitializeEntity(c, m);
            // S5 is the base of a 31-entry halfword slot table, searched for the first zero entry.
            // S0 ends at 0 to 30 for a free slot, or at 31 when every entry is non-zero.
            c.S5 = 2149384192u;
            c.S5 = (uint)(c.S5 - 13928u);
            c.V0 = c.S0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                // Shifting left by 16 and then arithmetically right by 15 turns the 16-bit index
                // into its byte offset, index × 2, in one step.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = (uint)(c.V0 + c.S5);
                c.V0 = g.ReadU16(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = c.S0 + 1u;
                    goto SlotFound;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // When an entry is in use, the index is incremented and sign-extended from 16
                // bits. The search ends once it reaches 31.
                c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            SlotFound:
            c.V0 = c.S0 << 16;
            // S3 keeps the sign-extended slot index. A value of 31 means no slot is free and leads
            // to the reset at the end of this block.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 4u;
            } else {
                c.A0 = 4u;
                // With a free slot, a function read through a fixed pointer is called with A0 = 4
                // and A1 = 7. Its 16-bit result, sign-extended into S2, is used as the record
                // index, and -1 means failure.
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 2149306092u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S2 != c.V0) {
                    c.V1 = 8388608u;
                    goto SlotAllocated;
                }
                c.V1 = 8388608u;
            }
            // Both failures clear the step to 0 and return without writing the slot table, so the
            // next frame repeats the whole init step.
            g.WriteU16(c.S1 + 44u, (ushort)0u);
            goto ReturnMain;
            SlotAllocated:
            c.V0 = g.ReadU32(c.S1 + 52u);
            g.WriteU32(c.S1 + 100u, c.S2);
            g.WriteU16(c.S1 + 140u, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            g.WriteU32(c.S1 + 52u, c.V0);
            // Storing 16 makes the chosen slot entry non-zero, so later searches pass over it.
            // StepFloat writes the same value every frame.
            c.V0 = c.S3 << 1;
            c.V0 = (uint)(c.V0 + c.S5);
            c.V1 = 16u;
            g.WriteU16(c.V0, (ushort)c.V1);
            // The id selects a 16-byte record in a table found through a fixed pointer. Its
            // halfwords at +8 and +10, and the slot index in A2, are passed to another function
            // read through a fixed pointer.
            c.V1 = 2147745792u;
            c.V1 = g.ReadU32(c.V1 - 14256u);
            c.V0 = c.S4 << 4;
            c.V0 = (uint)(c.V0 + c.V1);
            c.A0 = g.ReadU16(c.V0 + 8u);
            c.A1 = g.ReadU16(c.V0 + 10u);
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149306200u;
            Dispatcher.Call(c, m, c.V0);
            // The record address is ((i × 3) × 4 + i) × 4 = 52 × i plus a fixed base. For example,
            // index 2 gives base + 104.
            c.V0 = c.S2 << 1;
            c.V0 = (uint)(c.V0 + c.S2);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.S2);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A2 = (uint)(c.V0 + c.V1);
            // The walk ends at the first record whose next pointer is 0. The head is visited only
            // if its own address is non-zero.
            if (c.A2 == 0u) {
                c.A3 = 0u;
            } else {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 26u;
                // The slot index sets these values: T1 = slot + 464; T0 and A1 = ((slot & 7) × 16)
                // + 1 and + 15; A0 and V1 = ((slot & 24) × 2) + 129 and + 143. For slot 10 they
                // are 474, 33, 47, 145 and 159.
                c.T1 = (uint)(c.S0 + 464u);
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Only the head record gets the slot-derived bytes, 26 at +26 and 6 at +50.
                    // Every later record gets 8 at +50, and every record gets 126 at +38.
                    if (c.A3 == 0u) {
                        c.V0 = 6u;
                    } else {
                        c.V0 = 6u;
                        g.WriteU16(c.A2 + 50u, (ushort)c.T3);
                        goto InitPrimNext;
                    }
                    g.WriteU16(c.A2 + 26u, (ushort)c.T2);
                    g.WriteU16(c.A2 + 14u, (ushort)c.T1);
                    g.WriteU8(c.A2 + 36u, (byte)c.T0);
                    g.WriteU8(c.A2 + 12u, (byte)c.T0);
                    g.WriteU8(c.A2 + 48u, (byte)c.A1);
                    g.WriteU8(c.A2 + 24u, (byte)c.A1);
                    g.WriteU8(c.A2 + 25u, (byte)c.A0);
                    g.WriteU8(c.A2 + 13u, (byte)c.A0);
                    g.WriteU8(c.A2 + 49u, (byte)c.V1);
                    g.WriteU8(c.A2 + 37u, (byte)c.V1);
                    g.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    InitPrimNext:
                    c.V0 = 126u;
                    g.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    // Advancing through the first word means the list length, not a counter,
                    // decides how many records are initialised.
                    c.A2 = g.ReadU32(c.A2);
                    if (c.A2 == 0u) {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // These values prepare the StepFloat block. The halfword at +4 becomes 32768 after
            // truncation and +12 starts at 16384. +144 is a 64-frame countdown, and +148 holds a
            // per-frame delta of -512 as a signed word.
            c.V0 = 4294934528u;
            g.WriteU16(c.S1 + 4u, (ushort)c.V0);
            c.V0 = 16384u;
            g.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            g.WriteU16(c.S1 + 144u, (ushort)c.V0);
            c.V0 = 4294966784u;
            g.WriteU32(c.S1 + 148u, c.V0);
            goto UpdateSparkles;

            StepFloat:
            c.V0 = g.ReadU32(c.S1 + 12u);
            c.V1 = g.ReadU16(c.S1 + 144u);
            c.A0 = g.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = (uint)(c.V0 + c.A0);
            g.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u) {
                g.WriteU32(c.S1 + 12u, c.V0);
            } else {
                g.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = g.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                g.WriteU16(c.S1 + 144u, (ushort)c.V1);
                c.V0 = 0u - c.V0;
                g.WriteU32(c.S1 + 148u, c.V0);
            }
            c.RA = 2149306472u;
            // func_801BA4BC runs after the movement update on every frame of this step.
            func_801BA4BC(c, m);
            // The slot index at +140 is sign-extended, and its table entry is rewritten with 16
            // each frame so the slot stays reserved while this step runs.
            c.V0 = (uint)(short)g.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = (uint)(c.At + c.V0);
            g.WriteU16(c.At - 13928u, (ushort)c.V1);
            goto UpdateSparkles;

            StepCollect:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 2149306532u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = (uint)(c.SP + 32u);
            } else {
                c.A0 = (uint)(c.SP + 32u);
                c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    goto CollectClear;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = (uint)(c.At + c.S0);
                c.V0 = g.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = (uint)(c.At + c.S0);
                g.WriteU8(c.At + 31076u, (byte)c.V0);
            }
            c.A1 = 0u;
            CollectClear:
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = g.ReadU32(c.S1 + 52u);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            g.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            g.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            g.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 16u;
            g.WriteU16(c.SP + 32u, (ushort)0u);
            g.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149306648u;
            SoTN_main.ClearImage(c, m);
            // Rebuilds the first three records, starting at the head. The loop runs exactly three
            // times without testing the next pointer, so the list must hold at least three
            // records.
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A2 = (uint)(c.V0 + c.V1);
            do {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u) {
                    c.V0 = 3u;
                } else {
                    // The head record gets 6 at +7, 160 at +10, 16 at +8 and +26, 417 at +14, 510
                    // at +38, and 8 at +50.
                    c.V0 = 3u;
                    c.V0 = 6u;
                    g.WriteU8(c.A2 + 7u, (byte)c.V0);
                    c.V0 = 160u;
                    g.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = 240u;
                    g.WriteU8(c.A2 + 24u, (byte)c.V0);
                    c.V0 = 417u;
                    g.WriteU16(c.A2 + 14u, (ushort)c.V0);
                    c.V0 = 510u;
                    g.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    g.WriteU16(c.A2 + 26u, (ushort)c.T0);
                    g.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    g.WriteU8(c.A2 + 12u, (byte)0u);
                    g.WriteU8(c.A2 + 13u, (byte)0u);
                    g.WriteU8(c.A2 + 25u, (byte)c.T0);
                    goto CollectPrimNext;
                }
                // Records 1 and 2 get 3 at +7 and have all four coordinate pairs set to 128,167.
                // Their byte groups at 4 to 6, 16 to 18, 28 to 30 and 40 to 42 are zeroed.
                g.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 1u;
                g.WriteU16(c.A2 + 44u, (ushort)c.A0);
                g.WriteU16(c.A2 + 32u, (ushort)c.A0);
                g.WriteU16(c.A2 + 20u, (ushort)c.A0);
                g.WriteU16(c.A2 + 8u, (ushort)c.A0);
                g.WriteU16(c.A2 + 46u, (ushort)c.A1);
                g.WriteU16(c.A2 + 34u, (ushort)c.A1);
                g.WriteU16(c.A2 + 22u, (ushort)c.A1);
                g.WriteU16(c.A2 + 10u, (ushort)c.A1);
                g.WriteU8(c.A2 + 40u, (byte)0u);
                g.WriteU8(c.A2 + 28u, (byte)0u);
                g.WriteU8(c.A2 + 16u, (byte)0u);
                g.WriteU8(c.A2 + 4u, (byte)0u);
                g.WriteU8(c.A2 + 41u, (byte)0u);
                g.WriteU8(c.A2 + 29u, (byte)0u);
                g.WriteU8(c.A2 + 17u, (byte)0u);
                g.WriteU8(c.A2 + 5u, (byte)0u);
                g.WriteU8(c.A2 + 42u, (byte)0u);
                g.WriteU8(c.A2 + 30u, (byte)0u);
                g.WriteU8(c.A2 + 18u, (byte)0u);
                // Record 1 then sets the bytes at 6, 18, 30 and 42 to 128, and record 2 the bytes
                // at 5, 17, 29 and 41. Both get 509 at +38 and 17 at +50.
                if (c.A3 != c.V0) {
                    g.WriteU8(c.A2 + 6u, (byte)0u);
                } else {
                    g.WriteU8(c.A2 + 6u, (byte)0u);
                    g.WriteU8(c.A2 + 42u, (byte)c.A0);
                    g.WriteU8(c.A2 + 30u, (byte)c.A0);
                    g.WriteU8(c.A2 + 18u, (byte)c.A0);
                    g.WriteU8(c.A2 + 6u, (byte)c.A0);
                    goto CollectColorSet;
                }
                g.WriteU8(c.A2 + 41u, (byte)c.A0);
                g.WriteU8(c.A2 + 29u, (byte)c.A0);
                g.WriteU8(c.A2 + 17u, (byte)c.A0);
                g.WriteU8(c.A2 + 5u, (byte)c.A0);
                CollectColorSet:
                c.V0 = 509u;
                g.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                CollectPrimNext:
                g.WriteU16(c.A2 + 50u, (ushort)c.V0);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            // The step is advanced through the shared store at WriteStep.
            c.V0 = g.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto WriteStep;

            StepBlitName:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = (uint)(c.S3 - 4124u);
            c.V0 = c.S3;
            // The first string pointer is read from a fixed address. The cursor halfword at SP+40
            // starts at 0, so the text begins at the left edge.
            c.A0 = 2149056512u;
            c.A0 = g.ReadU32(c.A0 + 6204u);
            c.A3 = 3071u;
            g.WriteU16(c.SP + 40u, (ushort)0u);
            while (true) {
                Interrupts.Poll(c, m);
                g.WriteU8(c.V0, (byte)0u);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0) {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.SP + 40u, (ushort)0u);
            c.S2 = c.S4 << 4;
            while (true) {
                Interrupts.Poll(c, m);
                // Each non-zero byte goes to RNO2_BlitChar together with the cursor, the buffer
                // and 192 (half of the 384-wide upload). The pointer it returns is the next source
                // position.
                c.V0 = g.ReadU8(c.A0);
                if (c.V0 != 0u) {
                    c.A1 = (uint)(c.SP + 40u);
                } else {
                    c.A1 = (uint)(c.SP + 40u);
                    // The first zero byte switches the source to the pointer in word 0 of the id's
                    // 16-byte record. S0 marks that the switch is done, so the second zero ends
                    // the loop.
                    if (c.S0 != 0u) {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = g.ReadU32(c.V0 - 14256u);
                    c.V0 = (uint)(c.S2 + c.V0);
                    c.A0 = g.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149307072u;
                RNO2_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage uploads the buffer with tp 0 and abr 0 at x 0. The stacked arguments give
            // y 256, width 384 and height 16.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            g.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            g.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            g.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149307124u;
            SoTN_main.LoadTPage(c, m);
            // The cursor left by the blits is stored at +126 for StepShowName. +124 is zeroed as
            // the frame counter for the next steps, and the step advances.
            c.V0 = g.ReadU16(c.S1 + 44u);
            g.WriteU16(c.S1 + 124u, (ushort)0u);
            c.V1 = g.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 126u, (ushort)c.V1);
            g.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto UpdateSparkles;

            StepGrowBox:
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            c.A2 = g.ReadU32(c.At + 28652u);
            do {
                Interrupts.Poll(c, m);
                // Record 1 moves its top (+22) up by 4, its bottom (+46) down by 2, and +32 and
                // +44 outward by 3. Record 2 moves its top by 2, its bottom by 4, and +8 and +20
                // by 3. The new top and bottom are copied to +10 and +34.
                if (c.A3 == 0u) {
                    c.A0 = g.ReadU16(c.A2 + 22u);
                    c.A1 = g.ReadU16(c.A2 + 46u);
                    c.V0 = g.ReadU16(c.A2 + 32u);
                    c.V1 = g.ReadU16(c.A2 + 44u);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    g.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    g.WriteU16(c.A2 + 44u, (ushort)c.V1);
                } else {
                    c.A0 = g.ReadU16(c.A2 + 22u);
                    c.A1 = g.ReadU16(c.A2 + 46u);
                    c.V0 = g.ReadU16(c.A2 + 8u);
                    c.V1 = g.ReadU16(c.A2 + 20u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    g.WriteU16(c.A2 + 8u, (ushort)c.V0);
                    g.WriteU16(c.A2 + 20u, (ushort)c.V1);
                }
                // After the 8 frames counted at BoxAnimTick, values of 128,167 from StepCollect
                // end as follows. Record 1 has +32 104, +44 152, top 135 and bottom 183. Record 2
                // has +8 104, +20 152, top 151 and bottom 199.
                g.WriteU16(c.A2 + 22u, (ushort)c.A0);
                g.WriteU16(c.A2 + 10u, (ushort)c.A0);
                g.WriteU16(c.A2 + 46u, (ushort)c.A1);
                g.WriteU16(c.A2 + 34u, (ushort)c.A1);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            goto BoxAnimTick;

            StepOpenBox:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = g.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = (uint)(c.A0 - c.A1);
            c.A0 = c.A0 << 3;
            long prod0 = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)prod0;
            c.HI = (uint)(prod0 >> 32);
            c.V0 = 128u;
            c.T1 = (uint)(c.V0 - c.V1);
            c.T0 = (uint)(c.V1 + 128u);
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            c.A2 = g.ReadU32(c.At + 28652u);
            // HI plus the dividend, shifted right by 2, minus the dividend's sign mask gives the
            // quotient. For k = 7 the dividend 840 gives 120, and for k = 1 the dividend 120 gives
            // 17.
            c.V0 = c.HI;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = (uint)(c.V0 - c.A0);
            // Walks records 1 to 3. Record 1 spans 104 + A0 to 152 - A0 at +32 and +44, and T0 to
            // T1 at +8 and +20. Records 2 and 3 take the mirrored assignment. At k = 0 this
            // continues from the 104 and 152 left by StepGrowBox; at k = 7 the spans reach 224 and
            // 32.
            do {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u) {
                    c.V0 = (uint)(c.A0 + 104u);
                } else {
                    c.V0 = (uint)(c.A0 + 104u);
                    g.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    c.V0 = 152u;
                    c.V0 = (uint)(c.V0 - c.A0);
                    g.WriteU16(c.A2 + 20u, (ushort)c.T1);
                    g.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    g.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    // The vertical edges come from four halfword tables at fixed addresses,
                    // indexed by k × 2 and offset by 167. One byte pair per record drops by 16 a
                    // frame, so a byte starting at 128 reaches 0 after the 8 frames.
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.A1);
                    c.V0 = g.ReadU16(c.At + 6224u);
                    c.V0 = (uint)(c.V0 + 167u);
                    g.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    g.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = g.ReadU8(c.A2 + 42u);
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.A1);
                    c.V1 = g.ReadU16(c.At + 6208u);
                    c.V0 = (uint)(c.V0 - 16u);
                    c.V1 = (uint)(c.V1 + 167u);
                    g.WriteU8(c.A2 + 42u, (byte)c.V0);
                    g.WriteU8(c.A2 + 30u, (byte)c.V0);
                    goto OpenBoxPrimNext;
                }
                g.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = 152u;
                c.V0 = (uint)(c.V0 - c.A0);
                g.WriteU16(c.A2 + 20u, (ushort)c.V0);
                g.WriteU16(c.A2 + 44u, (ushort)c.T1);
                g.WriteU16(c.A2 + 32u, (ushort)c.T0);
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.A1);
                c.V0 = g.ReadU16(c.At + 6240u);
                c.V0 = (uint)(c.V0 + 167u);
                g.WriteU16(c.A2 + 22u, (ushort)c.V0);
                g.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = g.ReadU8(c.A2 + 17u);
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.A1);
                c.V1 = g.ReadU16(c.At + 6256u);
                c.V0 = (uint)(c.V0 - 16u);
                c.V1 = (uint)(c.V1 + 167u);
                g.WriteU8(c.A2 + 17u, (byte)c.V0);
                g.WriteU8(c.A2 + 5u, (byte)c.V0);
                OpenBoxPrimNext:
                g.WriteU16(c.A2 + 46u, (ushort)c.V1);
                g.WriteU16(c.A2 + 34u, (ushort)c.V1);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            BoxAnimTick:
            c.V0 = g.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1) {
                goto UpdateSparkles;
            }
            c.V0 = g.ReadU16(c.S1 + 44u);
            g.WriteU16(c.S1 + 124u, (ushort)0u);
            c.V0 = c.V0 + 1u;
            // Stores whichever step value the previous path computed.
            WriteStep:
            g.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto UpdateSparkles;

            StepShowName:
            c.V1 = g.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A2 = (uint)(c.V0 + c.V1);
            c.V1 = g.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            g.WriteU16(c.A2 + 50u, (ushort)0u);
            c.V0 = (uint)(c.V0 - c.V1);
            g.WriteU16(c.A2 + 8u, (ushort)c.V0);
            // +124 counts frames from 0. The call that raises it to 97 falls into Destroy; every
            // earlier call continues to the sparkle update.
            c.V0 = g.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = g.ReadU16(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
            if (c.V0 != 0u) {
                goto UpdateSparkles;
            }
            // Also the target of StepInit's flag check. After DestroyEntity_rno2, the normal
            // epilogue still runs.
            Destroy:
            c.A0 = c.S1;
            c.RA = 2149307808u;
            DestroyEntity_rno2(c, m);
            goto ReturnMain;

            // Entered from the spawn search with A2 at a record whose +50 is 8. It sets fixed
            // values at +12, +13, +14, +24, +25, +26, +36, +37, +48 and +49.
            SpawnSparkle:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            g.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 433u;
            g.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 16u;
            g.WriteU8(c.A2 + 48u, (byte)c.V0);
            g.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.V0 = 80u;
            g.WriteU8(c.A2 + 25u, (byte)c.V0);
            g.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 96u;
            g.WriteU8(c.A2 + 36u, (byte)0u);
            g.WriteU8(c.A2 + 12u, (byte)0u);
            g.WriteU8(c.A2 + 49u, (byte)c.V0);
            g.WriteU8(c.A2 + 37u, (byte)c.V0);
            // The low 3 bits of the counter at +130 select entries in two 8-entry halfword tables
            // of offsets. For example, counter 9 selects the second entry of each.
            c.V1 = g.ReadU16(c.S1 + 130u);
            c.S0 = g.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V1);
            c.V0 = g.ReadU16(c.At + 6272u);
            // X = entity halfword +2 plus its table offset, giving +8 and +32 at x - 6 and +20 and
            // +44 at x + 6. Y uses +6 and the second table in the same way, giving +10 and +22 at
            // y - 6 and +34 and +46 at y + 6.
            c.V0 = (uint)(c.S0 + c.V0);
            c.A0 = (uint)(c.V0 - 6u);
            c.V0 = (uint)(c.V0 + 6u);
            g.WriteU16(c.A2 + 32u, (ushort)c.A0);
            g.WriteU16(c.A2 + 8u, (ushort)c.A0);
            g.WriteU16(c.A2 + 44u, (ushort)c.V0);
            g.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.S0 = g.ReadU16(c.S1 + 6u);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V1);
            c.V1 = g.ReadU16(c.At + 6288u);
            c.V0 = 128u;
            // The bytes at 4 to 6, 16 to 18, 28 to 30 and 40 to 42 start at 128. The fade in
            // AnimateSparkles lowers them from there.
            g.WriteU8(c.A2 + 40u, (byte)c.V0);
            g.WriteU8(c.A2 + 28u, (byte)c.V0);
            g.WriteU8(c.A2 + 16u, (byte)c.V0);
            g.WriteU8(c.A2 + 4u, (byte)c.V0);
            g.WriteU8(c.A2 + 41u, (byte)c.V0);
            g.WriteU8(c.A2 + 29u, (byte)c.V0);
            g.WriteU8(c.A2 + 17u, (byte)c.V0);
            g.WriteU8(c.A2 + 5u, (byte)c.V0);
            g.WriteU8(c.A2 + 42u, (byte)c.V0);
            g.WriteU8(c.A2 + 30u, (byte)c.V0);
            c.V1 = (uint)(c.S0 + c.V1);
            c.A0 = (uint)(c.V1 - 6u);
            c.V1 = (uint)(c.V1 + 6u);
            g.WriteU16(c.A2 + 22u, (ushort)c.A0);
            g.WriteU16(c.A2 + 10u, (ushort)c.A0);
            g.WriteU16(c.A2 + 46u, (ushort)c.V1);
            g.WriteU16(c.A2 + 34u, (ushort)c.V1);
            g.WriteU8(c.A2 + 18u, (byte)c.V0);
            g.WriteU8(c.A2 + 6u, (byte)c.V0);
            c.V0 = 127u;
            // +19 is the age and starts at 0. Value 55 at +50 marks the record as live, so the
            // search and the animation no longer treat it as free.
            g.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            g.WriteU8(c.A2 + 19u, (byte)0u);
            g.WriteU16(c.A2 + 50u, (ushort)c.V0);
            goto SparkleSpawned;

            // Only steps 0 and 1 call RNO2_BlinkItem and try to spawn. Every other step, including
            // those of 10 or more, goes straight to AnimateSparkles, so live records still finish
            // their fade.
            UpdateSparkles:
            c.V0 = g.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
                goto AnimateSparkles;
            }
            c.A1 = 2147745792u;
            // RNO2_BlinkItem receives the entity and a halfword read from a fixed address.
            c.A1 = g.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 2149308092u;
            RNO2_BlinkItem(c, m);
            c.V0 = g.ReadU32(c.S1 + 100u);
            // Three hops along the list (A3 counts 2, 1, 0) skip the head and records 1 and 2,
            // leaving A2 at record 3.
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.A2 = (uint)(c.V1 + c.V0);
            do {
                Interrupts.Poll(c, m);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // The cooldown at +128 controls spawning: while it is non-zero it is only decremented.
            // At 0, up to four records from record 3 are checked for 8 at +50, and the first match
            // becomes a sparkle.
            c.V0 = g.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u) {
                c.A3 = 0u;
                goto SparkleCooldown;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = g.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1) {
                    c.A3 = c.A3 + 1u;
                    goto SpawnSparkle;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = g.ReadU32(c.A2);
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
            // Whether or not a record was found, the cooldown is reloaded with 4 and +130 is
            // incremented. Spawning is therefore tried on every fifth call.
            SparkleSpawned:
            c.V0 = g.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            g.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S1 + 130u, (ushort)c.V0);
            goto AnimateSparkles;
            SparkleCooldown:
            c.V0 = g.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            g.WriteU16(c.S1 + 128u, (ushort)c.V0);
            AnimateSparkles:
            c.V0 = g.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.A2 = (uint)(c.V1 + c.V0);
            do {
                Interrupts.Poll(c, m);
                c.A2 = g.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u) {
                c.A3 = 8u;
            } else {
                c.A3 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = g.ReadU16(c.A2 + 50u);
                    // On three of every four frames (the low two bits of the age at +19 are
                    // non-zero), +22 and +46 drop by 1 and their previous values go to +10 and
                    // +34. On the fourth frame, +46 and +34 drop by 2, +32 rises by 1 and +44
                    // falls by 1, with the previous values copied to +8 and +20.
                    if (c.V0 != c.A3) {
                        c.V0 = g.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u) {
                            c.V1 = g.ReadU16(c.A2 + 22u);
                            c.A0 = g.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            g.WriteU16(c.A2 + 22u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            g.WriteU16(c.A2 + 10u, (ushort)c.V1);
                            g.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            g.WriteU16(c.A2 + 34u, (ushort)c.A0);
                        } else {
                            c.V0 = g.ReadU16(c.A2 + 46u);
                            c.V1 = g.ReadU16(c.A2 + 32u);
                            c.A0 = g.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            g.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            g.WriteU16(c.A2 + 34u, (ushort)c.V0);
                            c.V0 = c.V1 + 1u;
                            g.WriteU16(c.A2 + 32u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            g.WriteU16(c.A2 + 8u, (ushort)c.V1);
                            g.WriteU16(c.A2 + 44u, (ushort)c.V0);
                            g.WriteU16(c.A2 + 20u, (ushort)c.A0);
                        }
                        // The byte groups starting at +40, +41 and +42, each with its copies 12,
                        // 24 and 36 bytes lower, drop by 6 a frame, and the age increases by 1.
                        c.V1 = g.ReadU8(c.A2 + 40u);
                        c.A0 = g.ReadU8(c.A2 + 41u);
                        c.V0 = g.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        g.WriteU8(c.A2 + 19u, (byte)c.V0);
                        c.V0 = g.ReadU8(c.A2 + 42u);
                        c.A1 = g.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        g.WriteU8(c.A2 + 40u, (byte)c.V1);
                        g.WriteU8(c.A2 + 28u, (byte)c.V1);
                        g.WriteU8(c.A2 + 16u, (byte)c.V1);
                        g.WriteU8(c.A2 + 4u, (byte)c.V1);
                        g.WriteU8(c.A2 + 41u, (byte)c.A0);
                        g.WriteU8(c.A2 + 29u, (byte)c.A0);
                        g.WriteU8(c.A2 + 17u, (byte)c.A0);
                        g.WriteU8(c.A2 + 5u, (byte)c.A0);
                        c.V0 = c.V0 - 6u;
                        // When the age reaches 17, +50 is set back to 8 and the record is free for
                        // the spawn search. Bytes that started at 128 have then dropped by 6 × 17
                        // = 102, to 26.
                        c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                        g.WriteU8(c.A2 + 42u, (byte)c.V0);
                        g.WriteU8(c.A2 + 30u, (byte)c.V0);
                        g.WriteU8(c.A2 + 18u, (byte)c.V0);
                        if (c.A1 != 0u) {
                            g.WriteU8(c.A2 + 6u, (byte)c.V0);
                        } else {
                            g.WriteU8(c.A2 + 6u, (byte)c.V0);
                            g.WriteU16(c.A2 + 50u, (ushort)c.A3);
                        }
                    }
                    // The walk ends at a next pointer of 0, so every record after record 3 is
                    // visited, however many there are.
                    c.A2 = g.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            // Loads RA and S0 to S5 from the slots written on entry and releases the 80-byte
            // frame.
            ReturnMain:
            c.RA = g.ReadU32(c.SP + 72u);
            c.S5 = g.ReadU32(c.SP + 68u);
            c.S4 = g.ReadU32(c.SP + 64u);
            c.S3 = g.ReadU32(c.SP + 60u);
            c.S2 = g.ReadU32(c.SP + 56u);
            c.S1 = g.ReadU32(c.SP + 52u);
            c.S0 = g.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;

            // Message path: every field access goes through S0, not S1. InitializeEntity is called
            // with the same descriptor address as in StepInit.
            MessageInit:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2140u);
            c.RA = 2149308964u;
            RNO2_InitializeEntity(c, m);
            // Sets bit 16 and flips bit 27 (134217728) of the flags at +52. A value of 0 at +48
            // becomes the default 96, which MessageFade uses as its limit.
            c.V1 = 65536u;
            c.V0 = g.ReadU32(c.S0 + 52u);
            c.A0 = g.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u) {
                g.WriteU32(c.S0 + 52u, c.V0);
            } else {
                g.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                g.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Calls the same function pointer as StepInit, with A0 = 4 and A1 = 3. A result of -1
            // clears the step and returns, so the next frame retries.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = g.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149309028u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                g.WriteU16(c.S0 + 44u, (ushort)0u);
                goto ReturnMessage;
            }
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            // Stores the record index at +100 and sets bit 23 of the flags. The loop then puts 8
            // at +50 of every record and stops at a next pointer of 0.
            c.A1 = (uint)(c.V0 + c.V1);
            c.V0 = g.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            g.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) {
                g.WriteU32(c.S0 + 52u, c.V0);
            } else {
                g.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = g.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // +124 holds a pointer to a byte stream. Its first byte goes to +128 (later used as
            // the width w) and its second to +130 (the height h). The pointer advances by 2, to
            // the text that MessageDraw renders.
            c.A0 = g.ReadU32(c.S0 + 124u);
            c.V0 = g.ReadU8(c.A0);
            g.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = g.ReadU32(c.S0 + 124u);
            c.V1 = g.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            g.WriteU32(c.S0 + 124u, c.V0);
            g.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto ReturnMessage;

            MessageClear:
            c.A0 = (uint)(c.SP + 32u);
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            g.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            g.WriteU16(c.SP + 32u, (ushort)0u);
            g.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = g.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            g.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149309224u;
            SoTN_main.ClearImage(c, m);
            // Lays out the list around the object's halfwords at +2 (x) and +6 (y). The loop stops
            // at a next pointer of 0.
            c.V1 = g.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A1 = (uint)(c.V0 + c.V1);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0u) {
                        c.V0 = 3u;
                    } else {
                        // The head gets 6 at +7, 16 at +26, x - w/2 at +8, y - h/2 at +10, the low
                        // bytes of w and h at +24 and +25, 417 at +14, 509 at +38, and 8 at +50.
                        c.V0 = 3u;
                        c.V0 = 6u;
                        g.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        g.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = g.ReadU16(c.S0 + 128u);
                        c.V1 = g.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = (uint)(c.V1 - c.V0);
                        g.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = g.ReadU16(c.S0 + 130u);
                        c.V1 = g.ReadU16(c.S0 + 6u);
                        g.WriteU8(c.A1 + 12u, (byte)0u);
                        g.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = (uint)(c.V1 - c.V0);
                        g.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = g.ReadU8(c.S0 + 128u);
                        g.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = g.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        g.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        g.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        g.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto MessagePrimNext;
                    }
                    // The other records get 3 at +7, x from x - w/2 - 4 to x + w/2 + 4, 508 at +38
                    // and 17 at +50. Record 1 puts all four y values at y - h/2 - 4 and sets bytes
                    // 6, 18, 30 and 42 to 128. Record 2 and any later record use y + h/2 + 4 and
                    // bytes 5, 17, 29 and 41.
                    g.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = g.ReadU16(c.S0 + 128u);
                    c.V0 = g.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = c.V0 - 4u;
                    g.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = g.ReadU16(c.S0 + 128u);
                    c.V0 = g.ReadU16(c.S0 + 2u);
                    g.WriteU8(c.A1 + 40u, (byte)0u);
                    g.WriteU8(c.A1 + 28u, (byte)0u);
                    g.WriteU8(c.A1 + 16u, (byte)0u);
                    g.WriteU8(c.A1 + 4u, (byte)0u);
                    g.WriteU8(c.A1 + 41u, (byte)0u);
                    g.WriteU8(c.A1 + 29u, (byte)0u);
                    g.WriteU8(c.A1 + 17u, (byte)0u);
                    g.WriteU8(c.A1 + 5u, (byte)0u);
                    g.WriteU8(c.A1 + 42u, (byte)0u);
                    g.WriteU8(c.A1 + 30u, (byte)0u);
                    g.WriteU8(c.A1 + 18u, (byte)0u);
                    g.WriteU8(c.A1 + 6u, (byte)0u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = c.V0 + 4u;
                    g.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Worked case: w 96, h 16, x 128, y 100 puts the head at 80,92. Both records
                    // then span 76 to 180, with record 1 at y 88 and record 2 at y 112.
                    if (c.A2 == c.V0) {
                        c.V1 = g.ReadU16(c.S0 + 130u);
                        c.V0 = g.ReadU16(c.S0 + 6u);
                        g.WriteU8(c.A1 + 42u, (byte)c.A0);
                        g.WriteU8(c.A1 + 30u, (byte)c.A0);
                        g.WriteU8(c.A1 + 18u, (byte)c.A0);
                        g.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = (uint)(c.V0 - c.V1);
                        c.V0 = c.V0 - 4u;
                    } else {
                        c.V1 = g.ReadU16(c.S0 + 130u);
                        c.V0 = g.ReadU16(c.S0 + 6u);
                        g.WriteU8(c.A1 + 41u, (byte)c.A0);
                        g.WriteU8(c.A1 + 29u, (byte)c.A0);
                        g.WriteU8(c.A1 + 17u, (byte)c.A0);
                        g.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = (uint)(c.V0 + c.V1);
                        c.V0 = c.V0 + 4u;
                    }
                    g.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    g.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    g.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    MessagePrimNext:
                    c.A1 = g.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = g.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto MessageWriteStep;

            MessageDraw:
            c.V0 = g.ReadU16(c.S0 + 128u);
            c.V1 = g.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long prod1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)prod1;
            c.HI = (uint)(prod1 >> 32);
            c.S2 = 2148007936u;
            c.S2 = (uint)(c.S2 - 4124u);
            c.S1 = c.S2;
            c.A0 = g.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                g.WriteU16(c.SP + 40u, (ushort)0u);
            } else {
                g.WriteU16(c.SP + 40u, (ushort)0u);
                while (true) {
                    Interrupts.Poll(c, m);
                    g.WriteU8(c.S1, (byte)0u);
                    c.V0 = g.ReadU16(c.S0 + 128u);
                    c.V1 = g.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long prod2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)prod2;
                    c.HI = (uint)(prod2 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // A 0 byte ends the text. A 1 byte resets the cursor at SP+40 and moves the target to
            // the buffer start plus w × 8, which is 16 rows of w / 2 bytes. The offset is taken
            // from the buffer start, so every 1 byte leads to that same second band.
            c.S3 = 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = g.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = (uint)(c.SP + 40u);
                } else {
                    c.A1 = (uint)(c.SP + 40u);
                    c.V0 = g.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    g.WriteU16(c.SP + 40u, (ushort)0u);
                    c.V0 = c.V0 << 3;
                    c.S1 = (uint)(c.S2 + c.V0);
                    continue;
                }
                // Every other byte goes to RNO2_BlitChar with the current band start and a row
                // stride of w / 2. The pointer it returns is the next source position.
                c.A3 = g.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149309812u;
                RNO2_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage uploads the buffer with A1 to A3 at 0, at y 384 with width w and height h.
            // MessageNextStep then clears +134 and advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            g.WriteU32(c.SP + 16u, c.V0);
            c.V0 = g.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            g.WriteU32(c.SP + 20u, c.V0);
            c.V0 = g.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            g.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149309860u;
            SoTN_main.LoadTPage(c, m);
            goto MessageNextStep;

            MessageExpand:
            c.V0 = g.ReadU16(c.S0 + 134u);
            c.V1 = g.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            c.A1 = g.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Record 1 keeps its top at +10 and sets its bottom (+34, +46) to top +
                    // distance. Record 2 and later records keep their bottom at +34 and set their
                    // top (+10, +22) to bottom - distance. One byte pair of each drops by 16 a
                    // frame.
                    if (c.A2 == 0u) {
                        c.V0 = g.ReadU16(c.S0 + 130u);
                        c.V1 = g.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long prod3 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)prod3;
                        c.HI = (uint)(prod3 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = g.ReadU16(c.A1 + 10u);
                        c.A0 = g.ReadU8(c.A1 + 18u);
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.A0 = c.A0 - 16u;
                        g.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        g.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        g.WriteU8(c.A1 + 18u, (byte)c.A0);
                        g.WriteU8(c.A1 + 6u, (byte)c.A0);
                    } else {
                        c.V0 = g.ReadU16(c.S0 + 130u);
                        c.V1 = g.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long prod4 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)prod4;
                        c.HI = (uint)(prod4 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = g.ReadU16(c.A1 + 34u);
                        c.A0 = g.ReadU8(c.A1 + 41u);
                        c.V1 = (uint)(c.V1 - c.V0);
                        c.A0 = c.A0 - 16u;
                        g.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        g.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        g.WriteU8(c.A1 + 41u, (byte)c.A0);
                        g.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    // With h 16 the distance is 3k. After 8 frames, both records of the
                    // MessageClear example cover the 24 units between 88 and 112.
                    c.A1 = g.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Until k reaches 8 the frame just returns. At 8, MessageNextStep clears +134 and
            // advances the step.
            c.V1 = g.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto ReturnMessage;
            }
            MessageNextStep:
            c.V0 = g.ReadU16(c.S0 + 44u);
            g.WriteU16(c.S0 + 134u, (ushort)0u);
            c.V0 = c.V0 + 1u;
            MessageWriteStep:
            g.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto ReturnMessage;

            MessageFade:
            c.V1 = g.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = (uint)(c.At + c.V0);
            g.WriteU16(c.At + 28702u, (ushort)0u);
            c.V0 = g.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            g.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = g.ReadU16(c.S0 + 134u);
            c.V0 = g.ReadU16(c.S0 + 48u);
            // The object is destroyed once the count exceeds the value at +48. With the default
            // 96, that is the 97th call.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149310216u;
                DestroyEntity_rno2(c, m);
            }
            // Loads RA and S0 to S3 from the stack frame and releases its 80 bytes.
            ReturnMessage:
            c.RA = g.ReadU32(c.SP + 72u);
            c.S3 = g.ReadU32(c.SP + 68u);
            c.S2 = g.ReadU32(c.SP + 64u);
            c.S1 = g.ReadU32(c.SP + 60u);
            c.S0 = g.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
