/*
 * Three update routines for records at the address passed in A0, run on the emulated register
 * context c and memory m. Each one reserves a stack frame, saves RA and the callee-saved registers
 * it uses, keeps the record address in S0 or S1 and restores everything before it returns. All
 * three branch on the halfword at offset 44, and the third also branches on offset 46; a zero at
 * offset 44 selects each routine's setup path. Records are reached from one another by adding or
 * subtracting 188 bytes. The third routine also reaches another record through the pointer at
 * offset 136 and passes a flag to it in that record's byte 140.
 */
using System;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

using ZalriVel.Runtime.Memory;
namespace Recompiled
{
     public static partial class SoTN_are
    {

        /// <summary>
        /// Handles one record in two phases keyed on the halfword at offset 44. When that halfword
        /// is zero, the record is set up: flag bits are ORed into the word at offset 52, byte 25
        /// becomes 4, offset 60 is cleared, offset 86 gets the value at offset 48 plus 35 (3 gives
        /// 38), and the word at offset 8 is negated when offset 20 is nonzero. Otherwise a byte
        /// countdown at offset 136 runs. While the countdown is nonzero, the record falls and moves
        /// on each call; when it reaches zero, several fields are rewritten.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBladeSoldierDeathParts(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast is needed because the byte and halfword accessors used below belong to
            // PSMemory; any other IMemory implementation makes this cast throw.
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The emulated frame is 24 bytes: S0 goes to SP+16 and RA to SP+20. The epilogue reads
            // them back from the same slots, so these offsets must stay matched.
            c.SP = (uint)((int)c.SP - 24);

            memory.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the record address for the rest of the routine, because A0 is overwritten
            // by call arguments.
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);

            c.V0 = memory.ReadU16((c.S0 + 44));

            if (c.V0 != 0)
            {

                // The countdown is stored as one byte, and masking with 255 after the decrement
                // makes the zero test match the stored value. A start of 3 gives two moving calls
                // and then the rewrite. A start of 0 wraps to 255, so the record keeps moving
                // instead of stopping.
                c.V0 = memory.ReadU8((c.S0 + 136));
                c.V0 -= 1;
                memory.WriteU8((c.S0 + 136), (byte)c.V0);
                c.V0 &= 255;

                if (c.V0 == 0)
                {

                    c.V0 = 2;
                }
                else
                {

                    c.V0 = 2;
                    // While the countdown is still running, the halfword at offset 48 indexes a
                    // halfword table at a fixed address (index times 2, so 3 reads the entry 6
                    // bytes in). That entry is added to the halfword at offset 30 on every call,
                    // wrapping at 16 bits.
                    c.V0 = memory.ReadU16((c.S0 + 48));
                    c.V1 = memory.ReadU16((c.S0 + 30));
                    c.V0 <<= 1;
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.V0 = memory.ReadU16((c.At + 7648));
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16((c.S0 + 30), (ushort)c.V1);
                    // FallEntity_are runs before MoveEntity_are, and the jump after them skips the
                    // rewrite below.
                    c.RA = 2149338696;
                    FallEntity_are(c, m);

                    c.RA = 2149338704;
                    MoveEntity_are(c, m);

                    goto L_0x80111C10;
                }
                // When the countdown has finished, V0 is 2 here, so offset 38 becomes 2 and offset
                // 40 gets an address computed from a fixed base. Offsets 48 and 44 are cleared, so
                // a later call of this routine would take the setup branch.
                memory.WriteU16((c.S0 + 38), (ushort)c.V0);
                c.V0 = 2149318656;
                c.V0 -= 8832;
                memory.WriteU32((c.S0 + 40), c.V0);
                memory.WriteU16((c.S0 + 48), (ushort)0);
                memory.WriteU16((c.S0 + 44), (ushort)0);
            }
            else
            {

                // On the setup path, InitializeEntity_are gets a fixed table address in A0. S0
                // survives the call, so the field writes that follow still land on this record.
                c.A0 = 2149056512;
                c.A0 += 2856;
                c.RA = 2149338756;
                InitializeEntity_are(c, m);

                // The two lines build a mask in A0, which is ORed into the word at offset 52 and
                // keeps any bits already set there.
                c.A0 = 3223322624;
                c.A0 |= 8192;
                c.V0 = memory.ReadU32((c.S0 + 52));
                c.V1 = 4;
                memory.WriteU8((c.S0 + 25), (byte)c.V1);
                c.V1 = memory.ReadU16((c.S0 + 20));
                c.V0 = c.V0 | c.A0;
                memory.WriteU32((c.S0 + 52), c.V0);
                c.V0 = memory.ReadU16((c.S0 + 48));
                memory.WriteU16((c.S0 + 60), (ushort)0);
                c.V0 = c.V0 + 35;

                // Both branches store offset 48 plus 35 into offset 86. Only when offset 20 is
                // nonzero is the word at offset 8 also negated in two's complement, so 0x8000
                // becomes 0xFFFF8000.
                if (c.V1 == 0)
                {

                    memory.WriteU16((c.S0 + 86), (ushort)c.V0);
                }
                else
                {

                    memory.WriteU16((c.S0 + 86), (ushort)c.V0);
                    c.V0 = memory.ReadU32((c.S0 + 8));
                    c.V0 = 0 - c.V0;
                    memory.WriteU32((c.S0 + 8), c.V0);
                }
            }
            // The shared exit restores RA and S0 from the frame and releases its 24 bytes.
            L_0x80111C10:

