/*
 * Runs one update of a multi-stage effect for the entity whose address arrives in A0, keeping that
 * address in S3 and its stage number as a halfword at offset 44. Stages below 5 are looked up in
 * an address table in memory, and the loaded address picks one of the labelled branches; stages of
 * 5 or more return at once. One branch requests a chain of 52-byte nodes through a function
 * pointer and fills them in, another walks that chain on each call, building matrices for eight
 * rings and projecting diamond-shaped quads into the nodes with channel values that fade along
 * each ring, and a later branch waits on another function pointer before calling a fixed routine
 * with the entity. State lives in entity fields: chain index at 100, chain head at 124, last node
 * at 128, a flag byte at 132, eight ring angles at 136 and a counter at 160. The branches placed
 * after the main epilogue work on the entity addressed by S2, spawn and place child entities, and
 * leave through a separate 40-byte restore.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Expects the entity address in A0 and a valid stack pointer in SP; results are left in memory
    /// and in the entity's fields, and paths through the main epilogue restore the registers saved
    /// on entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId1A_bo4(CpuContext context, IMemory memory)
    {
        // The cast throws InvalidCastException if memory is some other IMemory implementation, so
        // callers must pass a PSMemory.
        var snapshot = (PSMemory)memory;

        // Allocates a 192-byte frame: saved registers at 152..188, the copied vector at 128..135,
        // two extra RotAverage4 outputs at 136 and 140, the divisor constant at 144, the matrix at
        // 96, the translation vector at 80, four vertex vectors at 40..71 and outgoing stack
        // arguments at 16..36.
        context.SP = context.SP - 192;
        snapshot.WriteU32((uint)(context.SP + 164), context.S3);
        // S3 holds the entity address for the whole call; it is a callee-saved register, so it
        // survives every nested call below.
        context.S3 = context.A0;
        snapshot.WriteU32((uint)(context.SP + 188), context.RA);
        snapshot.WriteU32((uint)(context.SP + 184), context.FP);
        snapshot.WriteU32((uint)(context.SP + 180), context.S7);
        snapshot.WriteU32((uint)(context.SP + 176), context.S6);
        snapshot.WriteU32((uint)(context.SP + 172), context.S5);
        snapshot.WriteU32((uint)(context.SP + 168), context.S4);
        snapshot.WriteU32((uint)(context.SP + 160), context.S2);
        snapshot.WriteU32((uint)(context.SP + 156), context.S1);
        snapshot.WriteU32((uint)(context.SP + 152), context.S0);
        context.A1 = 2149253120;
        context.A1 = context.A1 + 16744;
        // Each Left/Right pair with offsets +3 and +0 assembles one 32-bit word, so the two pairs
        // copy 8 bytes from a fixed global into SP+128..135, which later serves as the first
        // argument of RotMatrix.
        context.V0 = snapshot.ReadWordLeft(context.V0, context.A1 + 3);
        context.V0 = snapshot.ReadWordRight(context.V0, context.A1);
        context.V1 = snapshot.ReadWordLeft(context.V1, context.A1 + 7);
        context.V1 = snapshot.ReadWordRight(context.V1, context.A1 + 4);
        snapshot.WriteWordLeft(context.SP + 131, context.V0);
        snapshot.WriteWordRight(context.SP + 128, context.V0);
        snapshot.WriteWordLeft(context.SP + 135, context.V1);
        snapshot.WriteWordRight(context.SP + 132, context.V1);
        context.V1 = snapshot.ReadU16(context.S3 + 44);
        // The stage is read unsigned, so values of 5 or more, including anything above 32767, take
        // the first branch and go straight to the epilogue with nothing changed.
        context.V0 = (context.V1 < 5 ? 1u : 0u) != 0 ? 1u : 0u;
        if (context.V0 == 0)
        {
            context.V0 = context.V1 << 2;
        }
        else
        {
            context.V0 = context.V1 << 2;
            context.At = 2149253120;
            context.At = context.At + context.V0;
            // Table entries are 4 bytes wide, so stage 3 reads the word 12 bytes past the table
            // start at base+16756; that word is a code address, not an index.
            context.V0 = snapshot.ReadU32((uint)(context.At + 16756));
            // The loaded address is matched against the known branch labels, each case value
            // naming the label it jumps to.
            switch (context.V0)
            {
                case 2149277748:
                    goto L_80112FF4;
                case 2149277772:
                    goto L_80113018;
                case 2149277796:
                    goto L_8011302C;
                case 2149278212:
                    goto L_80113204;
                case 2149279108:
                    goto L_80113584;
                case 2149279300:
                    goto L_801136C4;
                case 2149279544:
                    goto L_801137B8;
                case 2149279632:
                    goto L_80113810;
                case 2149279688:
                    goto L_80113848;
                case 2149279928:
                    goto L_801139F8;
                case 2149279960:
                    goto L_80113A18;
                case 2149280072:
                    goto L_80113A88;
                case 2149280156:
                    goto L_80113ADC;
                default:
                    // A table address that matches no label is called through the dispatcher, and
                    // the method returns right after that call without running either restore
                    // sequence in this method.
                    Dispatcher.Call(context, memory, context.V0);
                    return;
            }
        L_80112FF4:
            context.A0 = 2149056512;
            context.A0 = context.A0 + 980;
            // RA is loaded with the address that follows the call site before each call, so a
            // callee that saves or reads RA sees the expected value.
            context.RA = 2149277764;
            InitializeEntity_bo4(context, memory);
            goto L_80113BCC;
        L_80113018:
            context.V0 = snapshot.ReadU8(context.S3 + 132);
            if (context.V0 != 0)
            {
                goto L_801131C4;
            }

            goto L_80113BCC;
        L_8011302C:
            context.A0 = 4;
            snapshot.WriteU8(context.S3 + 132, (byte)0);
            context.V0 = 2147745792;
            context.V0 = snapshot.ReadU32((uint)(context.V0 - 14368));
            context.A1 = 384;
            context.RA = 2149277824;
            Dispatcher.Call(context, memory, context.V0);
            // Only the low 16 bits of the result count and they are sign-extended, so a low half
            // of all ones becomes -1 and sends the entity straight to the fixed call at L_80113BB4
            // without building the chain.
            context.V0 = context.V0 << 16;
            context.A0 = (uint)((int)context.V0 >> 16);
            context.V0 = 4294967295;
            if (context.A0 == context.V0)
            {
                context.V0 = context.A0 << 1;
                goto L_80113BB4;
            }
            // Computes index*52 with shifts and adds (a to 3a, 12a, 13a, then 52a) and adds a
            // fixed base, so index 2 yields the node 104 bytes past the base.
            context.V0 = context.A0 << 1;
            context.V0 = context.V0 + context.A0;
            context.V0 = context.V0 << 2;
            context.V0 = context.V0 + context.A0;
            context.V0 = context.V0 << 2;
            context.V1 = 2148007936;
            context.V1 = context.V1 + 28652;
            context.S1 = context.V0 + context.V1;
            // Saves the index at offset 100 and the node address at offset 124, and sets bit
            // 8388608 in the word at offset 52; the closing part of the drawing branch clears
            // exactly this bit.
            context.V0 = snapshot.ReadU32(context.S3 + 52);
            context.V1 = 8388608;
            snapshot.WriteU32((uint)(context.S3 + 100), context.A0);
            snapshot.WriteU32((uint)(context.S3 + 124), context.S1);
            context.V0 = context.V0 | context.V1;
            if (context.S1 == 0)
            {
                snapshot.WriteU32((uint)(context.S3 + 52), context.V0);
            }
            else
            {
                snapshot.WriteU32((uint)(context.S3 + 52), context.V0);
                // These constants are loaded once and written into every node; V0 alternates
                // between 208 for offset 38 and 55 for offset 50 within each pass.
                context.T4 = 26;
                context.T3 = 351;
                context.T2 = 32;
                context.T1 = 40;
                context.T0 = 160;
                context.A3 = 168;
                context.A2 = 16;
                context.V0 = 208;
                // Walks the chain from the node at S1, following the next pointer at offset 0
                // until it reads zero, and gives every node the same starting values.
                do
                {
                    Interrupts.Poll(context, memory);
                    snapshot.WriteU16((uint)(context.S1 + 38), (ushort)context.V0);
                    context.V0 = 55;
                    // Sets channel bytes 4, 5 and 6 to 16, then reads the word at 4 back and
                    // copies it to offsets 16, 28 and 40, so all four per-vertex words match, byte
                    // 7 included.
                    snapshot.WriteU8((uint)(context.S1 + 6), (byte)context.A2);
                    snapshot.WriteU8((uint)(context.S1 + 5), (byte)context.A2);
                    snapshot.WriteU8((uint)(context.S1 + 4), (byte)context.A2);
                    context.V1 = snapshot.ReadU32((uint)(context.S1 + 4));
                    context.A0 = snapshot.ReadU32((uint)(context.S1 + 4));
                    context.A1 = snapshot.ReadU32((uint)(context.S1 + 4));
                    // S0 trails S1 and ends as the address of the final node, because S1 only
                    // advances after all writes of the pass.
                    context.S0 = context.S1;
                    snapshot.WriteU16((uint)(context.S1 + 26), (ushort)context.T4);
                    snapshot.WriteU16((uint)(context.S1 + 14), (ushort)context.T3);
                    // The byte pairs at 12/13, 24/25, 36/37 and 48/49 become (32,160), (40,160),
                    // (32,168) and (40,168), the corners of an 8-by-8 area; halfwords 14 and 26
                    // get 351 and 26.
                    snapshot.WriteU8((uint)(context.S1 + 36), (byte)context.T2);
                    snapshot.WriteU8((uint)(context.S1 + 12), (byte)context.T2);
                    snapshot.WriteU8((uint)(context.S1 + 48), (byte)context.T1);
                    snapshot.WriteU8((uint)(context.S1 + 24), (byte)context.T1);
                    snapshot.WriteU8((uint)(context.S1 + 25), (byte)context.T0);
                    snapshot.WriteU8((uint)(context.S1 + 13), (byte)context.T0);
                    snapshot.WriteU8((uint)(context.S1 + 49), (byte)context.A3);
                    snapshot.WriteU8((uint)(context.S1 + 37), (byte)context.A3);
                    snapshot.WriteU16((uint)(context.S1 + 50), (ushort)context.V0);
                    snapshot.WriteU32((uint)(context.S1 + 16), context.V1);
                    snapshot.WriteU32((uint)(context.S1 + 28), context.A0);
                    snapshot.WriteU32((uint)(context.S1 + 40), context.A1);
                    context.S1 = snapshot.ReadU32((uint)(context.S1));
                    if (context.S1 != 0)
                    {
                        context.V0 = 208;
                    }

                } 
                while (context.S1 != 0);

                context.V0 = 208;
            }

            // The final node is set apart: channel bytes 255 copied into all four vertex words,
            // halfwords at 8, 10, 20, 22, 32, 34, 44 and 46 zeroed, 55 at offset 50, and its
            // address kept at entity offset 128.
            context.V0 = 255;
            snapshot.WriteU32((uint)(context.S3 + 128), context.S0);
            snapshot.WriteU8((uint)(context.S0 + 6), (byte)context.V0);
            snapshot.WriteU8((uint)(context.S0 + 5), (byte)context.V0);
            snapshot.WriteU8((uint)(context.S0 + 4), (byte)context.V0);
            context.V1 = snapshot.ReadU32((uint)(context.S0 + 4));
            context.A0 = snapshot.ReadU32((uint)(context.S0 + 4));
            context.A1 = snapshot.ReadU32((uint)(context.S0 + 4));
            context.V0 = 55;
            snapshot.WriteU16((uint)(context.S0 + 32), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 8), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 44), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 20), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 22), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 10), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 46), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 34), (ushort)0);
            snapshot.WriteU16((uint)(context.S0 + 50), (ushort)context.V0);
            snapshot.WriteU32((uint)(context.S0 + 16), context.V1);
            snapshot.WriteU32((uint)(context.S0 + 28), context.A0);
            snapshot.WriteU32((uint)(context.S0 + 40), context.A1);
            // Copies eight halfwords from the table at base+1580 into entity offsets 136..150;
            // these are the per-ring angles that the drawing branch reads and advances.
            context.S4 = context.S3 + 136;
            context.S2 = 0;
            context.V1 = 2149056512;
            context.V1 = context.V1 + 1580;
            do
            {
                Interrupts.Poll(context, memory);
                context.V0 = snapshot.ReadU16((uint)(context.V1));
                context.V1 = context.V1 + 2;
                context.S2 = context.S2 + 1;
                snapshot.WriteU16((uint)(context.S4), (ushort)context.V0);
                // The signed count S2 reads 1..8 after each increment, so exactly eight halfwords
                // are copied; S4 moves inside the loop only while another copy follows, and once
                // more after it.
                context.V0 = ((int)context.S2 < 8 ? 1u : 0u) != 0 ? 1u : 0u;
                if (context.V0 != 0)
                {
                    context.S4 = context.S4 + 2;
                }

            } 
            while (context.V0 != 0);

            context.S4 = context.S4 + 2;
            // Resets the counter at 160; the drawing branch grows it by 4 per call once the flag
            // at 132 is set, and it shrinks the ring radius.
            snapshot.WriteU16((uint)(context.S3 + 160), (ushort)0);
            context.V0 = 2147745792;
            context.V0 = snapshot.ReadU32((uint)(context.V0 - 14372));
            // Calls the function pointer at V0-14372 with A0 = 1995; the same pointer is called
            // with 1616 by a child branch and with a saved value in the waiting branch.
            context.A0 = 1995;
            context.RA = 2149278192;
            Dispatcher.Call(context, memory, context.V0);
        L_801131C4:
            context.V0 = snapshot.ReadU16((uint)(context.S3 + 44));
            context.V0 = context.V0 + 1;
            snapshot.WriteU16((uint)(context.S3 + 44), (ushort)context.V0);
            goto L_80113BCC;
        L_80113204:
            context.S7 = 0;
            context.S4 = context.S3 + 136;
            context.S1 = snapshot.ReadU32((uint)(context.S3 + 124));
            // Sets the projection distance to 256 before any matrix is built.
            context.A0 = 256;
            context.RA = 2149278232;
            SoTN_main.SetGeomScreen(context, memory);
            context.S2 = 0;
            // T5 becomes 1431655766 and is parked at SP+144; multiplying the ring index by it and
            // keeping HI works as a division by 3, as the S2 - 3*S5 step further down relies on.
            context.T5 = 1431633920;
            context.T5 = context.T5 | 21846;
            snapshot.WriteU32((uint)(context.SP + 144), context.T5);
            // The screen offset is the entity's signed halfwords at 2 and 6, so every ring is
            // centered on the entity's position.
            context.A0 = (uint)((short)snapshot.ReadU16((uint)(context.S3 + 2)));
            context.A1 = (uint)((short)snapshot.ReadU16((uint)(context.S3 + 6)));
            context.S6 = context.SP + 96;
            context.RA = 2149278264;
            SoTN_main.SetGeomOffset(context, memory);
            // Runs once per ring with S2 = 0..7; each pass rebuilds the matrix, then fills nodes
            // until the ring is complete or the node cap is reached.
            do
            {
                Interrupts.Poll(context, memory);
                // The matrix starts from the vector at SP+128, then rotation 640 about Y and the
                // ring's own angle, sign-extended, about Z; each call works on the same matrix at
                // SP+96, so the order of the three calls matters.
                context.A0 = context.SP + 128;
                context.S0 = snapshot.ReadU16((uint)(context.S4));
                context.A1 = context.S6;
                context.RA = 2149278280;
                SoTN_main.RotMatrix(context, memory);
                context.A0 = 640;
                context.A1 = context.S6;
                context.RA = 2149278292;
                SoTN_main.RotMatrixY(context, memory);
                context.A1 = context.S6;
                context.S0 = context.S0 << 16;
                context.A0 = (uint)((int)context.S0 >> 16);
                context.RA = 2149278308;
                SoTN_main.RotMatrixZ(context, memory);
                context.A0 = context.S6;
                // The translation is (0, 0, 320) at SP+80, placing every ring 320 units along Z
                // before projection; both matrices are then loaded for the geometry calls.
                context.A1 = context.SP + 80;
                context.V0 = 320;
                snapshot.WriteU32((uint)(context.SP + 80), 0);
                snapshot.WriteU32((uint)(context.SP + 84), 0);
                snapshot.WriteU32((uint)(context.SP + 88), context.V0);
                context.RA = 2149278336;
                SoTN_main.TransMatrix(context, memory);
                context.A0 = context.S6;
                context.RA = 2149278344;
                SoTN_main.SetRotMatrix(context, memory);
                context.A0 = context.S6;
                context.RA = 2149278352;
                SoTN_main.SetTransMatrix(context, memory);
                // Radius per ring is table[S2] at base+1620 minus counter/16; with a table value
                // of 100 and a counter of 320 the radius is 80.
                context.V1 = 2149056512;
                context.V1 = context.V1 + 1620;
                context.V0 = context.S2 << 1;
                context.A0 = (uint)((short)snapshot.ReadU16((uint)(context.S3 + 160)));
                // Adding 15 before the arithmetic shift rounds the division by 16 toward zero for
                // negative counters, so -20 gives -1 instead of -2.
                if ((int)context.A0 < 0)
                {
                    context.V0 = context.V0 + context.V1;
                    context.A0 = context.A0 + 15;
                }
                else
                {
                    context.V0 = context.V0 + context.V1;
                }

                context.V0 = snapshot.ReadU16((uint)(context.V0));
                context.V1 = (uint)((int)context.A0 >> 4);
                context.V0 = context.V0 - context.V1;
                context.A0 = context.V0;
                context.V0 = context.V0 << 16;
                // Only the low 16 bits are tested: a radius that went negative is clamped to 0.
                // S0, the quad count for this ring, starts at 0 on both paths.
                if ((int)context.V0 < 0)
                {
                    context.S0 = 0;
                    context.A0 = 0;
                }
                else
                {
                    context.S0 = 0;
                }

                // FP = 32 - 8*(S2 mod 2): shifting the sign out, subtracting, halving and doubling
                // yields a signed remainder, so even rings give 32 and odd rings 24; it seeds the
                // second channel.
                context.V1 = (uint)((int)context.S2 >> 31);
                context.V0 = context.S2 - context.V1;
                context.V0 = (uint)((int)context.V0 >> 1);
                context.V0 = context.V0 << 1;
                context.V0 = context.S2 - context.V0;
                context.V0 = context.V0 << 3;
                context.T5 = 32;
                context.FP = context.T5 - context.V0;
                context.T5 = snapshot.ReadU32((uint)(context.SP + 144));
                // The four vectors form a diamond of radius r in the XY plane: (0,-r,0) at SP+40,
                // (r,0,0) at 48, (-r,0,0) at 56 and (0,r,0) at 64, every Z zero.
                context.V0 = 0 - context.A0;
                snapshot.WriteU16((uint)(context.SP + 40), (ushort)0);
                // HI takes the high word of S2*1431655766, and subtracting S2>>31 gives S5 = S2/3;
                // S2 = 5 gives HI = 1 and S5 = 1.
                long _mult = (long)(int)context.S2 * (long)(int)context.T5;
                context.LO = (uint)_mult;
                context.HI = (uint)(_mult >> 32);
                snapshot.WriteU16((uint)(context.SP + 42), (ushort)context.V0);
                snapshot.WriteU16((uint)(context.SP + 44), (ushort)0);
                snapshot.WriteU16((uint)(context.SP + 48), (ushort)context.A0);
                snapshot.WriteU16((uint)(context.SP + 50), (ushort)0);
                snapshot.WriteU16((uint)(context.SP + 52), (ushort)0);
                snapshot.WriteU16((uint)(context.SP + 56), (ushort)context.V0);
                snapshot.WriteU16((uint)(context.SP + 58), (ushort)0);
                snapshot.WriteU16((uint)(context.SP + 60), (ushort)0);
                snapshot.WriteU16((uint)(context.SP + 64), (ushort)0);
                snapshot.WriteU16((uint)(context.SP + 66), (ushort)context.A0);
                snapshot.WriteU16((uint)(context.SP + 68), (ushort)0);
                context.V0 = context.HI;
                context.S5 = context.V0 - context.V1;
                // Inner loop over one ring's quads: each quad takes the next chain node, and the
                // whole diamond slides 3 units along X after each one.
                while (true)
                {
                    Interrupts.Poll(context, memory);
                    context.V0 = context.S7 << 16;
                    context.V0 = (uint)((int)context.V0 >> 16);
                    // Once 369 nodes have been filled in total, the rest of the ring is skipped,
                    // but the jump still lands on the angle update, so each ring's angle keeps
                    // turning.
                    context.V0 = ((int)context.V0 < 369 ? 1u : 0u) != 0 ? 1u : 0u;
                    if (context.V0 == 0)
                    {
                        context.A0 = context.SP + 40;
                        goto L_80113CD0;
                    }

                    context.A0 = context.SP + 40;
                    context.A1 = context.SP + 48;
                    // Following the library's argument order, RotAverage4 projects the four
                    // diamond vertices and writes their screen positions to node offsets 8, 20, 32
                    // and 44, with its two trailing outputs going to SP+136 and SP+140.
                    context.V0 = context.S1 + 8;
                    snapshot.WriteU32((uint)(context.SP + 16), context.V0);
                    context.V0 = context.S1 + 20;
                    snapshot.WriteU32((uint)(context.SP + 20), context.V0);
                    context.V0 = context.S1 + 32;
                    snapshot.WriteU32((uint)(context.SP + 24), context.V0);
                    context.V0 = context.S1 + 44;
                    snapshot.WriteU32((uint)(context.SP + 28), context.V0);
                    context.V0 = context.SP + 136;
                    snapshot.WriteU32((uint)(context.SP + 32), context.V0);
                    context.V0 = context.SP + 140;
                    context.A2 = context.SP + 56;
                    context.A3 = context.SP + 64;
                    snapshot.WriteU32((uint)(context.SP + 36), context.V0);
                    context.RA = 2149278600;
                    SoTN_main.RotAverage4(context, memory);
                    context.V1 = context.S0;
                    // First channel byte is 32 - 8*(S2 - 3*S5) - S0/4, i.e. 32 - 8*(S2 mod 3) less
                    // a quarter of the quad's place in the ring; S2 = 5 and S0 = 20 give 32 - 16 -
                    // 5 = 11.
                    context.V0 = context.S5 << 1;
                    context.V0 = context.V0 + context.S5;
                    context.V0 = context.S2 - context.V0;
                    context.V0 = context.V0 << 3;
                    context.T5 = 32;
                    // Adding 3 before the shift by 2 rounds S0/4 toward zero when S0 is negative.
                    if ((int)context.S0 < 0)
                    {
                        context.V0 = context.T5 - context.V0;
                        context.V1 = context.S0 + 3;
                    }
                    else
                    {
                        context.V0 = context.T5 - context.V0;
                    }

                    context.V1 = (uint)((int)context.V1 >> 2);
                    context.V0 = context.V0 - context.V1;
                    // A result below zero wraps to a byte of 129 or more when read back, so any
                    // such byte is replaced by 0; values up to 128 are kept. A result of -3 reads
                    // back as 253 and becomes 0.
                    snapshot.WriteU8((uint)(context.S1 + 4), (byte)context.V0);
                    context.V0 = snapshot.ReadU8((uint)(context.S1 + 4));
                    context.V0 = (context.V0 < 129 ? 1u : 0u) != 0 ? 1u : 0u;
                    if (context.V0 == 0)
                    {
                        context.V0 = context.FP - context.V1;
                        snapshot.WriteU8((uint)(context.S1 + 4), (byte)0);
                    }
                    else
                    {
                        context.V0 = context.FP - context.V1;
                    }

                    // Second channel is FP - S0/4 with the same clamp; S2 = 5 (FP = 24) and S0 =
                    // 20 give 19.
                    snapshot.WriteU8((uint)(context.S1 + 5), (byte)context.V0);
                    context.V0 = snapshot.ReadU8((uint)(context.S1 + 5));
                    context.V0 = (context.V0 < 129 ? 1u : 0u) != 0 ? 1u : 0u;
                    if (context.V0 == 0)
                    {
                        snapshot.WriteU8((uint)(context.S1 + 5), (byte)0);
                    }

                    // Third channel is 32 - 8*(S2 mod 4) - S0/4, the remainder taken by rounding
                    // toward zero, shifting down 2 and back up; S2 = 5 and S0 = 20 give 32 - 8 - 5
                    // = 19.
                    if ((int)context.S2 < 0)
                    {
                        context.V0 = context.S2;
                        context.V0 = context.S2 + 3;
                    }
                    else
                    {
                        context.V0 = context.S2;
                    }

                    context.V0 = (uint)((int)context.V0 >> 2);
                    context.V0 = context.V0 << 2;
                    context.V0 = context.S2 - context.V0;
                    context.V0 = context.V0 << 3;
                    context.T5 = 32;
                    context.V0 = context.T5 - context.V0;
                    context.V0 = context.V0 - context.V1;
                    snapshot.WriteU8((uint)(context.S1 + 6), (byte)context.V0);
                    context.V0 = snapshot.ReadU8((uint)(context.S1 + 6));
                    context.V0 = (context.V0 < 129 ? 1u : 0u) != 0 ? 1u : 0u;
                    if (context.V0 == 0)
                    {
                        // Both branches count this node toward the 369 cap.
                        context.S7 = context.S7 + 1;
                        snapshot.WriteU8((uint)(context.S1 + 6), (byte)0);
                    }
                    else
                    {
                        context.S7 = context.S7 + 1;
                    }

                    // The finished channel word at offset 4 is copied to the other three vertex
                    // words, so all four match.
                    context.V0 = snapshot.ReadU32((uint)(context.S1 + 4));
                    context.V1 = snapshot.ReadU32((uint)(context.S1 + 4));
                    context.A0 = snapshot.ReadU32((uint)(context.S1 + 4));
                    snapshot.WriteU32((uint)(context.S1 + 16), context.V0);
                    snapshot.WriteU32((uint)(context.S1 + 28), context.V1);
                    snapshot.WriteU32((uint)(context.S1 + 40), context.A0);
                    // Moves every vertex 3 units along +X through the x fields at 40, 48, 56 and
                    // 64; the loop ends once the first vector's signed x reaches 192, which from a
                    // start of 0 is 64 quads per ring.
                    context.V1 = snapshot.ReadU16((uint)(context.SP + 40));
                    context.V0 = snapshot.ReadU16((uint)(context.SP + 48));
                    context.A0 = snapshot.ReadU16((uint)(context.SP + 64));
                    context.V1 = context.V1 + 3;
                    context.V0 = context.V0 + 3;
                    context.A0 = context.A0 + 3;
                    snapshot.WriteU16((uint)(context.SP + 40), (ushort)context.V1);
                    context.V1 = context.V1 << 16;
                    context.V1 = (uint)((int)context.V1 >> 16);
                    snapshot.WriteU16((uint)(context.SP + 48), (ushort)context.V0);
                    context.V0 = snapshot.ReadU16((uint)(context.SP + 56));
                    context.V1 = ((int)context.V1 < 192 ? 1u : 0u) != 0 ? 1u : 0u;
                    snapshot.WriteU16((uint)(context.SP + 64), (ushort)context.A0);
                    context.V0 = context.V0 + 3;
                    snapshot.WriteU16((uint)(context.SP + 56), (ushort)context.V0);
                    // The next node is taken before the exit test, so the node after a ring's last
                    // quad becomes the first node of the next ring.
                    context.S1 = snapshot.ReadU32((uint)(context.S1));
                    if (context.V1 == 0)
                    {
                        break;
                    }

                    context.S0 = context.S0 + 1;
                }

                // The break path also counts the final quad of the ring.
                context.S0 = context.S0 + 1;
            L_80113CD0:
                context.V1 = context.S2 << 1;
                context.V0 = snapshot.ReadU16((uint)(context.S4));
                context.At = 2149056512;
                context.At = context.At + context.V1;
                context.V1 = snapshot.ReadU16((uint)(context.At + 1600));
                context.S2 = context.S2 + 1;
                context.V0 = context.V0 + context.V1;
                snapshot.WriteU16((uint)(context.S4), (ushort)context.V0);
                context.V0 = ((int)context.S2 < 8 ? 1u : 0u) != 0 ? 1u : 0u;
                if (context.V0 != 0)
                {
                    context.S4 = context.S4 + 2;
                }
            }
            while (context.V0 != 0);

            context.S4 = context.S4 + 2;
            // Nodes left after all rings or after the cap get 8 at offset 50; a zero S1 means the
            // walk already reached the end of the chain.
            if (context.S1 == 0)
            {
                context.V0 = 8;
            }
            else
            {
                context.V0 = 8;
                do
                {
                    Interrupts.Poll(context, memory);
                    snapshot.WriteU16((uint)(context.S1 + 50), (ushort)context.V0);
                    context.S1 = snapshot.ReadU32((uint)(context.S1));
                } 
                while (context.S1 != 0);
            }

            // The last node recorded at setup (offset 128) gets 51 at offset 50 on every call,
            // after the loop above, so it ends with 51 even if that loop had set 8.
            context.S1 = snapshot.ReadU32((uint)(context.S3 + 128));
            context.V0 = 51;
            snapshot.WriteU16((uint)(context.S1 + 50), (ushort)context.V0);
            // The counter grows by 4 per call only once the flag at 132 is set; at 513 or more
            // (signed) the fixed routine at 2149293524 is called with the entity in A0, the same
            // routine used when the chain request returns -1.
            context.V0 = snapshot.ReadU8((uint)(context.S3 + 132));
            if (context.V0 != 0)
            {
                context.V0 = snapshot.ReadU16((uint)(context.S3 + 160));
                context.V0 = context.V0 + 4;
                snapshot.WriteU16((uint)(context.S3 + 160), (ushort)context.V0);
            }

            context.V0 = (uint)((short)snapshot.ReadU16((uint)(context.S3 + 160)));
            context.V0 = ((int)context.V0 < 513 ? 1u : 0u) != 0 ? 1u : 0u;
            if (context.V0 == 0)
            {
                context.A0 = context.S3;
                context.RA = 2149279008;
                Dispatcher.Call(context, memory, 2149293524);
            }

            // A non-zero word at global +12028 ends the call here, so the closing steps run only
            // while it is zero; the child branches store 4 or 24 in this word.
            context.V0 = 2147942400;
            context.V0 = snapshot.ReadU32((uint)(context.V0 + 12028));
            if (context.V0 != 0)
            {
                goto L_80113BCC;
            }

            // Passes the chain index saved at offset 100 to the function pointer at V0-14412,
            // pairing with the request made at setup.
            context.A0 = snapshot.ReadU32((uint)(context.S3 + 100));
            context.V0 = 2147745792;
            context.V0 = snapshot.ReadU32((uint)(context.V0 - 14412));
            context.RA = 2149279052;
            Dispatcher.Call(context, memory, context.V0);
            // A0 becomes 4286578687, every bit except 8388608, so the AND below clears only the
            // bit set at setup.
            context.A0 = 4286513152;
            context.A0 = context.A0 | 65535;
            context.V0 = 1;
            context.At = 2148073472;
            // Sets global +31016 to 1 and global +30992 to 797; the waiting branch reads 797 back
            // and clears +31016. The stage is then forced to 4.
            snapshot.WriteU32((uint)(context.At + 31016), context.V0);
            context.V0 = 797;
            context.At = 2148073472;
            snapshot.WriteU32((uint)(context.At + 30992), context.V0);
            context.V0 = snapshot.ReadU32((uint)(context.S3 + 52));
            context.V1 = 4;
            snapshot.WriteU16((uint)(context.S3 + 44), (ushort)context.V1);
            context.V0 = context.V0 & context.A0;
            snapshot.WriteU32((uint)(context.S3 + 52), context.V0);
            goto L_80113BCC;
        L_80113584:
            context.V0 = 2147745792;
            context.V0 = snapshot.ReadU32((uint)(context.V0 - 14344));
            context.RA = 2149279128;
            Dispatcher.Call(context, memory, context.V0);
            if (context.V0 != 0)
            {
                goto L_80113BCC;
            }

            context.A0 = 2148073472;
            context.A0 = snapshot.ReadU32((uint)(context.A0 + 30992));
            context.V0 = 2147745792;
            context.V0 = snapshot.ReadU32((uint)(context.V0 - 14372));
            context.At = 2148073472;
            snapshot.WriteU32((uint)(context.At + 31016), 0);
            context.RA = 2149279168;
            Dispatcher.Call(context, memory, context.V0);
        L_80113BB4:
            context.A0 = context.S3;
            context.RA = 2149279176;
            Dispatcher.Call(context, memory, 2149293524);
        }

    L_80113BCC:
        context.RA = snapshot.ReadU32((uint)(context.SP + 188));
        context.FP = snapshot.ReadU32((uint)(context.SP + 184));
        context.S7 = snapshot.ReadU32((uint)(context.SP + 180));
        context.S6 = snapshot.ReadU32((uint)(context.SP + 176));
        context.S5 = snapshot.ReadU32((uint)(context.SP + 172));
        context.S4 = snapshot.ReadU32((uint)(context.SP + 168));
        context.S3 = snapshot.ReadU32((uint)(context.SP + 164));
        context.S2 = snapshot.ReadU32((uint)(context.SP + 160));
        context.S1 = snapshot.ReadU32((uint)(context.SP + 156));
        context.S0 = snapshot.ReadU32((uint)(context.SP + 152));
        context.SP = context.SP + 192;
        return;
    L_801136C4:
        context.V0 = 2147942400;
        context.V0 = (uint)((short)snapshot.ReadU16((uint)(context.V0 + 13274)));
        context.V0 = ((int)context.V0 < 128 ? 1u : 0u) != 0 ? 1u : 0u;
        if (context.V0 != 0)
        {
            context.V0 = 8192;
        }
        else
        {
            context.V0 = 8192;
            context.V0 = 32768;
        }

        context.At = 2147942400;
        snapshot.WriteU32((uint)(context.At + 12020), context.V0);
        context.A0 = 2149056512;
        context.A0 = context.A0 + 1112;
        context.V0 = 24;
        context.At = 2147942400;
        snapshot.WriteU32((uint)(context.At + 12028), context.V0);
        context.RA = 2149279364;
        InitializeEntity_bo4(context, memory);
        // A non-zero parameter at offset 48 only clears the flag byte; a zero one adds S3 to the
        // parameter and spawns seven type-27 children in the slots that follow, 188 bytes apart.
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 48));
        snapshot.WriteU16((uint)(context.S2 + 86), (ushort)0);
        if (context.V0 != 0)
        {
            snapshot.WriteU8((uint)(context.S2 + 132), (byte)0);
        }
        else
        {
            snapshot.WriteU8((uint)(context.S2 + 132), (byte)0);
            context.S1 = context.S2 + 188;
            context.V0 = snapshot.ReadU16((uint)(context.S2 + 48));
            // The first loop tags three children with 1, 2 and 3 at their offset 48; S0 is tested
            // after the increment, so it stops at 4.
            context.S0 = 1;
            context.V0 = context.V0 + context.S3;
            snapshot.WriteU16((uint)(context.S2 + 48), (ushort)context.V0);
            do
            {
                Interrupts.Poll(context, memory);
                context.A0 = 27;
                context.A1 = context.S1;
                context.RA = 2149279412;
                CreateEntityFromCurrentEntity_bo4(context, memory);
                snapshot.WriteU16((uint)(context.S1 + 48), (ushort)context.S0);
                context.S0 = context.S0 + 1;
                context.V0 = ((int)context.S0 < 4 ? 1u : 0u) != 0 ? 1u : 0u;
                if (context.V0 != 0)
                {
                    context.S1 = context.S1 + 188;
                }
            }
            while (context.V0 != 0);

            context.S1 = context.S1 + 188;
            // The second loop tags four more with 256..259, so bit 256 marks this group and the
            // low byte gives its index 0..3.
            context.S0 = 0;
            do
            {
                Interrupts.Poll(context, memory);
                context.A0 = 27;
                context.A1 = context.S1;
                context.RA = 2149279448;
                CreateEntityFromCurrentEntity_bo4(context, memory);
                context.V0 = context.S0 + 256;
                snapshot.WriteU16((uint)(context.S1 + 48), (ushort)context.V0);
                context.S0 = context.S0 + 1;
                context.V0 = ((int)context.S0 < 4 ? 1u : 0u) != 0 ? 1u : 0u;
                if (context.V0 != 0)
                {
                    context.S1 = context.S1 + 188;
                }
            }
            while (context.V0 != 0);

            context.S1 = context.S1 + 188;
        }

        // Places the entity: y at offset 6 is 104 minus global +12434, and x at offset 2 is 16, or
        // 496 with bit 256 set, minus global +12430.
        context.V0 = 104;
        context.A0 = 2147942400;
        context.A0 = snapshot.ReadU16((uint)(context.A0 + 12434));
        context.V1 = snapshot.ReadU16((uint)(context.S2 + 48));
        context.V0 = context.V0 - context.A0;
        context.V1 = context.V1 & 256;
        if (context.V1 == 0)
        {
            snapshot.WriteU16((uint)(context.S2 + 6), (ushort)context.V0);
        }
        else
        {
            snapshot.WriteU16((uint)(context.S2 + 6), (ushort)context.V0);
            context.V1 = 2147942400;
            context.V1 = snapshot.ReadU16((uint)(context.V1 + 12430));
            context.V0 = 496;
            goto L_8011396C;
        }

        context.V1 = 2147942400;
        context.V1 = snapshot.ReadU16((uint)(context.V1 + 12430));
        context.V0 = 16;
    L_8011396C:
        context.V0 = context.V0 - context.V1;
        snapshot.WriteU16((uint)(context.S2 + 2), (ushort)context.V0);
        goto L_80113ADC;
    L_801137B8:
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 48));
        if (context.V0 == 0)
        {
            context.V1 = 2147942400;
            context.V1 = context.V1 + 12028;
            context.V0 = snapshot.ReadU32((uint)(context.V1));
            context.V0 = ((int)context.V0 < 9 ? 1u : 0u) != 0 ? 1u : 0u;
            if (context.V0 == 0)
            {
                context.V0 = 4;
            }
            else
            {
                context.V0 = 4;
                context.At = 2147942400;
                snapshot.WriteU32((uint)(context.At + 12020), 0);
                snapshot.WriteU32((uint)(context.V1), context.V0);
                context.V0 = 1;
                snapshot.WriteU8((uint)(context.S2 + 132), (byte)context.V0);
            }
        }

        context.V0 = snapshot.ReadU8((uint)(context.S2 + 132));
        if (context.V0 == 0)
        {
            context.V0 = 2;
            goto L_80113ADC;
        }

        context.V0 = 2;
        snapshot.WriteU16((uint)(context.S2 + 44), (ushort)context.V0);
        goto L_80113ADC;
    L_80113810:
        context.A0 = 2149056512;
        context.A0 = context.A0 + 1640;
        context.V0 = 4;
        context.At = 2147942400;
        snapshot.WriteU32((uint)(context.At + 12020), 0);
        context.At = 2147942400;
        snapshot.WriteU32((uint)(context.At + 12028), context.V0);
        context.A1 = context.S2;
        context.RA = 2149279668;
        AnimateEntity_bo4(context, memory);
        if (context.V0 != 0)
        {
            context.V1 = 262144;
            goto L_80113ADC;
        }

        context.V1 = 262144;
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 44));
        snapshot.WriteU32((uint)(context.S2 + 12), context.V1);
        goto L_80113AE8;
    L_80113848:
        context.V0 = 24;
        context.At = 2147942400;
        snapshot.WriteU32((uint)(context.At + 12020), 0);
        context.At = 2147942400;
        snapshot.WriteU32((uint)(context.At + 12028), context.V0);
        context.RA = 2149279716;
        MoveEntity_bo4(context, memory);
        context.V0 = snapshot.ReadU32((uint)(context.S2 + 12));
        context.S0 = snapshot.ReadU8((uint)(context.S2 + 48));
        context.V0 = context.V0 + 8192;
        snapshot.WriteU32((uint)(context.S2 + 12), context.V0);
        context.V0 = 3;
        context.S1 = context.V0 - context.S0;
        context.A0 = context.S1 << 4;
        context.V1 = 2147942400;
        context.V1 = (uint)((short)snapshot.ReadU16((uint)(context.V1 + 12434)));
        context.V0 = (uint)((short)snapshot.ReadU16((uint)(context.S2 + 6)));
        context.V1 = context.V1 + 96;
        context.V1 = context.A0 + context.V1;
        context.V0 = (uint)((int)context.V1 < (int)context.V0 ? 1u : 0u);
        // Nothing more happens until the entity's signed y exceeds that limit.
        if (context.V0 == 0)
        {
            context.V0 = 4;
            goto L_80113ADC;
        }

        context.V0 = 4;
        // Unless the index byte is 4, writes 1 at offset 320, which is 188 + 132: the flag byte of
        // the entity slot that follows.
        if (context.S0 == context.V0)
        {
            context.A0 = 222;
        }
        else
        {
            context.A0 = 222;
            context.V0 = 1;
            snapshot.WriteU8((uint)(context.S2 + 320), (byte)context.V0);
        }

        // The entity's y is set to the limit. Without bit 256 the pointer at V0-14372 is called
        // with 1616 and the base becomes 192; with bit 256 the base stays 222.
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 48));
        context.V0 = context.V0 & 256;
        if (context.V0 != 0)
        {
            snapshot.WriteU16((uint)(context.S2 + 6), (ushort)context.V1);
        }
        else
        {
            snapshot.WriteU16((uint)(context.S2 + 6), (ushort)context.V1);
            context.V0 = 2147745792;
            context.V0 = snapshot.ReadU32((uint)(context.V0 - 14372));
            context.A0 = 1616;
            context.RA = 2149279832;
            Dispatcher.Call(context, memory, context.V0);
            context.A0 = 192;
        }

        // The array whose address is in global +12420 gets two halfwords at byte offset (base +
        // 32*S1)*2, taken from the table at base+1648 at entry (7 - index)*4; index 1 without bit
        // 256 gives byte offset 512 and entry offset 24.
        context.V0 = context.S1 << 5;
        context.A0 = context.A0 + context.V0;
        context.A1 = context.A0 << 1;
        context.V1 = 7;
        context.V1 = context.V1 - context.S0;
        context.V1 = context.V1 << 2;
        context.V0 = 2147942400;
        context.V0 = snapshot.ReadU32((uint)(context.V0 + 12420));
        context.At = 2149056512;
        context.At = context.At + context.V1;
        context.A0 = snapshot.ReadU16((uint)(context.At + 1648));
        context.V0 = context.A1 + context.V0;
        snapshot.WriteU16((uint)(context.V0), (ushort)context.A0);
        context.V0 = 2147942400;
        context.V0 = snapshot.ReadU32((uint)(context.V0 + 12420));
        context.At = 2149056512;
        context.At = context.At + context.V1;
        context.V1 = snapshot.ReadU16((uint)(context.At + 1650));
        context.A1 = context.A1 + context.V0;
        snapshot.WriteU16((uint)(context.A1 + 2), (ushort)context.V1);
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 44));
        // Clears offset 12 and advances the stage through the shared increment.
        snapshot.WriteU32((uint)(context.S2 + 12), 0);
        goto L_80113AE8;
    L_801139F8:
        context.V0 = 2149056512;
        context.V0 = snapshot.ReadU32((uint)(context.V0 + 1440));
        context.V0 = context.V0 & 4;
        if (context.V0 != 0)
        {
            goto L_80113ACC;
        }

        goto L_80113ADC;
    L_80113A18:
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 48));
        context.S0 = context.V0 & 255;
        context.V0 = context.V0 & 256;
        if (context.V0 == 0)
        {
            context.A0 = 192;
        }
        else
        {
            context.A0 = 192;
            context.A0 = 222;
        }

        context.V1 = 3;
        context.V1 = context.V1 - context.S0;
        context.V0 = context.V1 << 5;
        context.A0 = context.A0 + context.V0;
        context.A0 = context.A0 << 1;
        context.V1 = context.V1 << 2;
        context.V0 = 2147942400;
        context.V0 = snapshot.ReadU32((uint)(context.V0 + 12420));
        context.At = 2149056512;
        context.At = context.At + context.V1;
        context.A1 = snapshot.ReadU16((uint)(context.At + 1648));
        context.V0 = context.A0 + context.V0;
        snapshot.WriteU16((uint)(context.V0), (ushort)context.A1);
        context.V0 = 2147942400;
        context.V0 = snapshot.ReadU32((uint)(context.V0 + 12420));
        context.At = 2149056512;
        context.At = context.At + context.V1;
        context.V1 = snapshot.ReadU16((uint)(context.At + 1650));
        context.A0 = context.A0 + context.V0;
        snapshot.WriteU16((uint)(context.A0 + 2), (ushort)context.V1);
        goto L_80113ACC;
    L_80113A88:
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 48));
        context.V0 = context.V0 & 256;
        if (context.V0 != 0)
        {
            context.V0 = 32768;
        }
        else
        {
            context.V0 = 32768;
            context.V0 = 4294934528;
        }

        snapshot.WriteU32((uint)(context.S2 + 8), context.V0);
        context.RA = 2149280104;
        MoveEntity_bo4(context, memory);
        context.V0 = 2147942400;
        // The stage advances once x at offset 2 plus global +12430 plus 32 falls outside 0..576;
        // the unsigned compare makes sums below 0 count as outside too.
        context.V0 = (uint)((short)snapshot.ReadU16((uint)(context.V0 + 12430)));
        context.V1 = (uint)((short)snapshot.ReadU16((uint)(context.S2 + 2)));
        context.V0 = context.V0 + context.V1;
        context.V0 = context.V0 + 32;
        context.V0 = (uint)(context.V0 < 577 ? 1u : 0u);
        if (context.V0 != 0)
        {
            goto L_80113ADC;
        }

    L_80113ACC:
        context.V0 = snapshot.ReadU16((uint)(context.S2 + 44));
    L_80113AE8:
        context.V0 = context.V0 + 1;
        snapshot.WriteU16((uint)(context.S2 + 44), (ushort)context.V0);
    L_80113ADC:
        context.RA = snapshot.ReadU32((uint)(context.SP + 32));
        context.S3 = snapshot.ReadU32((uint)(context.SP + 28));
        context.S2 = snapshot.ReadU32((uint)(context.SP + 24));
        context.S1 = snapshot.ReadU32((uint)(context.SP + 20));
        context.S0 = snapshot.ReadU32((uint)(context.SP + 16));
        context.SP = context.SP + 40;
    }
}
