/*
 * Per-update handlers for records kept in emulated memory: each takes a record address in A0 and
 * keeps its state in the 16-bit step field at +44. Every routine runs on a CpuContext register
 * file and a PSMemory view. It lowers SP to reserve a frame, saves RA and the S registers it uses
 * there, and restores them at a shared exit. RNO2_EntityHeartDrop picks a handler once and calls
 * it through +184. RNO2_EntityMessageBox walks five steps that lay out, render, open and then
 * remove a box, and RNO2_EntityUnkId13 follows another record and spawns children from it.
 * RNO2_CheckColliderOffsets probes a list of points and returns a hit mask.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// On step 0 it either destroys the record at once or chooses a handler and rewrites +48.
        /// On steps 1–4 it may set a recorded bit and jump to step 5. Every path except destruction
        /// ends by calling the handler stored at +184, with the record in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityHeartDrop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            // A2 keeps the record address for the whole call, because A0 is reused as scratch and
            // then as the handler's argument.
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u);
            // For a nonzero step, V0 becomes 1 only for steps 1–4; it is tested after the shared
            // read of +180 below.
            if (c.V0 != 0u) {
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
            } else {
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                // Step 0: the parameter at +48 plus 376 forms a flag id, which is saved at +180
                // for later steps.
                c.V0 = a.ReadU16(c.A2 + 48u);
                c.A0 = c.V0 + 376u;
                c.V0 = c.A0;
                a.WriteU16(c.A2 + 180u, (ushort)c.V0);
                // The id indexes a bit array: byte id>>3, bit id&7. For parameter 3 the id is 379,
                // which is byte 47, bit 3.
                c.V0 = c.V0 & 65535u;
                c.V0 = c.V0 >> 3;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At - 16660u);
                c.V1 = c.A0 & 7u;
                c.V0 = (uint)((int)(c.V0 >> (int)(c.V1 & 31)));
                c.V0 = c.V0 & 1u;
                // A set bit means this id was already recorded, so the record is destroyed, and
                // the jump to the exit skips the handler call.
                if (c.V0 == 0u) {
                    c.A0 = c.A0 - 376u;
                } else {
                    c.A0 = c.A0 - 376u;
                    c.A0 = c.A2;
                    c.RA = 2149308676u;
                    DestroyEntity_rno2(c, m);
                    goto L_2149308656;
                }
                // With the bit clear, A0 is back to the raw parameter, which indexes a table of
                // 16-bit entries two bytes apart.
                c.V0 = c.A0 & 65535u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU16(c.At + 3392u);
                // Entries below 128 pick the first handler and keep their value. Larger ones pick
                // the second handler and drop 128, so an entry of 130 becomes 2.
                c.V0 = (c.A0 < 128u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 17624u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 15044u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 = c.A0 - 128u;
                }
                // The resulting value is written back to +48 with bit 15 set (2 becomes 32770),
                // and control goes straight to the handler call.
                c.V0 = 32768u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.A2 + 48u, (ushort)c.V0);
                goto L_2149308648;
            }
            // Reached only for nonzero steps; A0 gets the flag id that step 0 saved.
            c.A0 = a.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u) {
                // For steps 1–4, a nonzero byte at +72 sets the id's bit in the array read on step
                // 0 and moves to step 5. A record later started with the same parameter is then
                // destroyed on its step 0. Step 5 and above, or a zero byte, go straight to the
                // call.
                c.V0 = a.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u) {
                    c.A1 = c.A0 >> 3;
                } else {
                    c.A1 = c.A0 >> 3;
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU8(c.At - 16660u);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    a.WriteU8(c.At - 16660u, (byte)c.V1);
                    a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                }
            }
            L_2149308648:
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149308860u;
            Dispatcher.Call(c, m, c.V0);
            L_2149308656:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Dispatches on +44 through a five-entry jump table. Step 0 claims a chain of nodes and
        /// reads the box size. Step 1 clears a region and lays out the nodes. Step 2 renders text
        /// into a buffer and uploads it. Step 3 opens the box over eight calls, and step 4 counts
        /// down, then destroys the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityMessageBox(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 56u, c.S0);
            // S0 holds the record across the calls below; S0–S3 and RA are saved first because the
            // steps overwrite them.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Only steps 0–4 index the jump table (4 bytes per entry); any larger step falls
            // straight to the exit.
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 7636u);
            switch (c.V0) {
                case 2149308948u:
                { goto L_80179BC4; }
                case 2149309176u:
                { goto L_80179C88; }
                case 2149309652u:
                { goto L_80179E18; }
                case 2149309868u:
                { goto L_80179E70; }
                case 2149310128u:
                { goto L_8017A074; }
                // An entry that matches none of the five known targets goes to the dispatcher, and
                // the method returns at once.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
                L_80179BC4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2140u;
                c.RA = 2149308964u;
                RNO2_InitializeEntity(c, m);
                c.V1 = 65536u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 ^ c.V1;
                // A zero duration at +48 defaults to 96, the count that step 4 waits for.
                if (c.A0 != 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Calls a function pointer held in a global, with arguments 4 and 3. Its result is
                // sign-extended from 16 bits and used as an index into a table of 52-byte entries.
                // A result of -1 writes step 0 back, so step 0 runs again on the next call.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149309028u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    a.WriteU16(c.S0 + 44u, (ushort)0);
                    goto L_80179E6C;
                }
                // Multiplies by 52 using shifts and adds, as ((3n)*4 + n)*4; index 2 gives 104
                // bytes past the table base.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // The index is kept at +100 so later steps find the same entry, and bit 23 of +52
                // is set.
                a.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                // The entry starts a singly linked list through the word at offset 0. Every node,
                // the entry included, gets 8 in its 16-bit field at +50.
                if (c.A1 == 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                L_80179C70:
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = a.ReadU32(c.A1);
                    if (c.A1 != 0u) { goto L_80179C70; }
                }
                // The text stream at +124 begins with two bytes, stored as width (+128) and height
                // (+130). The pointer then moves past them.
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.V0 = a.ReadU8(c.A0);
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 124u);
                c.V1 = a.ReadU8(c.A0 + 1u);
                c.V0 = c.V0 + 2u;
                a.WriteU32(c.S0 + 124u, c.V0);
                a.WriteU16(c.S0 + 130u, (ushort)c.V1);
                goto L_80179E6C;
                L_80179C88:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                a.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 64u;
                a.WriteU16(c.SP + 32u, (ushort)0);
                a.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                a.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.RA = 2149309224u;
                SoTN_main.ClearImage(c, m);
                // Finds the entry saved at +100 again and walks its list, with A2 counting the
                // node position.
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                    goto L_80179D00;
                }
                c.A2 = 0u;
                c.A0 = 128u;
            L_80179CC4:
                Interrupts.Poll(c, m);
                // Node 0, the entry itself, is placed with its top-left at the record position
                // (+2/+6) minus half the size. Its bytes at +24/+25 get width and height, and +14,
                // +38 and +50 get 417, 509 and 8.
                if (c.A2 != 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    a.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V0 = 16u;
                    a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S0 + 130u);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    a.WriteU8(c.A1 + 12u, (byte)0);
                    a.WriteU8(c.A1 + 13u, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    a.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V1 = a.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 509u;
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    a.WriteU8(c.A1 + 25u, (byte)c.V1);
                    goto L_80179DC0;
                }
                // Later nodes become edge lines. Four 12-byte groups starting at +4 have their
                // bytes cleared. x at +8/+32 lies half the width plus 4 left of centre, and x at
                // +20/+44 the same distance right, so width 96 at x 128 spans 76 to 180.
                a.WriteU8(c.A1 + 7u, (byte)c.V0);
                c.V1 = a.ReadU16(c.S0 + 128u);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S0 + 128u);
                c.V0 = a.ReadU16(c.S0 + 2u);
                a.WriteU8(c.A1 + 40u, (byte)0);
                a.WriteU8(c.A1 + 28u, (byte)0);
                a.WriteU8(c.A1 + 16u, (byte)0);
                a.WriteU8(c.A1 + 4u, (byte)0);
                a.WriteU8(c.A1 + 41u, (byte)0);
                a.WriteU8(c.A1 + 29u, (byte)0);
                a.WriteU8(c.A1 + 17u, (byte)0);
                a.WriteU8(c.A1 + 5u, (byte)0);
                a.WriteU8(c.A1 + 42u, (byte)0);
                a.WriteU8(c.A1 + 30u, (byte)0);
                a.WriteU8(c.A1 + 18u, (byte)0);
                a.WriteU8(c.A1 + 6u, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                // Node 1 is the top edge, at y = centre − height/2 − 4, with the third byte of
                // each group set to 128. Each later node is the bottom edge, at centre + height/2
                // + 4, with the second byte set. All four y fields get one value, so each line
                // starts with zero height.
                if (c.A2 == c.V0) {
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    a.WriteU8(c.A1 + 42u, (byte)c.A0);
                    a.WriteU8(c.A1 + 30u, (byte)c.A0);
                    a.WriteU8(c.A1 + 18u, (byte)c.A0);
                    a.WriteU8(c.A1 + 6u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                } else {
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    a.WriteU8(c.A1 + 41u, (byte)c.A0);
                    a.WriteU8(c.A1 + 29u, (byte)c.A0);
                    a.WriteU8(c.A1 + 17u, (byte)c.A0);
                    a.WriteU8(c.A1 + 5u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = 508u;
                a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                a.WriteU16(c.A1 + 50u, (ushort)c.V0);
            // Follows the next pointer; a zero word ends the list.
            L_80179DC0:
                c.A1 = a.ReadU32(c.A1);
                if (c.A1 != 0u) {
                    c.A2 = c.A2 + 1u;
                    goto L_80179CC4;
                }
                c.A2 = c.A2 + 1u;
            L_80179D00:
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_80179E48;
                L_80179E18:
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.V1 = a.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long multResult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(multResult);
                c.HI = (uint)(multResult >> 32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124u;
                c.S1 = c.S2;
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0) {
                    a.WriteU16(c.SP + 40u, (ushort)0);
                } else {
                    a.WriteU16(c.SP + 40u, (ushort)0);
                L_80179D60:
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.S1, (byte)0);
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    // The product is recomputed on each pass from +128 and +130, so the loop bound
                    // follows those fields.
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(product);
                    c.HI = (uint)(product >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 != 0u) {
                    c.S1 = c.S1 + 1u;
                    goto L_80179D60;
                    }
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                // Text loop: a byte of 0 ends the text, a byte of 1 starts the next line, and any
                // other byte goes to RNO2_BlitChar.
                c.S3 = 1u;
            L_80179DA0:
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    goto L_80179E34;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    // A byte of 1 resets the SP+40 value and sets the row base to the buffer start
                    // plus width*8. That is 16 rows of width/2 bytes (768 bytes for width 96),
                    // measured from the buffer start rather than from the current row.
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    a.WriteU16(c.SP + 40u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    goto L_80179DA0;
                }
                // BlitChar gets the stream pointer in A0, the SP+40 address in A1, the row base in
                // A2 and the row length in A3. Its return value becomes the next read position.
                c.A3 = a.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149309812u;
                RNO2_BlitChar(c, m);
                c.A0 = c.V0;
                goto L_80179DA0;
            L_80179E34:
                c.A0 = c.S2;
                c.V0 = 384u;
                a.WriteU32(c.SP + 16u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                a.WriteU32(c.SP + 20u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                a.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149309860u;
                SoTN_main.LoadTPage(c, m);
                goto L_80179E54;
                L_80179E48:
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_80179E6C;
                L_80179E54:
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 134u, (ushort)0);
                c.V0 = c.V0 + 1u;
                goto L_80179E48;
                L_80179E6C:
                goto L_8017A35C;
                L_80179E70:
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 28652u);
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                L_80179E90:
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u) {
                        // Top edge: its lower y fields (+34/+46) move down from y at +10 by
                        // ((height+8)*count)/8, rounded toward zero, and its set bytes drop by 16.
                        // With height 32, count 1 moves 5 and count 8 moves 40, which reaches the
                        // bottom edge's y.
                        c.V0 = a.ReadU16(c.S0 + 130u);
                        c.V1 = a.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long multTresResult = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(multTresResult);
                        c.HI = (uint)(multTresResult >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = a.ReadU16(c.A1 + 10u);
                        c.A0 = a.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        a.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        a.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        a.WriteU8(c.A1 + 18u, (byte)c.A0);
                        a.WriteU8(c.A1 + 6u, (byte)c.A0);
                    } else {
                        // The bottom edge mirrors this: its upper y fields (+10/+22) move up from
                        // +34 by the same amount, and its set bytes drop by 16, so values of 128
                        // reach 0 after eight calls.
                        c.V0 = a.ReadU16(c.S0 + 130u);
                        c.V1 = a.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long multFourResult = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(multFourResult);
                        c.HI = (uint)(multFourResult >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = a.ReadU16(c.A1 + 34u);
                        c.A0 = a.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        a.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        a.WriteU8(c.A1 + 41u, (byte)c.A0);
                        a.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = a.ReadU32(c.A1);
                    if (c.A1 != 0u) {
                        c.A2 = c.A2 + 1u;
                        goto L_80179E90;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // When the count reaches 8, the counter is cleared and the step advances.
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = 8u;
                if (c.V1 != c.V0) {
                    goto L_8017A35C;
                }
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 134u, (ushort)0);
                c.V0 = c.V0 + 1u;
                goto L_80179E48;
                L_8017A074:
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                a.WriteU16(c.At + 28702u, (ushort)0);
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149310216u;
                    DestroyEntity_rno2(c, m);
                    goto L_8017A35C;
                } else {
                    goto L_8017A35C;
                }
            }
            L_8017A35C:
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
            return;
        }

        /// <summary>
        /// Reads (x, y) pairs of 16-bit offsets from A0 until a first value of 255. Each point is
        /// probed relative to the position in a global record. V0 returns one bit per point, with
        /// the first point in the highest bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_CheckColliderOffsets(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76u, c.S1);
            // S1 accumulates the hit bits, and S2 keeps the low byte of A1, which picks whether x
            // is added or subtracted.
            c.S1 = 0u;
            a.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            a.WriteU32(c.SP + 84u, c.RA);
            goto L_8017A460;
            L_8017A410:
                Interrupts.Poll(c, m);
            if (c.V0 == 0u) {
                // Shifts before testing so each point gets its own bit; points that hit, miss,
                // then hit give 0b101 = 5.
                c.S1 = c.S1 << 1;
            } else {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.V0 = a.ReadU16(c.V0 + 2u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
                goto L_8017A478;
            }
            // With a zero flag, x is the global record's +2 value minus the offset; the nonzero
            // branch adds it instead. Both advance S0 to the y offset.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V1 = a.ReadU16(c.S0);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
                L_8017A478:
            c.A0 = c.V0;
            // x and y are sign-extended from 16 bits before the call.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            // The callee is reached through a global function pointer. It gets x in A0, y (global
            // +6 plus the y offset) in A1, a result block at SP+16 in A2 and 0 in A3. Bit 0 of the
            // first result word marks a hit.
            c.A2 = c.SP + 16u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.V0 = a.ReadU16(c.S0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149310412u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            } else {
                c.S0 = c.S0 + 2u;
            }
            c.V0 = 255u;
            L_8017A460:
            c.V1 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = a.ReadU16(c.S0);
            if (c.V1 != c.V0) {
                c.V0 = c.S2 & 255u;
                goto L_8017A410;
            }
            c.V0 = c.S2 & 255u;
            // Only the low 8 bits are returned, so with more than eight points the earliest ones
            // drop out.
            c.V0 = c.S1 & 255u;
            c.RA = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Step 0 initialises the record, saves +38 of the record linked at +128 into +140, then
        /// runs the step 1 body in the same call. Step 1 follows that record, spawns children and
        /// ends itself when that field changes. Steps 2 and above return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityUnkId13(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L_8017ABE8;
                }
                goto L_8017AB9C;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2188u;
            c.RA = 2149310556u;
            RNO2_InitializeEntity(c, m);
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 38u);
            a.WriteU16(c.S0 + 140u, (ushort)c.V0);
            L_8017AB9C:
            c.V0 = a.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
            if (c.V0 != 0u) {
                a.WriteU8(c.S0 + 124u, (byte)c.V1);
            } else {
                a.WriteU8(c.S0 + 124u, (byte)c.V1);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                // RNO2_AllocEntity receives a start address in A0 and that address plus 6016 in
                // A1; a zero return skips the child setup.
                c.A1 = c.A0 + 6016u;
                c.RA = 2149310616u;
                RNO2_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 2u;
                    goto L_8017ABB8;
                }
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149310640u;
                // The child is created from this record with A0 = 2. It then gets 2 at +38, a
                // fixed handler pointer at +40 and this record's +48 value.
                RNO2_CreateEntityFromEntity(c, m);
                c.V0 = 2u;
                a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 15460u;
                a.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 48u);
                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                L_8017ABB8:
                a.WriteU8(c.S0 + 124u, (byte)0);
            }
            // Position fields +2 and +6 are copied from the linked record each time the step 1
            // body runs.
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // If the linked record's +38 no longer matches the value saved at init, this record is
            // destroyed.
            c.V1 = a.ReadU16(c.V1 + 38u);
            c.V0 = a.ReadU16(c.S0 + 140u);
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149310736u;
                DestroyEntity_rno2(c, m);
            }
            L_8017ABE8:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