            c.RA = memory.ReadU32((c.SP + 20));
            c.S0 = memory.ReadU32((c.SP + 16));
            c.SP = (uint)((int)c.SP + 24);
        }

        /// <summary>
        /// Keeps a record tied to the record 188 bytes before it. On the first call (offset 44
        /// zero), it runs InitializeEntity_are and sets offset 60 to 1. Every call then copies the
        /// preceding record's first eight bytes and its offset 20, and picks one of six 4-byte
        /// entries from the preceding record's offset 86. The record destroys itself once the
        /// preceding record's offset 38 is no longer 38.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBladeSoldierAttackHitbox(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = (uint)((int)c.SP - 24);

            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);

            c.V0 = memory.ReadU16((c.S0 + 44));

            if (c.V0 == 0)
            {

                c.A0 = 2149056512;
                c.A0 += 2868;
                c.RA = 2149338892;
                InitializeEntity_are(c, m);

                c.V0 = 1;
                memory.WriteU16((c.S0 + 60), (ushort)c.V0);
            }

            // S0-188 and S0-184 are the preceding record's offsets 0 and 4, copied over this
            // record's offsets 0 and 4 as two words.
            c.V0 = memory.ReadU32((c.S0 - 188));
            c.V1 = memory.ReadU32((c.S0 - 184));
            memory.WriteU32((c.S0), c.V0);
            memory.WriteU32((c.S0 + 4), c.V1);

            // S0-102 is the preceding record's offset 86 read as a signed value, and S0-168 is its
            // offset 20; the offset 20 value is stored into this record on both branches.
            c.V1 = (uint)(short)memory.ReadU16((c.S0 - 102));
            c.V0 = memory.ReadU16((c.S0 - 168));
            c.V1 = c.V1 - 15;

            // The index is the preceding record's offset 86 minus 15, clamped to 0 when negative
            // and reset to 0 when it is 6 or more, so it always falls in 0 to 5. For example, 18
            // gives 3, 10 gives 0 and 25 gives 0.
            if (((int)c.V1) >= 0)
            {

                memory.WriteU16((c.S0 + 20), (ushort)c.V0);
            }
            else
            {

                memory.WriteU16((c.S0 + 20), (ushort)c.V0);
                c.V1 = 0;
            }
            c.V0 = ((int)c.V1 < 6) ? 1u : 0u;

            if (c.V0 == 0)
            {

                c.V1 = 0;
            }
            c.At = 2149056512;
            c.At += c.V1;
            // The chosen byte of a small table at a fixed address is sign-extended, and times 4 it
            // selects a 4-byte entry of a second table. Each entry holds two signed bytes, widened
            // into offsets 16 and 18, and two unsigned bytes, copied to offsets 70 and 71.
            c.V1 = (uint)(sbyte)memory.ReadU8((c.At + 7788));
            c.V0 = c.V1 << 2;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 7796;
            c.V0 = c.V0 + c.V1;
            c.V1 = memory.ReadU8((c.V0));
            c.V0 = c.V0 + 1;
            // Shifting left and then arithmetically right by 24 sign-extends the byte, so 0xFE is
            // stored as 0xFFFE (-2).
            c.V1 = c.V1 << 24;
            c.V1 = (uint)((int)c.V1 >> 24);
            memory.WriteU16((c.S0 + 16), (ushort)c.V1);
            c.V1 = memory.ReadU8((c.V0));
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 << 24;
            c.V1 = (uint)((int)c.V1 >> 24);
            memory.WriteU16((c.S0 + 18), (ushort)c.V1);
            c.V1 = memory.ReadU8((c.V0));
            memory.WriteU8((c.S0 + 70), (byte)c.V1);
            c.V0 = memory.ReadU8((c.V0 + 1));
            // S0-150 is the preceding record's offset 38. For any value other than 38, this record
            // is destroyed after its fields were already updated for this call.
            c.V1 = memory.ReadU16((c.S0 - 150));
            memory.WriteU8((c.S0 + 71), (byte)c.V0);
            c.V0 = 38;

            if (c.V1 != c.V0)
            {

                c.A0 = c.S0;
                c.RA = 2149339072;
                DestroyEntity_are(c, m);
            }

            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = (uint)((int)c.SP + 24);
        }

        /// <summary>
        /// Runs a state machine on the halfword at offset 44, with steps 0 to 9 dispatched and most
        /// steps split into stages on offset 46. Unless the record destroys itself, it then
        /// refreshes offsets 16, 18, 70 and 71 from a table chosen by offset 86. Setup spawns two
        /// followers through CreateEntityFromEntity_are with 41 and links to another slot through
        /// the pointer at offset 136. Later steps animate from tables, move the record out and back
        /// by fixed distances, spawn records with 42 and 2, and signal the linked slot through its
        /// byte 140.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBoneMusket_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The frame is 40 bytes: S0 to S4 and RA are saved at SP+16 to SP+36, and the epilogue
            // reloads them from the same slots.
            c.SP = (uint)((int)c.SP - 40);
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 36, c.RA);
            memory.WriteU32(c.SP + 32, c.S4);
            memory.WriteU32(c.SP + 28, c.S3);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 16, c.S0);

            // Bit 0x100 of the word at offset 52 requests step 8 through SetStep_are, but only
            // while the step at offset 44 is below 8.
            c.V0 = memory.ReadU32((c.S1 + 52));
            c.V0 &= 0x100;

            if (c.V0 != 0)
            {

                c.V0 = memory.ReadU16((c.S1 + 44));
                c.V0 = ((int)c.V0 < 8) ? 1u : 0u;

                if (c.V0 != 0)
                {

                    c.A0 = 8;

                    c.RA = 2149339172;
                    SetStep_are(c, m);
                }
            }
            // Steps 10 and above skip the dispatch and go straight to the shared table refresh at
            // the end. Steps 0 to 9 index a table of word addresses at a fixed location (step
            // times 4), and the loaded address is matched to one of the handlers below. Any
            // address outside that set is passed to Dispatcher.Call, and the routine returns at
            // once.
            c.V1 = memory.ReadU16((c.S1 + 44));
            c.V0 = ((int)c.V1 < 10) ? 1u : 0u;

            if (c.V0 == 0)
            {

                c.V0 = c.V1 << 2;

                goto L_0x80112148;
            }
            else
            {

                c.V0 = c.V1 << 2;
            }
            c.At = 2149253120;
            c.At += c.V0;
            c.V0 = memory.ReadU32((c.At + 21652));
            uint switchExpr = (uint)c.V0;
            switch (switchExpr)
            {

                case 2149339216:
                    goto L_0x80111B70;

                case 2149339364:
                    goto L_0x80111BE4;

                case 2149339548:
                    goto L_0x80111C9C;

                case 2149339648:
                    goto L_0x80111D00;

                case 2149339940:
                    goto L_0x80111E44;

                case 2149340196:
                    goto L_0x80111F24;

                case 2149340488:
                    goto L_0x80112008;

                case 2149340692:
                    goto L_0x8011206C;

                case 2149340728:
                    goto L_0x801120C0;

                case 2149340808:
                    goto L_0x801120F8;

                default:
                    Dispatcher.Call(c, m, c.V0); return;
            }
            // Setup handler: after InitializeEntity_are, if bit 0x100 of the offset 48 parameter
            // is set, offset 20 becomes 1 and offset 48 keeps only the byte stored at its address.
            // Offset 48 is then added to offset 22. Offset 86 becomes 1, or 26 when offset 48 is
            // 1.
            L_0x80111B70:

            c.A0 = 2149056512;
            c.A0 += 2880;

            c.RA = 2149339232;
            InitializeEntity_are(c, m);

            c.V0 = memory.ReadU16((c.S1 + 48));
            c.V0 &= 0x100;

            if (c.V0 == 0)
            {

                c.V0 = 1;
            }
            else
            {

                c.V0 = 1;
                c.V1 = memory.ReadU8((c.S1 + 48));
                memory.WriteU16((c.S1 + 20), (ushort)c.V0);
                memory.WriteU16((c.S1 + 48), (ushort)c.V1);
            }
            c.V1 = memory.ReadU16((c.S1 + 22));
            c.A0 = memory.ReadU16((c.S1 + 48));
            c.V0 = 1;
            memory.WriteU16((c.S1 + 86), (ushort)c.V0);
            c.V1 = c.V1 + c.A0;
            memory.WriteU16((c.S1 + 22), (ushort)c.V1);
            c.V1 = memory.ReadU16((c.S1 + 48));
            c.V0 = 1;

            if (c.V1 != c.V0)
            {

                c.V0 = 26;
            }
            else
            {

                c.V0 = 26;
                memory.WriteU16((c.S1 + 86), (ushort)c.V0);
            }
            // The shift-add chain computes 188 times a word from a fixed table indexed by offset
            // 48: (3v << 4) - v = 47v, then times 4. Offset 136 therefore points that many slots
            // from this record; an entry of 2 gives this record's address plus 376.
            c.V0 = memory.ReadU16((c.S1 + 48));
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At += c.V0;
            c.V1 = memory.ReadU32((c.At + 8004));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S1 + c.V0;
            memory.WriteU32((c.S1 + 136), c.V0);
            // Setup falls through into this handler. The result of the Dispatcher.Call with a
            // fixed table address in A0 is tested on bit 0; while that bit is clear, only the
            // shared tail runs.
            L_0x80111BE4:

            c.A0 = 2149056512;
            c.A0 += 7816;

            c.RA = 2149339380;
            Dispatcher.Call(c, m, 2149302012);

            c.V0 &= 1;

            if (c.V0 == 0)
            {

                goto L_0x80112148;
            }
            else
            {

                // Only a record whose offset 48 is zero spawns followers; both paths then request
                // step 2.
                c.V0 = memory.ReadU16((c.S1 + 48));

                if (c.V0 != 0)
                {

                    c.S2 = (c.S1 + 188);
                }
                else
                {

                    c.S2 = (c.S1 + 188);
                    c.S4 = 1;
                    c.S0 = (c.S1 + 236);
                    c.S3 = 2149056512;
                    c.S3 = c.S3 + 7998;

                    // The loop runs twice, with S4 set to 1 and then 2. S2 is the target slot
                    // (S1+188, then S1+376), passed to CreateEntityFromEntity_are with 41. S0
                    // tracks that slot's offset 48 (S1+236), so S0-28 is its offset 20 and S0-46
                    // its offset 2.
                    do
                    {

                        Interrupts.Poll(c, m);

                        c.A0 = 41;
                        c.A1 = c.S1;
                        c.A2 = c.S2;
                        c.RA = 2149339440;
                        CreateEntityFromEntity_are(c, m);

                        c.V0 = memory.ReadU16((c.S1 + 20));
                        memory.WriteU16((c.S0 - 28), (ushort)c.V0);
                        c.V0 = memory.ReadU16((c.S1 + 20));

                        // Each follower's offset 2 is shifted by a halfword from a fixed table:
                        // the halfword is subtracted when this record's offset 20 is nonzero and
                        // added otherwise. The follower's offset 48 receives its number, 1 or 2.
                        if (c.V0 != 0)
                        {

                            c.V0 = memory.ReadU16((c.S0 - 46));
                            c.V1 = memory.ReadU16((c.S3));
                            c.V0 = c.V0 - c.V1;
                        }
                        else
                        {

                            c.V0 = memory.ReadU16((c.S0 - 46));
                            c.V1 = memory.ReadU16((c.S3));
                            c.V0 = c.V0 + c.V1;
                        }
                        memory.WriteU16((c.S0 - 46), (ushort)c.V0);
                        memory.WriteU16((c.S0), (ushort)c.S4);
                        c.S3 = c.S3 + 2;
                        c.S4 = c.S4 + 1;
                        c.S0 = c.S0 + 188;
                        c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
                        if (c.V0 == 0)
                        {

                            break;
                        }
                        c.S2 = c.S2 + 188;
                    }
                    while (true);

                    c.S2 = c.S2 + 188;
                }
                c.A0 = 2;
                c.RA = 2149339540;
                SetStep_are(c, m);

            }

            goto L_0x80112148;

            // This handler acts only for a record with offset 48 zero, and only once
            // GetDistanceToPlayerX_are returns less than 192 as a signed value.
            L_0x80111C9C:

            c.V0 = memory.ReadU16((c.S1 + 48));

            if (c.V0 != 0)
            {

                goto L_0x80112148;
            }

            c.RA = 2149339572;
            GetDistanceToPlayerX_are(c, m);

            c.V0 = ((int)c.V0 < 192) ? 1u : 0u;

            if (c.V0 == 0)
            {

                c.A0 = (c.S1 + 46);

                goto L_0x80112148;
            }
            // Writes three byte pairs from a 6-byte table at a fixed address. Bytes k and k+1 go
            // into offsets 44 and 46 of this record, then of the records 188 and 376 bytes later,
            // so all three records change together.
            c.A0 = (c.S1 + 46);
            c.V1 = 0;

            do
            {

                Interrupts.Poll(c, m);

                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = memory.ReadU8((c.At + 8016));

                memory.WriteU16((c.A0 - 2), (ushort)c.V0);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = memory.ReadU8((c.At + 8017));
                c.V1 = c.V1 + 2;
                memory.WriteU16((c.A0), (ushort)c.V0);
                c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                if (c.V0 == 0)
                {

                    break;
                }
                c.A0 = c.A0 + 188;
            }
            while (true);

            c.A0 = c.A0 + 188;

            goto L_0x80112148;

            // Stages on offset 46: stage 0 animates and, when AnimateEntity_are returns 0, clears
            // byte 141 and calls SetSubStep_are with 1. Stages 1, 2 and 3 go to the labels below.
            // Any other value does nothing this call.
            L_0x80111D00:

            c.V1 = memory.ReadU16((c.S1 + 46));
            c.V0 = 1;

            if (c.V1 == c.V0)
            {

                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                goto L_0x80111D80;
            }
            else
            {

                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                if (c.V0 != 0)
                {

                    if (c.V1 != 0)
                    {

                        goto L_0x80112148;
                    }
                }
                else
                {

                    c.V0 = 2;

                    if (c.V1 == c.V0)
                    {

                        c.V0 = 3;

                        goto L_0x80111DBC;
                    }
                    else
                    {

                        c.V0 = 3;

                        if (c.V1 != c.V0)
                        {

                            goto L_0x80112148;
                        }
                        else
                        {

                            goto L_0x80111F04;
                        }
                    }
                }
                c.A0 = 2149056512;
                c.A0 += 7976;
                c.A1 = c.S1;
                c.RA = 2149339732;

                AnimateEntity_are(c, m);

                if (c.V0 != 0)
                {

                    goto L_0x80112148;
                }

                memory.WriteU8((c.S1 + 141), (byte)0);

                goto L_0x8011203C;
            }
            // Stage 1: a zero return from AnimateEntity_are calls SetSubStep_are with 2.
            // Separately, a spawn is tried when the word at offset 80 equals 6.
            L_0x80111D80:

            c.A0 = 2149056512;
            c.A0 += 7840;
            c.A1 = c.S1;
            c.RA = 2149339764;
            AnimateEntity_are(c, m);

            if (c.V0 == 0)
            {

                c.A0 = 2;
                c.RA = 2149339780;
                SetSubStep_are(c, m);
            }

            c.V1 = memory.ReadU32((c.S1 + 80));
            c.V0 = 6;

            goto L_0x80111DE8;

            // Stage 2: when the animation returns 0, it writes 1 to byte 140 of the record at
            // offset 136 and calls SetSubStep_are with 3. A spawn is tried when offset 80 equals
            // 4.
            L_0x80111DBC:

            c.A0 = 2149056512;
            c.A0 = c.A0 + 7864;
            c.A1 = c.S1;
            c.RA = 2149339808;
            AnimateEntity_are(c, m);

            if (c.V0 != 0)
            {

                c.A0 = 3;
            }
            else
            {

                c.A0 = 3;
                c.S2 = memory.ReadU32((c.S1 + 136));
                c.V0 = 1;
                memory.WriteU8((c.S2 + 140), (byte)c.V0);
                c.RA = 2149339832;
                SetSubStep_are(c, m);
            }

            c.V1 = memory.ReadU32((c.S1 + 80));
            c.V0 = 4;
        // This spawn check is shared: V0 holds 6 or 4 depending on the path that reached it.
        // AllocEntity_are gets two addresses 6016 bytes apart. A zero result skips the spawn;
        // otherwise the new record is created with 42 and copies offset 20.
        L_0x80111DE8:

            if (c.V1 != c.V0)
            {

                goto L_0x80112148;
            }

            c.A0 = 2148007936;
            c.A0 -= 22184;
            c.A1 = (c.A0 + 6016);
            c.RA = 2149339864;
            AllocEntity_are(c, m);

            c.S2 = c.V0;

            if (c.S2 == 0)
            {

                c.A0 = 42;

                goto L_0x80112148;

            }
            c.A0 = 42;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.RA = 2149339888;
            CreateEntityFromEntity_are(c, m);

            c.V0 = memory.ReadU16((c.S1 + 20));
            memory.WriteU16((c.S2 + 20), (ushort)c.V0);

            goto L_0x80112148;

            // Stage 3: once its animation returns 0, step 4 is requested.
            L_0x80111F04:

            c.A0 = 2149056512;
            c.A0 += 7956;
            c.A1 = c.S1;
            c.RA = 2149339916;
            AnimateEntity_are(c, m);

            if (c.V0 != 0)
            {

                goto L_0x80112148;
            }

            c.A0 = 4;
            c.RA = 2149339932;
            SetStep_are(c, m);

            goto L_0x80112148;

            // Outward move: on the first call of this step (offset 46 zero), the word at offset 8
            // becomes 0xFFFF8000 (-32768) when offset 20 is nonzero and 32768 otherwise. Offset
            // 132 records the signed sum of a halfword at a fixed address and offset 2. Offset 46
            // is incremented so this part runs once.
            L_0x80111E44:

            c.V0 = memory.ReadU16((c.S1 + 46));

            if (c.V0 == 0)
            {

                c.V0 = memory.ReadU16((c.S1 + 20));

                if (c.V0 != 0)
                {

                    c.V0 = 4294934528;
                }
                else
                {

                    c.V0 = 4294934528;
                    c.V0 = 32768;
                }
                memory.WriteU32((c.S1 + 8), (uint)c.V0);
                c.V0 = 2147942400;
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 12430);
                c.V1 = memory.ReadU16((c.S1 + 46));
                c.A0 = (uint)(short)memory.ReadU16((c.S1 + 2));
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                memory.WriteU32((c.S1 + 132), (uint)c.V0);
                memory.WriteU16((c.S1 + 46), (ushort)c.V1);
            }
            // UnkCollisionFunc2_are and AnimateEntity_are run on every call, before the distance
            // travelled is measured against offset 132.
            c.A0 = 2149056512;
            c.A0 += 7832;

            c.RA = 2149340028;
            UnkCollisionFunc2_are(c, m);

            c.A0 = 2149056512;
            c.A0 += 7964;
            c.A1 = c.S1;
            c.RA = 2149340044;

            AnimateEntity_are(c, m);

            c.V0 = 2147942400;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 12430);
            c.V1 = (uint)(short)memory.ReadU16((c.S1 + 2));
            c.A0 = memory.ReadU16((c.S1 + 20));

            // The distance is measured in the direction set by offset 20: start minus current when
            // offset 20 is nonzero, current minus start otherwise. Below 41, the step continues.
            if (c.A0 == 0)
            {

                c.V1 = c.V0 + c.V1;
            }
            else
            {

                c.V1 = c.V0 + c.V1;
                c.V0 = memory.ReadU32((c.S1 + 132));
                c.V1 = c.V0 - c.V1;
                goto L_0x80111EE8;
            }
            c.V0 = memory.ReadU32((c.S1 + 132));
            c.V1 = c.V1 - c.V0;
            L_0x80111EE8:

            c.V0 = ((int)c.V1 < 41) ? 1u : 0u;

            if (c.V0 != 0)
            {

                goto L_0x80112148;
            }

            // At 41 or more, offset 2 is set so the sum lies exactly 40 from the start, and step 5
            // follows. Example with offset 20 zero, a fixed halfword of 0 and a start of 100:
            // reaching 143 measures 43, so offset 2 becomes 140.
            c.V0 = memory.ReadU16((c.S1 + 20));

            if (c.V0 != 0)
            {

                c.V0 = memory.ReadU16((c.S1 + 132));
                c.V1 = 2147942400;
                c.V1 = memory.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 40;

            }
            else
            {

                c.V0 = memory.ReadU16((c.S1 + 132));
                c.V1 = 2147942400;
                c.V1 = memory.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 40;
            }
            memory.WriteU16((c.S1 + 2), (ushort)c.V0);

            c.A0 = 5;
            c.RA = 2149340188;
            SetStep_are(c, m);

            goto L_0x80112148;

            // Return move: the same pattern, with offset 8 set to 57344 when offset 20 is nonzero
            // and to 0xFFFF2000 otherwise, and the distance measured in the opposite sense. At 21
            // or more, offset 2 is snapped to exactly 20 from the start, in the direction opposite
            // to the outward move.
            L_0x80111F24:

            c.V0 = memory.ReadU16((c.S1 + 46));

            if (c.V0 == 0)
            {

                c.V0 = memory.ReadU16((c.S1 + 20));

                if (c.V0 != 0)
                {

                    c.V0 = 57344;
                }
                else
                {

                    c.V0 = 57344;
                    c.V0 = 4294901760;
                    c.V0 = c.V0 | 8192;
                }
                memory.WriteU32((c.S1 + 8), (uint)c.V0);
                c.V0 = 2147942400;
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 12430);
                c.V1 = memory.ReadU16((c.S1 + 46));
                c.A0 = (uint)(short)memory.ReadU16((c.S1 + 2));
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                memory.WriteU32((c.S1 + 132), (uint)c.V0);
                memory.WriteU16((c.S1 + 46), (ushort)c.V1);
            }
            c.A0 = 2149056512;
            c.A0 += 7832;

            c.RA = 2149340288;
            UnkCollisionFunc2_are(c, m);

            c.A0 = 2149056512;
            c.A0 += 7964;
            c.A1 = c.S1;
            c.RA = 2149340304;
            AnimateEntity_are(c, m);

            c.V0 = 2147942400;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 12430);
            c.V1 = (uint)(short)memory.ReadU16((c.S1 + 2));
            c.A0 = memory.ReadU16((c.S1 + 20));

            if (c.A0 == 0)
            {

                c.V1 = c.V0 + c.V1;
            }
            else
            {

                c.V1 = c.V0 + c.V1;
                c.V0 = memory.ReadU32((c.S1 + 132));
                c.V1 = c.V1 - c.V0;
                goto L_0x80111FC0;
            }
            c.V0 = memory.ReadU32((c.S1 + 132));
            c.V1 = c.V0 - c.V1;
            L_0x80111FC0:

            c.V0 = ((int)c.V1 < 21) ? 1u : 0u;

            if (c.V0 != 0)
            {

                goto L_0x80112148;
            }

            c.V0 = memory.ReadU16((c.S1 + 20));

            if (c.V0 != 0)
            {

                c.V0 = memory.ReadU16((c.S1 + 132));
                c.V1 = 2147942400;
                c.V1 = memory.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 20;

            }
            else
            {

                c.V0 = memory.ReadU16((c.S1 + 132));
                c.V1 = 2147942400;
                c.V1 = memory.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 20;
            }
            memory.WriteU16((c.S1 + 2), (ushort)c.V0);
            // Byte 141 is set only in the handler that consumes byte 140 and is cleared in two
            // animation paths. A nonzero value requests step 3 again; zero requests step 7.
            c.V0 = memory.ReadU8((c.S1 + 141));

            if (c.V0 != 0)
            {

                c.A0 = 3;

                c.RA = 2149340464;
                SetStep_are(c, m);

            }
            else
            {

                c.A0 = 7;
                c.RA = 2149340480;
                SetStep_are(c, m);
            }
            goto L_0x80112148;

            // Stages on offset 46: stage 0 animates and calls SetSubStep_are with 1 through the
            // shared label. Stage 1 animates, calls SetSubStep_are with 2 when the animation is
            // done, and calls PlaySfxPositional_are with 1723 on any call where offset 80 equals
            // 28. Stage 2 animates and, when done, requests step 6 and clears byte 141.
            L_0x80112008:

            c.V1 = memory.ReadU16((c.S1 + 46));
            c.V0 = 1;

            if (c.V1 == c.V0)
            {

                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                goto L_0x8011204C;
            }
            else
            {

                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                if (c.V0 != 0)
                {

                    if (c.V1 != 0)
                    {

                        goto L_0x80112148;
                    }
                }
                else
                {

                    c.V0 = 2;

                    if (c.V1 == c.V0)
                    {

                        goto L_0x8011208C;
                    }
                    else
                    {

                        goto L_0x80112148;
                    }
                }
            }

            c.A0 = 2149056512;
            c.A0 += 7976;
            c.A1 = c.S1;
            c.RA = 2149340564;
            AnimateEntity_are(c, m);

            if (c.V0 != 0)
            {

                goto L_0x80112148;
            }
            L_0x8011203C:

            c.A0 = 1;
            c.RA = 2149340580;
            SetSubStep_are(c, m);

            goto L_0x80112148;

            L_0x8011204C:

            c.A0 = 2149056512;
            c.A0 += 7888;
            c.A1 = c.S1;
            c.RA = 2149340604;
            AnimateEntity_are(c, m);

            if (c.V0 == 0)
            {

                c.A0 = 2;
                c.RA = 2149340620;
                SetSubStep_are(c, m);
            }

            c.V1 = memory.ReadU32((c.S1 + 80));
            c.V0 = 28;

            if (c.V1 != c.V0)
            {

                goto L_0x80112148;
            }

            c.A0 = 1723;
            c.RA = 2149340644;
            PlaySfxPositional_are(c, m);

            goto L_0x80112148;

            L_0x8011208C:

            c.A0 = 2149056512;
            c.A0 += 7956;
            c.A1 = c.S1;
            c.RA = 2149340668;
            AnimateEntity_are(c, m);

            if (c.V0 != 0)
            {

                goto L_0x80112148;
            }

            c.A0 = 6;
            c.RA = 2149340684;
            SetStep_are(c, m);

            memory.WriteU8((c.S1 + 141), (byte)0);

            goto L_0x80112148;

            // Waits for byte 140 to become nonzero; that byte is written through the offset 136
            // pointer in the handlers at 80111DBC and 801120F8. The handler then clears the byte,
            // requests step 6 and sets byte 141 to 1.
            L_0x8011206C:

            c.V0 = memory.ReadU8((c.S1 + 140));

            if (c.V0 == 0)
            {

                c.A0 = 6;

                goto L_0x80112148;
            }
            else
            {

                c.A0 = 6;

                memory.WriteU8((c.S1 + 140), (byte)0);
            }

            c.RA = 2149340716;
            SetStep_are(c, m);

            c.V0 = 1;
            memory.WriteU8((c.S1 + 141), (byte)c.V0);

            goto L_0x80112148;

            // Calls PlaySfxPositional_are with 1664, then tries AllocEntity_are on another address
            // pair 6016 bytes apart. On success, it creates a record with 2 and sets that record's
            // offset 48 to 2. Offsets 86 and 60 are cleared and step 9 is requested whether or not
            // the allocation succeeded.
            L_0x801120C0:

            c.A0 = 1664;

            c.RA = 2149340736;
            PlaySfxPositional_are(c, m);

            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = (c.A0 + 6016);

            c.RA = 2149340752;
            AllocEntity_are(c, m);

            c.S2 = c.V0;

            if (c.S2 == 0)
            {

                c.A0 = 2;
            }
            else
            {

                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149340776;
                CreateEntityFromEntity_are(c, m);

                c.V0 = 2;
                memory.WriteU16((c.S2 + 48), (ushort)c.V0);
            }
            c.A0 = 9;
            memory.WriteU16((c.S1 + 86), (ushort)0);
            memory.WriteU16((c.S1 + 60), (ushort)0);
            c.RA = 2149340800;
            SetStep_are(c, m);

            goto L_0x80112148;

            // Keeps this record alive while the record at offset 136 has 41 at offset 38 and bit
            // 0x100 of its offset 52 clear, and writes 1 to that record's byte 140 on each such
            // call. Otherwise this record is destroyed, and the tail refresh is skipped in favour
            // of the epilogue.
            L_0x801120F8:

            c.S2 = memory.ReadU32((c.S1 + 136));
            c.V1 = memory.ReadU16((c.S2 + 38));
            c.V0 = 41;

            if (c.V1 == c.V0)
            {

                c.V0 = memory.ReadU32((c.S2 + 52));
                c.V0 &= 0x100;

                if (c.V0 == 0)
                {

                    c.V0 = 1;

                    goto L_0x80112144;
                }

                c.V0 = 1;
            }

            c.A0 = c.S1;
            c.RA = 2149340860;
            DestroyEntity_are(c, m);

            goto L_0x80111E18;

            L_0x80112144:

            memory.WriteU8((c.S2 + 140), (byte)c.V0);
            // Shared tail: the signed value at offset 86 picks one of three 8-byte records from a
            // fixed table. Below 24 it picks the first, 24 to 26 the second, and 27 and above the
            // third, so the 26 set during setup selects the second and 0 or 1 select the first.
            L_0x80112148:

            c.A0 = (uint)(short)memory.ReadU16((c.S1 + 86));
            c.V1 = 2149056512;
            c.V1 = c.V1 + 8024;
            c.V0 = ((int)c.A0 < 24) ? 1u : 0u;

            if (c.V0 != 0)
            {

                c.V0 = ((int)c.A0 < 27) ? 1u : 0u;
            }
            else
            {

                c.V0 = ((int)c.A0 < 27) ? 1u : 0u;

                c.V1 = c.V1 + 8;
            }

            if (c.V0 == 0)
            {

                c.V1 = c.V1 + 8;
            }
            // Halfwords at record offsets 0 and 2 go to offsets 16 and 18, and the bytes at record
            // offsets 4 and 6 go to offsets 70 and 71.
            c.V0 = memory.ReadU16((c.V1));
            c.V1 = c.V1 + 2;
            memory.WriteU16((c.S1 + 16), (ushort)c.V0);
            c.V0 = memory.ReadU16((c.V1));
            c.V1 = c.V1 + 2;
            memory.WriteU16((c.S1 + 18), (ushort)c.V0);
            c.V0 = memory.ReadU8((c.V1));
            memory.WriteU8((c.S1 + 70), (byte)c.V0);
            c.V0 = memory.ReadU8((c.V1 + 2));
            memory.WriteU8((c.S1 + 71), (byte)c.V0);
            // Epilogue: reloads RA and S0 to S4 from the slots they were saved to and releases the
            // 40-byte frame.
            L_0x80111E18:

            c.RA = memory.ReadU32((c.SP + 36));
            c.S4 = memory.ReadU32((c.SP + 32));
            c.S3 = memory.ReadU32((c.SP + 28));
            c.S2 = memory.ReadU32((c.SP + 24));
            c.S1 = memory.ReadU32((c.SP + 20));
            c.S0 = memory.ReadU32((c.SP + 16));
            c.SP = (uint)((int)c.SP + 40);
            return;
        }

    }
}
