/*
 * Runs one frame of a state machine for the entity whose address arrives in A0. The step number is
 * the 16-bit value at entity offset 44, and steps 0 to 12 are looked up in a jump table of code
 * addresses. The blocks share a chain of 52-byte records: the head pointer is stored at entity
 * offset 124, and each record's first word links to the next. The blocks fill record fields, pass
 * a patched copy of a 92-byte global block to SetDrawEnv, project four vertices through the GTE,
 * fade colour bytes toward a table and spawn child entities. Most blocks bump the step when their
 * work is done, and several fall straight into the next block in the same frame. RA and S0 to S6
 * are saved in a 224-byte stack frame and restored at Exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_st0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityCutscenePhotograph(CpuContext c, IMemory m)
        {
            // PSMemory is needed for the unaligned ReadWordLeft/Right and WriteWordLeft/Right
            // calls used later; the explicit cast throws if m is some other IMemory
            // implementation.
            PSMemory backing = ((PSMemory)m);
            // The frame is 224 bytes. Saved registers sit at SP+192 to SP+220. SP+16 to SP+175 is
            // scratch space for the draw-environment copy, the rotation angles, the translation
            // vector and the matrix.
            c.SP = c.SP - 224u;
            backing.WriteU32(c.SP + 204u, c.S3);
            // S3 holds the entity address for the whole method, because A0 is reused as an
            // argument for every call.
            c.S3 = c.A0;
            // These three global stores happen on every frame, before the step is examined,
            // whichever block runs.
            c.V0 = 4u;
            backing.WriteU32(c.SP + 220u, c.RA);
            backing.WriteU32(c.SP + 216u, c.S6);
            backing.WriteU32(c.SP + 212u, c.S5);
            backing.WriteU32(c.SP + 208u, c.S4);
            backing.WriteU32(c.SP + 200u, c.S2);
            backing.WriteU32(c.SP + 196u, c.S1);
            backing.WriteU32(c.SP + 192u, c.S0);
            c.At = 2147942400u;
            backing.WriteU32(c.At + 12028u, c.V0);
            c.At = 2147942400u;
            backing.WriteU32(c.At + 12020u, 0u);
            // The step is read unsigned from entity offset 44; every block that advances it writes
            // back the incremented 16-bit value.
            c.V1 = ((uint)(backing.ReadU16(c.S3 + 44u)));
            c.At = 2147745792u;
            backing.WriteU32(c.At - 14152u, 0u);
            // The compare is unsigned, so any step from 13 to 65535 skips the table and exits with
            // only the global stores done.
            c.V0 = c.V1 < 13u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                // The shift is repeated on both paths; only the table path below uses its result.
                c.V0 = c.V1 << 2;
                goto Exit;
            }
            // Each table entry is a 4-byte code address. For example, step 3 becomes offset 12,
            // read at the table base plus 31996 plus 12.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = ((uint)(backing.ReadU32(c.At + 31996u)));

            // Each listed address maps to one label below. Any other address is run through
            // Dispatcher.Call, and the method returns right after it without passing through Exit.
            switch (c.V0)
            {
                case 2149300176u: goto L0;
                case 2149300324u: goto L1;
                case 2149300600u: goto L2;
                case 2149300836u: goto L3;
                case 2149301364u: goto L4;
                case 2149301736u: goto L5;
                case 2149302084u: goto L7;
                case 2149302584u: goto L10;
                case 2149302992u: goto L11;
                case 2149303200u: goto L12;
                case 2149303328u: goto L15;
                case 2149303440u: goto L16;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // Sets up the entity from the descriptor at this fixed address. It then calls the
            // routine whose address is stored in a global word, with A0 = 4 and A1 = 8, to get a
            // record index back in V0.
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1492u;
            // RA is loaded with the return address the called code would see, here and before
            // every later call.
            c.RA = 2149300192u;

            InitializeEntity_st0(c, m);
            c.A0 = 4u;

            c.V0 = 2147745792u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 14408u)));
            c.A1 = 8u;
            c.RA = 2149300216u;

            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits, so a returned 0xFFFF becomes -1
            // and signals failure.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = uint.MaxValue;
            // On failure the step is set to 0 and the method exits, so the same request is made
            // again on the next frame.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                backing.WriteU16(c.S3 + 44u, 0);
                goto Exit;
            }
            // These shifts and adds compute index × 52 as ((i×2 + i)×4 + i)×4. For index 2 that is
            // ((4 + 2)×4 + 2)×4 = 104 bytes past the record array base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = ((uint)(backing.ReadU32(c.S3 + 52u)));
            c.V1 = 8388608u;
            // The index goes to entity offset 100 and the head record's address to offset 124;
            // every later block reads offset 124 to find the chain.
            backing.WriteU32(c.S3 + 100u, c.A0);
            backing.WriteU32(c.S3 + 124u, c.S1);
            // Sets bit 23 (8388608) of the word at entity offset 52; both branches write it.
            c.V0 = c.V0 | c.V1;
            if (c.S1 == 0u)
            {
                backing.WriteU32(c.S3 + 52u, c.V0);
            }
            else
            {
                backing.WriteU32(c.S3 + 52u, c.V0);
                c.V0 = 8u;
                // Walks the chain through each record's first word, writing 8 to offset 50 of
                // every record until a zero link ends the walk.
                do
                {
                    Interrupts.Poll(c, m);
                    backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
                    c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
                } while (c.S1 != 0u);
            }

            // Reached by fall-through after a successful request, so this setup also runs in that
            // same frame.
            L1:
            c.A3 = c.SP + 24u;
            c.V0 = 2147942400u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 15492u)));
            // S1 is the head record, taken from entity offset 124.
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
                c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
                c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
                c.A1 = ((uint)(backing.ReadU32(c.A2 + 12u)));
                backing.WriteU32(c.A3 + 0u, c.V0);
                backing.WriteU32(c.A3 + 4u, c.V1);
                backing.WriteU32(c.A3 + 8u, c.A0);
                backing.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
            c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
            backing.WriteU32(c.A3 + 0u, c.V0);
            backing.WriteU32(c.A3 + 4u, c.V1);
            backing.WriteU32(c.A3 + 8u, c.A0);
            // SP+32 holds source offset 12 of the copied block. It is sign-extended; any nonzero
            // value selects 260 and zero selects 256, and the choice is stored at record offset
            // 26.
            c.V0 = ((uint)((short)(backing.ReadU16(c.SP + 32u))));
            if (c.V0 != 0u)
            {
                c.V0 = 260u;
            }
            else
            {
                c.V0 = 260u;
                c.V0 = 256u;
            }
            backing.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            // Sets the head record's four corners. Each corner is a halfword pair at offsets 8,
            // 20, 32 and 44, followed by a byte pair at 12, 24, 36 and 48. Both the halfwords and
            // the bytes get x from 0 to 255 and y from 12 to 236.
            c.V0 = 255u;
            backing.WriteU8(c.S1 + 48u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = 12u;
            backing.WriteU8(c.S1 + 25u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 236u;
            backing.WriteU8(c.S1 + 49u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 37u, (byte)(c.V0));
            c.V0 = 255u;
            backing.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = 12u;
            backing.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = 236u;
            backing.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            // Bytes 4 to 6 are set to 128. The whole word at offset 4, including the unchanged
            // byte 7, is then read three times and copied to offsets 16, 28 and 40, so all four
            // colour words match.
            c.V0 = 128u;
            backing.WriteU8(c.S1 + 6u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 5u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 4u, (byte)(c.V0));
            c.V1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            // Stores 504 at offset 38 and 1028 at offset 50; other blocks write different values
            // to these two fields.
            c.V0 = 504u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 1028u;
            backing.WriteU8(c.S1 + 36u, 0);
            backing.WriteU8(c.S1 + 12u, 0);
            backing.WriteU16(c.S1 + 32u, 0);
            backing.WriteU16(c.S1 + 8u, 0);
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            backing.WriteU32(c.S1 + 16u, c.V1);
            backing.WriteU32(c.S1 + 28u, c.A0);
            backing.WriteU32(c.S1 + 40u, c.A1);
            // The step advances, and execution then falls into the next block in the same frame.
            c.V0 = ((uint)(backing.ReadU16(c.S3 + 44u)));
            c.V0 = c.V0 + 1u;
            backing.WriteU16(c.S3 + 44u, (ushort)(c.V0));

            // Repeats the 92-byte copy and the offset-26 choice from the block above; both are
            // done on every frame this step runs.
            L2:
            c.A3 = c.SP + 24u;
            c.V0 = 2147942400u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 15492u)));
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
                c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
                c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
                c.A1 = ((uint)(backing.ReadU32(c.A2 + 12u)));
                backing.WriteU32(c.A3 + 0u, c.V0);
                backing.WriteU32(c.A3 + 4u, c.V1);
                backing.WriteU32(c.A3 + 8u, c.A0);
                backing.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
            c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
            backing.WriteU32(c.A3 + 0u, c.V0);
            backing.WriteU32(c.A3 + 4u, c.V1);
            backing.WriteU32(c.A3 + 8u, c.A0);
            c.V0 = ((uint)((short)(backing.ReadU16(c.SP + 32u))));
            if (c.V0 != 0u)
            {
                c.V0 = 260u;
            }
            else
            {
                c.V0 = 260u;
                c.V0 = 256u;
            }
            backing.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            // Fade: S4 starts at 1 and is cleared if any byte has not yet passed its target. Each
            // of the head record's four colour words (offsets 4, 16, 28, 40) has its three bytes
            // compared with the next three bytes of a 12-byte target table.
            c.S4 = 1u;
            c.T1 = 2149056512u;
            c.T1 = c.T1 + 9272u;
            c.A0 = c.S1 + 4u;
            c.S2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = c.A0;
                c.A3 = c.T1;
                c.T0 = c.A0 + 3u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each byte is lowered by 1. If the result is below its target (signed
                    // compare), the target is written instead; otherwise the lowered value is kept
                    // and S4 is cleared. Bytes already under their target therefore jump straight
                    // up to it. Example, target 128 starting at 130: 129, then 128 (not below, S4
                    // = 0), then 127 is replaced by 128 and the byte counts as done.
                    c.V1 = ((uint)(backing.ReadU8(c.A2 + 0u)));
                    c.A1 = ((uint)(backing.ReadU8(c.A3 + 0u)));
                    c.V1 = c.V1 - 1u;
                    c.V0 = (((int)(c.V1) < (int)(c.A1)) ? 1u : 0u);
                    if (c.V0 != 0u)
                    {
                        c.V1 = c.A1;
                    }
                    else
                    {
                        c.S4 = 0u;
                    }
                    backing.WriteU8(c.A2 + 0u, (byte)(c.V1));
                    c.A2 = c.A2 + 1u;
                    c.V0 = (((int)(c.A2) < (int)(c.T0)) ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                // After three bytes the inner pointer has moved only twice; this extra step,
                // together with the 12-byte record stride, keeps the table and the record's colour
                // words in line.
                c.A3 = c.A3 + 1u;
                c.S2 = c.S2 + 1u;
                c.V0 = (((int)(c.S2) < 4) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 12u;
            }
            c.A0 = c.A0 + 12u;
            // The step advances only when no byte cleared S4; otherwise the method exits and the
            // fade continues on the next frame.
            if (c.S4 != 0u)
            {
                goto L14;
            }
            goto Exit;

            // Works on the second record. It repeats the 92-byte copy, then sets positions from 6
            // to 249 in x and 18 to 230 in y, byte 7 to 4 and offset 38 to 507.
            L3:
            c.A3 = c.SP + 24u;
            c.V0 = 2147942400u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 15492u)));
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
                c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
                c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
                c.A1 = ((uint)(backing.ReadU32(c.A2 + 12u)));
                backing.WriteU32(c.A3 + 0u, c.V0);
                backing.WriteU32(c.A3 + 4u, c.V1);
                backing.WriteU32(c.A3 + 8u, c.A0);
                backing.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
            c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
            backing.WriteU32(c.A3 + 0u, c.V0);
            backing.WriteU32(c.A3 + 4u, c.V1);
            backing.WriteU32(c.A3 + 8u, c.A0);
            c.V0 = ((uint)((short)(backing.ReadU16(c.SP + 32u))));
            if (c.V0 != 0u)
            {
                c.V0 = 260u;
            }
            else
            {
                c.V0 = 260u;
                c.V0 = 256u;
            }
            backing.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            c.V0 = 4u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.V0));
            c.V0 = 6u;
            backing.WriteU8(c.S1 + 36u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 12u, (byte)(c.V0));
            c.V0 = 249u;
            backing.WriteU8(c.S1 + 48u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = 18u;
            backing.WriteU8(c.S1 + 25u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 230u;
            backing.WriteU8(c.S1 + 49u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 37u, (byte)(c.V0));
            c.V0 = 6u;
            backing.WriteU16(c.S1 + 32u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 8u, (ushort)(c.V0));
            c.V0 = 249u;
            backing.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = 18u;
            backing.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = 230u;
            backing.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            // S4 keeps the address of a global word holding a code address. That code is called
            // here and again below, each time with the next record in A0.
            c.V0 = 507u;
            c.S4 = 2147745792u;
            c.S4 = c.S4 - 14340u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 50u, 0);
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = ((uint)(backing.ReadU32(c.S4 + 0u)));
            c.A0 = c.S1;
            c.RA = 2149301100u;

            Dispatcher.Call(c, m, c.V0);
            c.A3 = c.V0;
            // A zero result goes to L8, which calls SetStep_st0 with 12. On nonzero, the third
            // record's byte 7 becomes 7 and the returned value is kept as SetDrawEnv's first
            // argument.
            if (c.A3 == 0u)
            {
                c.S2 = 7u;
                goto L8;
            }
            c.S2 = 7u;
            c.V0 = 1u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.S2));
            // Patches the local copy before SetDrawEnv: byte 48 = 1, bytes 49 to 51 = 112, 112,
            // 96, and byte 46 = 0.
            backing.WriteU8(c.SP + 48u, (byte)(c.V0));
            c.V0 = 112u;
            backing.WriteU8(c.SP + 49u, (byte)(c.V0));
            backing.WriteU8(c.SP + 50u, (byte)(c.V0));
            c.V0 = 96u;
            c.S0 = 256u;
            backing.WriteU8(c.SP + 51u, (byte)(c.V0));
            backing.WriteU8(c.SP + 46u, 0);
            // Halfwords 0, 256, 256, 256 are built at SP+16 and moved as two unaligned words
            // (left/right pairs) to SP+24, the first eight bytes of the copy. SP+32 and SP+34 then
            // get 0 and 256.
            backing.WriteU16(c.SP + 16u, 0);
            backing.WriteU16(c.SP + 18u, ((ushort)(c.S0)));
            backing.WriteU16(c.SP + 20u, ((ushort)(c.S0)));
            backing.WriteU16(c.SP + 22u, ((ushort)(c.S0)));
            c.V0 = backing.ReadWordLeft(c.V0, c.SP + 19u);
            c.V0 = backing.ReadWordRight(c.V0, c.SP + 16u);
            c.V1 = backing.ReadWordLeft(c.V1, c.SP + 23u);
            c.V1 = backing.ReadWordRight(c.V1, c.SP + 20u);
            backing.WriteWordLeft(c.SP + 27u, c.V0);
            backing.WriteWordRight(c.SP + 24u, c.V0);
            backing.WriteWordLeft(c.SP + 31u, c.V1);
            backing.WriteWordRight(c.SP + 28u, c.V1);
            c.A0 = c.A3;
            c.A1 = c.SP + 24u;
            backing.WriteU16(c.SP + 32u, 0);
            backing.WriteU16(c.SP + 34u, ((ushort)(c.S0)));
            c.RA = 2149301220u;

            // SetDrawEnv receives A0 = the value returned by the call above and A1 = SP+24.
            SoTN_main.SetDrawEnv(c, m);
            // The third record's offset 38 becomes 506 and its offset 50 zero; the same call is
            // then made for the fourth record.
            c.V0 = 506u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 50u, 0);
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = ((uint)(backing.ReadU32(c.S4 + 0u)));
            c.A0 = c.S1;
            c.RA = 2149301252u;

            Dispatcher.Call(c, m, c.V0);
            // A zero result again goes to L8; the 508 loaded on that path is not used there.
            if (c.V0 == 0u)
            {
                c.V0 = 508u;
                goto L8;
            }
            // Fourth record: offset 38 = 508, byte 7 = 7, offset 50 = 2048. Fifth record: byte 7 =
            // 3, colour bytes 8, a 0-to-256 square of positions and offset 38 = 505. V0 = 49 and
            // the colour word in V1, A0 and A1 are stored by L13.
            c.V0 = 508u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 2048u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.S2));
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 3u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.V0));
            c.V0 = 8u;
            backing.WriteU8(c.S1 + 6u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 5u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 4u, (byte)(c.V0));
            c.V1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.V0 = 505u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 49u;
            backing.WriteU16(c.S1 + 32u, 0);
            backing.WriteU16(c.S1 + 8u, 0);
            backing.WriteU16(c.S1 + 44u, (ushort)(c.S0));
            backing.WriteU16(c.S1 + 20u, (ushort)(c.S0));
            backing.WriteU16(c.S1 + 22u, 0);
            backing.WriteU16(c.S1 + 10u, 0);
            backing.WriteU16(c.S1 + 46u, (ushort)(c.S0));
            backing.WriteU16(c.S1 + 34u, (ushort)(c.S0));
            // L13 stores offset 50 and the three colour words, and L14 then advances the step.
            goto L13;

            // Starts at the second record, writes 8 to its offset 50, then moves on to the third.
            L4:
            c.S2 = 0u;
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.V1 = 4u;
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 8u;
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.S2 = c.S2 + 1u;
            // Runs for two records, the third and fourth. For each, the word at record offset 16
            // is used as an address and a zero word is stored there, and byte 7 is set to 4. S2
            // goes from 1 to 2, and the second pass breaks.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A3 = ((uint)(backing.ReadU32(c.S1 + 16u)));
                c.V0 = (((int)(c.S2) < 2) ? 1u : 0u);
                backing.WriteU32(c.A3 + 0u, 0);
                backing.WriteU8(c.S1 + 7u, (byte)(c.V1));
                c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13460u;
            c.S2 = 1u;
            // S1 now points at the fifth record, whose offset 50 becomes 8. The head record is
            // then reset to the same layout as the first setup, but with 272 at offset 26, 505 at
            // offset 38 and 0 at offset 50.
            c.V0 = 8u;
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.V0 = 272u;
            backing.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            c.V0 = 255u;
            backing.WriteU8(c.S1 + 48u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = 12u;
            backing.WriteU8(c.S1 + 25u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 236u;
            backing.WriteU8(c.S1 + 49u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 37u, (byte)(c.V0));
            c.V0 = 255u;
            backing.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = 12u;
            backing.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = 236u;
            backing.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            c.V0 = 128u;
            backing.WriteU8(c.S1 + 6u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 5u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 4u, (byte)(c.V0));
            c.V1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.V0 = 505u;
            backing.WriteU8(c.S1 + 36u, 0);
            backing.WriteU8(c.S1 + 12u, 0);
            backing.WriteU16(c.S1 + 32u, 0);
            backing.WriteU16(c.S1 + 8u, 0);
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 50u, 0);
            backing.WriteU32(c.S1 + 16u, c.V1);
            backing.WriteU32(c.S1 + 28u, c.A0);
            backing.WriteU32(c.S1 + 40u, c.A1);
            // Destroys entity slots of 188 bytes each, starting at the global base plus 13460 and
            // skipping the current entity. S2 starts at 1 and the loop stops when it reaches 256,
            // so 255 slots are visited.
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.S0 == c.S3)
                {
                    c.S2 = c.S2 + 1u;
                }
                else
                {
                    c.S2 = c.S2 + 1u;
                    c.A0 = c.S0;
                    c.RA = 2149301612u;

                    DestroyEntity_st0(c, m);
                }
                c.V0 = (((int)(c.S2) < 256) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
            // Sets two global halfwords to 240 and three to zero. It also prepares the entity for
            // the next block: offset 30, used below as the third rotation angle, and offset 140,
            // the depth offset, go to zero, and offset 128 gets a 32-frame wait.
            c.V0 = 240u;
            c.At = 2147745792u;
            backing.WriteU16(c.At - 13550u, (ushort)(c.V0));
            c.At = 2147811328u;
            backing.WriteU16(c.At + 17158u, (ushort)(c.V0));
            c.V0 = 256u;
            c.At = 2147942400u;
            backing.WriteU16(c.At + 13356u, 0);
            c.At = 2147745792u;
            backing.WriteU16(c.At - 13554u, 0);
            c.At = 2147811328u;
            backing.WriteU16(c.At + 17154u, 0);
            backing.WriteU16(c.S3 + 26u, (ushort)(c.V0));
            c.V0 = 32u;
            backing.WriteU16(c.S3 + 30u, 0);
            backing.WriteU16(c.S3 + 140u, 0);
            backing.WriteU16(c.S3 + 128u, (ushort)(c.V0));
            // Calls the code address stored in this global with A0 = 1620; L10 calls the same
            // global with 2238. The step then advances and execution falls into L5.
            c.V1 = 2147745792u;
            c.V1 = ((uint)(backing.ReadU32(c.V1 - 14372u)));
            c.V0 = 5u;
            c.At = 2147745792u;
            backing.WriteU32(c.At - 14524u, c.V0);
            c.A0 = 1620u;
            c.RA = 2149301720u;

            Dispatcher.Call(c, m, c.V1);
            c.V0 = ((uint)(backing.ReadU16(c.S3 + 44u)));
            c.V0 = c.V0 + 1u;
            backing.WriteU16(c.S3 + 44u, (ushort)(c.V0));

            // Clears six global bytes on every frame of this step, before projecting.
            L5:
            c.At = 2147745792u;
            backing.WriteU8(c.At - 13531u, 0);
            c.At = 2147745792u;
            backing.WriteU8(c.At - 13530u, 0);
            c.At = 2147745792u;
            backing.WriteU8(c.At - 13529u, 0);
            c.At = 2147811328u;
            backing.WriteU8(c.At + 17177u, 0);
            c.At = 2147811328u;
            backing.WriteU8(c.At + 17178u, 0);
            c.At = 2147811328u;
            backing.WriteU8(c.At + 17179u, 0);
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            // Sets the geometry screen distance to 1024 and the offset to (128, 128) for the
            // projection below.
            c.A0 = 1024u;
            c.RA = 2149301796u;

            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128u;
            c.A1 = 128u;
            c.RA = 2149301808u;

            SoTN_main.SetGeomOffset(c, m);
            // The angles (0, 0, entity offset 30) at SP+120 go to RotMatrix, which fills the
            // matrix at SP+144; SetRotMatrix then loads it.
            c.A0 = c.SP + 120u;
            c.S0 = c.SP + 144u;
            backing.WriteU16(c.SP + 120u, 0);
            backing.WriteU16(c.SP + 122u, 0);
            c.V0 = ((uint)(backing.ReadU16(c.S3 + 30u)));
            c.A1 = c.S0;
            backing.WriteU16(c.SP + 124u, (ushort)(c.V0));
            c.RA = 2149301840u;

            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149301848u;

            SoTN_main.SetRotMatrix(c, m);
            // The translation at SP+128 is (0, 0, 1024 + signed entity offset 140); the first
            // store of 1024 at SP+136 is overwritten with the sum. TransMatrix writes it into the
            // matrix at SP+144, and SetTransMatrix loads it.
            c.A0 = c.S0;
            c.V0 = 1024u;
            backing.WriteU32(c.SP + 128u, 0);
            backing.WriteU32(c.SP + 132u, 0);
            backing.WriteU32(c.SP + 136u, c.V0);
            c.V0 = ((uint)((short)(backing.ReadU16(c.S3 + 140u))));
            c.A1 = c.SP + 128u;
            c.V0 = c.V0 + 1024u;
            backing.WriteU32(c.SP + 136u, c.V0);
            c.RA = 2149301888u;

            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149301896u;

            SoTN_main.SetTransMatrix(c, m);
            // Three 8-byte vertices from a fixed table go into GTE data registers 0 to 5, and one
            // RTPT projects them. The screen XY results in registers 12, 13 and 14 become the head
            // record's positions at offsets 8, 20 and 32.
            c.T5 = 2149056512u;
            c.T5 = c.T5 + 9276u;
            c.T6 = 2149056512u;
            c.T6 = c.T6 + 9284u;
            c.T4 = 2149056512u;
            c.T4 = c.T4 + 9292u;
            uint vertex0Xy = backing.ReadU32(c.T5 + 0u);
            Gte.Write(0, vertex0Xy);
            uint vertex0Z = backing.ReadU32(c.T5 + 4u);
            Gte.Write(1, vertex0Z);
            uint vertex1Xy = backing.ReadU32(c.T6 + 0u);
            Gte.Write(2, vertex1Xy);
            uint vertex1Z = backing.ReadU32(c.T6 + 4u);
            Gte.Write(3, vertex1Z);
            uint vertex2Xy = backing.ReadU32(c.T4 + 0u);
            Gte.Write(4, vertex2Xy);
            uint vertex2Z = backing.ReadU32(c.T4 + 4u);
            Gte.Write(5, vertex2Z);
            Gte.Rtpt(12, false);
            uint screen0 = Gte.Read(12);
            backing.WriteU32(c.S1 + 8u, screen0);
            uint screen1 = Gte.Read(13);
            backing.WriteU32(c.S1 + 20u, screen1);
            uint screen2 = Gte.Read(14);
            backing.WriteU32(c.S1 + 32u, screen2);
            // The fourth vertex goes through RTPS alone; its result lands in register 14 and is
            // stored at offset 44.
            c.T5 = 2149056512u;
            c.T5 = c.T5 + 9300u;
            uint vertex3Xy = backing.ReadU32(c.T5 + 0u);
            Gte.Write(0, vertex3Xy);
            uint vertex3Z = backing.ReadU32(c.T5 + 4u);
            Gte.Write(1, vertex3Z);
            Gte.Rtps(12, false);
            c.V0 = c.S1 + 44u;
            uint screen3 = Gte.Read(14);
            backing.WriteU32(c.V0, screen3);
            // While the wait counter at offset 128 is nonzero, it only counts down. After that,
            // each frame adds 2 to the angle at offset 30 and 8 to the depth at offset 140.
            c.V0 = ((uint)((short)(backing.ReadU16(c.S3 + 128u))));
            if (c.V0 != 0u)
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                backing.WriteU16(c.S3 + 128u, (ushort)(c.V0));
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = ((uint)(backing.ReadU16(c.S3 + 30u)));
                c.V1 = ((uint)(backing.ReadU16(c.S3 + 140u)));
                c.V0 = c.V0 + 2u;
                c.V1 = c.V1 + 8u;
                backing.WriteU16(c.S3 + 30u, (ushort)(c.V0));
                backing.WriteU16(c.S3 + 140u, (ushort)(c.V1));
            }
            // The step advances once the depth reaches 1537 or more. Starting from 0 at 8 per
            // frame, the depth is 1536 after 192 moving frames and the method still exits; the
            // 193rd frame reaches 1544 and advances.
            c.V0 = ((uint)((short)(backing.ReadU16(c.S3 + 140u))));
            c.V0 = (((int)(c.V0) < 1537) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                goto Exit;
            }
            goto L14;

            // Works on the second record again: the 92-byte copy, the offset-26 choice, byte 7 =
            // 4, positions from 0 to 255 by 12 to 236, and offset 38 = 507. S4 = 255, and S6 holds
            // the address of the global code word called for the later records.
            L7:
            c.A3 = c.SP + 24u;
            c.V0 = 2147942400u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 15492u)));
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
                c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
                c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
                c.A1 = ((uint)(backing.ReadU32(c.A2 + 12u)));
                backing.WriteU32(c.A3 + 0u, c.V0);
                backing.WriteU32(c.A3 + 4u, c.V1);
                backing.WriteU32(c.A3 + 8u, c.A0);
                backing.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
            c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
            backing.WriteU32(c.A3 + 0u, c.V0);
            backing.WriteU32(c.A3 + 4u, c.V1);
            backing.WriteU32(c.A3 + 8u, c.A0);
            c.V0 = ((uint)((short)(backing.ReadU16(c.SP + 32u))));
            if (c.V0 != 0u)
            {
                c.V0 = 260u;
            }
            else
            {
                c.V0 = 260u;
                c.V0 = 256u;
            }
            backing.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            c.V0 = 4u;
            c.S4 = 255u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.V0));
            c.V0 = 12u;
            backing.WriteU8(c.S1 + 25u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 236u;
            backing.WriteU8(c.S1 + 49u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 37u, (byte)(c.V0));
            c.V0 = 255u;
            backing.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = 12u;
            backing.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = 236u;
            backing.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            c.V0 = 507u;
            c.S6 = 2147745792u;
            c.S6 = c.S6 - 14340u;
            backing.WriteU8(c.S1 + 36u, 0);
            backing.WriteU8(c.S1 + 12u, 0);
            backing.WriteU8(c.S1 + 48u, (byte)(c.S4));
            backing.WriteU8(c.S1 + 24u, (byte)(c.S4));
            backing.WriteU16(c.S1 + 32u, 0);
            backing.WriteU16(c.S1 + 8u, 0);
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 50u, 0);
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = ((uint)(backing.ReadU32(c.S6 + 0u)));
            c.A0 = c.S1;
            c.RA = 2149302340u;

            // The call is made with the third record. A zero result skips to L8. Nonzero sets its
            // byte 7 to 7 and patches the local copy before SetDrawEnv: bytes 48 = 1, 49 to 51 =
            // 8, 46 = 1, and the 0/256 rectangle.
            Dispatcher.Call(c, m, c.V0);
            c.A3 = c.V0;
            if (c.A3 == 0u)
            {
                c.S5 = 7u;
            }
            else
            {
                c.S5 = 7u;
                c.S2 = 1u;
                c.S0 = 8u;
                c.V0 = 256u;
                backing.WriteU8(c.S1 + 7u, (byte)(c.S5));
                backing.WriteU8(c.SP + 48u, (byte)(c.S2));
                backing.WriteU8(c.SP + 49u, (byte)(c.S0));
                backing.WriteU8(c.SP + 50u, (byte)(c.S0));
                backing.WriteU8(c.SP + 51u, (byte)(c.S0));
                backing.WriteU8(c.SP + 46u, (byte)(c.S2));
                backing.WriteU16(c.SP + 16u, 0);
                backing.WriteU16(c.SP + 18u, ((ushort)(c.V0)));
                backing.WriteU16(c.SP + 20u, ((ushort)(c.V0)));
                backing.WriteU16(c.SP + 22u, ((ushort)(c.V0)));
                c.V1 = backing.ReadWordLeft(c.V1, c.SP + 19u);
                c.V1 = backing.ReadWordRight(c.V1, c.SP + 16u);
                c.A0 = backing.ReadWordLeft(c.A0, c.SP + 23u);
                c.A0 = backing.ReadWordRight(c.A0, c.SP + 20u);
                backing.WriteWordLeft(c.SP + 27u, c.V1);
                backing.WriteWordRight(c.SP + 24u, c.V1);
                backing.WriteWordLeft(c.SP + 31u, c.A0);
                backing.WriteWordRight(c.SP + 28u, c.A0);
                c.A0 = c.A3;
                c.A1 = c.SP + 24u;
                backing.WriteU16(c.SP + 32u, 0);
                backing.WriteU16(c.SP + 34u, ((ushort)(c.V0)));
                c.RA = 2149302456u;

                SoTN_main.SetDrawEnv(c, m);
                c.V0 = 506u;
                backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                backing.WriteU16(c.S1 + 50u, 0);
                c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
                c.V0 = ((uint)(backing.ReadU32(c.S6 + 0u)));
                c.A0 = c.S1;
                c.RA = 2149302488u;

                Dispatcher.Call(c, m, c.V0);
                // A nonzero result for the fourth record continues at L9 with 509; zero falls into
                // L8.
                if (c.V0 != 0u)
                {
                    c.V0 = 509u;
                    goto L9;
                }
                c.V0 = 509u;
            }

            // Both failure paths of the two record-setup blocks end here: SetStep_st0 gets 12, and
            // the method exits without advancing the step itself.
            L8:
            c.A0 = 12u;
            c.RA = 2149302504u;

            SetStep_st0(c, m);
            goto Exit;

            // Fourth record: offset 38 = 509, byte 7 = 7, offset 50 = 2048. Fifth record: offset
            // 38 = 508, byte 7 = 1, positions (0, 0) with bytes 255, 255, colour bytes 8 and
            // offset 50 = 49. The step then advances.
            L9:
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 2048u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.S5));
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 508u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 49u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.S2));
            backing.WriteU16(c.S1 + 8u, 0);
            backing.WriteU16(c.S1 + 10u, 0);
            backing.WriteU8(c.S1 + 12u, (byte)(c.S4));
            backing.WriteU8(c.S1 + 13u, (byte)(c.S4));
            backing.WriteU8(c.S1 + 6u, (byte)(c.S0));
            backing.WriteU8(c.S1 + 5u, (byte)(c.S0));
            backing.WriteU8(c.S1 + 4u, (byte)(c.S0));
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            goto L14;

            // Copies the low byte of each head-record position into the byte pair after it. The x
            // bytes at 8, 20, 32 and 44 go to 12, 24, 36 and 48, and the y bytes at 10, 22, 34 and
            // 46 go to 13, 25, 37 and 49. An x of 300 keeps only 44.
            L10:
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.T3 = c.SP + 24u;
            c.V1 = ((uint)(backing.ReadU8(c.S1 + 8u)));
            c.A0 = ((uint)(backing.ReadU8(c.S1 + 20u)));
            c.A1 = ((uint)(backing.ReadU8(c.S1 + 32u)));
            c.A2 = ((uint)(backing.ReadU8(c.S1 + 44u)));
            c.A3 = ((uint)(backing.ReadU8(c.S1 + 10u)));
            c.T0 = ((uint)(backing.ReadU8(c.S1 + 22u)));
            c.T1 = ((uint)(backing.ReadU8(c.S1 + 34u)));
            c.T2 = ((uint)(backing.ReadU8(c.S1 + 46u)));
            // The head gets 272 at offset 26 and 510 at offset 38, and the second record's offset
            // 50 becomes 8. The third record's byte 7 becomes 7, and its word at offset 16 becomes
            // SetDrawEnv's first argument.
            c.V0 = 272u;
            backing.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            c.V0 = 510u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 50u, 0);
            backing.WriteU8(c.S1 + 12u, (byte)(c.V1));
            backing.WriteU8(c.S1 + 24u, (byte)(c.A0));
            backing.WriteU8(c.S1 + 36u, (byte)(c.A1));
            backing.WriteU8(c.S1 + 48u, (byte)(c.A2));
            backing.WriteU8(c.S1 + 13u, (byte)(c.A3));
            backing.WriteU8(c.S1 + 25u, (byte)(c.T0));
            backing.WriteU8(c.S1 + 37u, (byte)(c.T1));
            backing.WriteU8(c.S1 + 49u, (byte)(c.T2));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 8u;
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 7u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 15492u)));
            c.A3 = ((uint)(backing.ReadU32(c.S1 + 16u)));
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
                c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
                c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
                c.A1 = ((uint)(backing.ReadU32(c.A2 + 12u)));
                backing.WriteU32(c.T3 + 0u, c.V0);
                backing.WriteU32(c.T3 + 4u, c.V1);
                backing.WriteU32(c.T3 + 8u, c.A0);
                backing.WriteU32(c.T3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.T3 = c.T3 + 16u;
            }
            c.T3 = c.T3 + 16u;
            c.V0 = ((uint)(backing.ReadU32(c.A2 + 0u)));
            c.V1 = ((uint)(backing.ReadU32(c.A2 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.A2 + 8u)));
            backing.WriteU32(c.T3 + 0u, c.V0);
            backing.WriteU32(c.T3 + 4u, c.V1);
            backing.WriteU32(c.T3 + 8u, c.A0);
            // Before SetDrawEnv, the local copy gets byte 48 = 0, byte 46 = 0 and the 0/256
            // rectangle.
            c.V0 = 256u;
            backing.WriteU8(c.SP + 48u, 0);
            backing.WriteU8(c.SP + 46u, 0);
            backing.WriteU16(c.SP + 16u, 0);
            backing.WriteU16(c.SP + 18u, ((ushort)(c.V0)));
            backing.WriteU16(c.SP + 20u, ((ushort)(c.V0)));
            backing.WriteU16(c.SP + 22u, ((ushort)(c.V0)));
            c.V1 = backing.ReadWordLeft(c.V1, c.SP + 19u);
            c.V1 = backing.ReadWordRight(c.V1, c.SP + 16u);
            c.A0 = backing.ReadWordLeft(c.A0, c.SP + 23u);
            c.A0 = backing.ReadWordRight(c.A0, c.SP + 20u);
            backing.WriteWordLeft(c.SP + 27u, c.V1);
            backing.WriteWordRight(c.SP + 24u, c.V1);
            backing.WriteWordLeft(c.SP + 31u, c.A0);
            backing.WriteWordRight(c.SP + 28u, c.A0);
            c.A0 = c.A3;
            c.A1 = c.SP + 24u;
            backing.WriteU16(c.SP + 32u, 0);
            backing.WriteU16(c.SP + 34u, ((ushort)(c.V0)));
            c.RA = 2149302868u;

            SoTN_main.SetDrawEnv(c, m);
            c.V0 = 506u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 50u, 0);
            // Skips the fourth record. The fifth gets byte 7 = 1, positions 64, 64, bytes 128,
            // 128, colour bytes 0, offset 38 = 508 and offset 50 = 81.
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 1u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.V0));
            c.V0 = 64u;
            backing.WriteU16(c.S1 + 8u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = 128u;
            backing.WriteU8(c.S1 + 12u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 508u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 81u;
            backing.WriteU8(c.S1 + 6u, 0);
            backing.WriteU8(c.S1 + 5u, 0);
            backing.WriteU8(c.S1 + 4u, 0);
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            // Clears entity offset 80, the table index L11 reads; the countdown at offset 82 is
            // not reset here.
            backing.WriteU16(c.S3 + 80u, 0);
            // Calls the same global code address as in L4, now with A0 = 2238. The step then
            // advances, and execution falls into L11.
            c.V0 = 2147745792u;
            c.V0 = ((uint)(backing.ReadU32(c.V0 - 14372u)));
            c.A0 = 2238u;
            c.RA = 2149302976u;

            Dispatcher.Call(c, m, c.V0);
            c.V0 = ((uint)(backing.ReadU16(c.S3 + 44u)));
            c.V0 = c.V0 + 1u;
            backing.WriteU16(c.S3 + 44u, (ushort)(c.V0));

            // Offset 82 is a frame countdown: while it is nonzero it is decremented and nothing
            // else happens. At zero it is reset to 4, so one table entry is handled every fifth
            // frame.
            L11:
            c.V0 = ((uint)((short)(backing.ReadU16(c.S3 + 82u))));
            if (c.V0 != 0u)
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                backing.WriteU16(c.S3 + 82u, (ushort)(c.V0));
                goto Exit;
            }
            c.V1 = c.V0;
            // Table entries are 4 bytes, two signed halfwords, and index i reads base + 9308 + 4i.
            // The index at offset 80 is incremented and stored before the entry is checked.
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 9308u;
            c.V1 = ((uint)(backing.ReadU16(c.S3 + 80u)));
            c.V0 = 4u;
            backing.WriteU16(c.S3 + 82u, (ushort)(c.V0));
            c.V0 = ((uint)(backing.ReadU16(c.S3 + 80u)));
            c.V1 = c.V1 << 2;
            c.A2 = c.V1 + c.A2;
            c.V1 = c.V0 + 1u;
            backing.WriteU16(c.S3 + 80u, (ushort)(c.V1));
            c.S1 = ((uint)((short)(backing.ReadU16(c.A2 + 0u))));
            c.V0 = uint.MaxValue;
            // A first halfword of -1 ends the table and advances the step.
            if (c.S1 == c.V0)
            {
                c.V0 = c.V1 & 1u;
                goto L14;
            }
            // S4 is 1 when the incremented index is even: index 0 gives 0, and index 1 gives 1.
            c.V0 = c.V1 & 1u;
            c.S4 = ((c.V0 < 1u) ? 1u : 0u);
            c.A0 = c.S3;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 4136u;
            c.S2 = ((uint)((short)(backing.ReadU16(c.A2 + 2u))));
            c.A1 = c.S5;
            c.RA = 2149303104u;

            // Two child entities are requested from AllocEntity_st0, each with the current entity
            // in A0 and a fixed address in A1. A failed first request does not stop the second.
            AllocEntity_st0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 45u;
            }
            else
            {
                c.A0 = 45u;
                c.A1 = c.S0;
                c.RA = 2149303124u;

                // Each child is set up with CreateEntityFromCurrentEntity_st0 and 45 in A0. It
                // then gets the entry's first halfword at offset 2, its second at offset 6, S4 at
                // offset 20 and 0 at offset 48.
                CreateEntityFromCurrentEntity_st0(c, m);
                backing.WriteU16(c.S0 + 2u, ((ushort)(c.S1)));
                backing.WriteU16(c.S0 + 6u, ((ushort)(c.S2)));
                backing.WriteU16(c.S0 + 20u, ((ushort)(c.S4)));
                backing.WriteU16(c.S0 + 48u, 0);
            }
            c.A0 = c.S3;
            c.A1 = c.S5;
            c.RA = 2149303152u;

            AllocEntity_st0(c, m);
            c.S0 = c.V0;
            // If the second request fails the method exits. The index was already stored, so the
            // next countdown moves on to the next entry.
            if (c.S0 == 0u)
            {
                c.A0 = 45u;
                goto Exit;
            }
            c.A0 = 45u;
            c.A1 = c.S0;
            c.RA = 2149303172u;

            CreateEntityFromCurrentEntity_st0(c, m);
            // The second child differs: offset 6 is the second halfword plus 12, and offset 48 is
            // 1.
            c.V0 = c.S2 + 12u;
            backing.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = 1u;
            backing.WriteU16(c.S0 + 2u, ((ushort)(c.S1)));
            backing.WriteU16(c.S0 + 20u, ((ushort)(c.S4)));
            backing.WriteU16(c.S0 + 48u, ((ushort)(c.V0)));
            goto Exit;

            // Second record: byte 7 = 3, colour bytes 0, a 0-to-256 square of positions and offset
            // 38 = 511. V0 = 49 and the colour word copies in V1, A0 and A1 feed the shared stores
            // at L13.
            L12:
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = 3u;
            backing.WriteU8(c.S1 + 7u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 6u, 0);
            backing.WriteU8(c.S1 + 5u, 0);
            backing.WriteU8(c.S1 + 4u, 0);
            c.V1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.V0 = 256u;
            backing.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            backing.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            c.V0 = 511u;
            backing.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 49u;
            backing.WriteU16(c.S1 + 32u, 0);
            backing.WriteU16(c.S1 + 8u, 0);
            backing.WriteU16(c.S1 + 22u, 0);
            backing.WriteU16(c.S1 + 10u, 0);

            // Shared tail for L3 and L12. It stores offset 50 from V0 and the colour word from V1,
            // A0 and A1 at offsets 16, 28 and 40.
            L13:
            backing.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            backing.WriteU32(c.S1 + 16u, c.V1);
            backing.WriteU32(c.S1 + 28u, c.A0);
            backing.WriteU32(c.S1 + 40u, c.A1);

            // Shared step advance for blocks that finish their work in this frame.
            L14:
            c.V0 = ((uint)(backing.ReadU16(c.S3 + 44u)));
            c.V0 = c.V0 + 1u;
            backing.WriteU16(c.S3 + 44u, (ushort)(c.V0));
            goto Exit;

            // Brightens the second record: byte 4 rises by 8 per frame and is copied to bytes 5
            // and 6, then the colour word goes to offsets 16, 28 and 40. The step advances in the
            // frame the byte reaches 241 or more. Starting from 0 that is 248 after 31 frames, and
            // the colour is still written in that frame.
            L15:
            c.S1 = ((uint)(backing.ReadU32(c.S3 + 124u)));
            c.S1 = ((uint)(backing.ReadU32(c.S1 + 0u)));
            c.V0 = ((uint)(backing.ReadU8(c.S1 + 4u)));
            c.V0 = c.V0 + 8u;
            backing.WriteU8(c.S1 + 4u, (byte)(c.V0));
            c.V0 = ((uint)(backing.ReadU8(c.S1 + 4u)));
            c.V0 = (c.V0 < 241u ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = ((uint)(backing.ReadU16(c.S3 + 44u)));
                c.V0 = c.V0 + 1u;
                backing.WriteU16(c.S3 + 44u, (ushort)(c.V0));
            }
            c.V0 = ((uint)(backing.ReadU8(c.S1 + 4u)));
            backing.WriteU8(c.S1 + 6u, (byte)(c.V0));
            backing.WriteU8(c.S1 + 5u, (byte)(c.V0));
            c.V0 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.V1 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            c.A0 = ((uint)(backing.ReadU32(c.S1 + 4u)));
            backing.WriteU32(c.S1 + 16u, c.V0);
            backing.WriteU32(c.S1 + 28u, c.V1);
            backing.WriteU32(c.S1 + 40u, c.A0);
            goto Exit;

            // Writes 10 and 0 to two globals and leaves the step unchanged, so this block repeats
            // on every later frame.
            L16:
            c.V0 = 10u;
            c.At = 2147745792u;
            backing.WriteU32(c.At - 13916u, c.V0);
            c.At = 2148073472u;
            backing.WriteU32(c.At + 30968u, 0);

            // Restores the saved registers from the prologue's slots and releases the 224-byte
            // frame. Every path ends here except the default dispatch in the switch.
            Exit:
            c.RA = backing.ReadU32(c.SP + 220u);
            c.S6 = backing.ReadU32(c.SP + 216u);
            c.S5 = backing.ReadU32(c.SP + 212u);
            c.S4 = backing.ReadU32(c.SP + 208u);
            c.S3 = backing.ReadU32(c.SP + 204u);
            c.S2 = backing.ReadU32(c.SP + 200u);
            c.S1 = backing.ReadU32(c.SP + 196u);
            c.S0 = backing.ReadU32(c.SP + 192u);
            c.SP = c.SP + 224u;
        }
    }
}
