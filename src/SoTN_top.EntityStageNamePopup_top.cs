/*
 * Updates one entity per call, kept in S2, as a state machine. The halfword at +44 is the step and
 * the halfword at +46 is the substep, with a timer at +128 and two fade levels at +144 and +146.
 * Step 0 gets a list of 87 nodes linked through their first word and lays out two rectangle
 * halves, copies of those halves, a frame node and 80 one-row strips; it records list positions at
 * +124, +132, +136 and +140. Step 1 grows the frame and fades the layers in, step 2 waits, and
 * step 3 fades out, rewrites the strips with random bytes, dissolves them and collapses the frame
 * until the entity is destroyed. Many handlers end by printing the step and substep with FntPrint,
 * and the substep table also reaches handlers that work on the entity whose address is in S1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_top {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_top(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory) m;
        // Opens a 168-byte frame holding RA and S0–S4, which the block at l16 restores.
        c.SP = c.SP - 168;
        p.WriteU32(c.SP + 152, c.S2);
        // The entity address moves to S2 for the rest of the method, because A0 is reused as
        // scratch from here on.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 164, c.RA);
        p.WriteU32(c.SP + 160, c.S4);
        p.WriteU32(c.SP + 156, c.S3);
        p.WriteU32(c.SP + 148, c.S1);
        p.WriteU32(c.SP + 144, c.S0);
        // The step picks the branch. Step 1 goes straight to the substep dispatch further down,
        // step 0 runs setup at l0, step 2 runs the countdown at l7 and step 3 runs the teardown at
        // l8; any other value only prints. A2=1 and A1=2 stay live into l8, where they are
        // compared with the substep.
        c.A0 = p.ReadU16(c.S2 + 44);
        c.A2 = 1;
        if (c.A0 == c.A2) {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.A1 = 2;
            } else {
                c.A1 = 2;
                if (c.A0 != 0) {
                    goto l15;
                }
                goto l0;
            }
            if (c.A0 == c.A1) {
                c.V0 = 3;
                goto l7;
            }
            c.V0 = 3;
            if (c.A0 != c.V0) {
                goto l15;
            }
            goto l8;
            // Setup ends the entity through DestroyEntity_top instead of building anything if a
            // word at one fixed address or a byte at another is nonzero. That byte is the one l6
            // later sets to 1.
            l0:
            c.V0 = 2148073472;
            c.V0 = p.ReadU32(c.V0 + 30996);
            if (c.V0 != 0) {
                goto l14;
            }
            c.V0 = 2147745792;
            c.V0 = p.ReadU8(c.V0 - 16772);
            if (c.V0 != 0) {
                goto l14;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2500;
            c.RA = 0x801B6E6C;
            InitializeEntity_top(c, m);
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = 87;
            c.RA = 0x801B6E84;
            // Indirect call through a pointer read from a fixed address, with A0=4 and A1=87. 87
            // matches the nodes laid out below (4 + 2 + 1 + 80). The low 16 bits of the result,
            // sign-extended, are an index, and -1 sends control to the destroy path.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto l14;
            }
            // Multiplies the index by 52 using shifts and adds: ((i*2 + i) << 2 + i) << 2 = 52i,
            // so index 2 gives 104 bytes past the fixed base. That address is the first node of a
            // list linked through the word at offset 0 of each node.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // Keeps the index at +100 and the head node at +124. The flag word at +52 gains bit
            // 0x800000 on both branches of the null check that follows.
            p.WriteU32(c.S2 + 100, c.A0);
            p.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                p.WriteU32(c.S2 + 52, c.V0);
            } else {
                p.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 8;
                // Sets halfword +50 to 8 on every node until a null link. Interrupts.Poll runs at
                // the top of every loop iteration in this method.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Each node's halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46 are written as a
            // rectangle. +8 and +32 share one x and +20 and +44 the other; +10 and +22 share one y
            // and +34 and +46 the other. The bytes +12/+13, +24/+25, +36/+37 and +48/+49 follow
            // the same pattern.
            c.S0 = p.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.S3 = 17;
            c.T7 = 415;
            c.T2 = 4;
            c.T1 = 120;
            c.T0 = 40;
            c.A3 = 12;
            c.A2 = 157;
            c.A1 = 128;
            c.A0 = 197;
            c.V1 = 8;
            c.V0 = 192;
            // Each pass fills two nodes: the left half at x 12..128 and the right half at x
            // 128..244, both at y 157..197. S1 counts passes and the loop stops once S1 reaches 2,
            // so four nodes are written. Halfword +38 is 192 on the first pass and 191 on the
            // second, because V0 is reset to 192 and then reduced by S1 (0, then 1).
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.T4 = 124;
                c.T6 = 64;
                c.T3 = 104;
                p.WriteU16(c.S0 + 26, (ushort)c.S3);
                p.WriteU16(c.S0 + 14, (ushort)c.T7);
                p.WriteU8(c.S0 + 36, (byte)c.T2);
                p.WriteU8(c.S0 + 12, (byte)c.T2);
                p.WriteU8(c.S0 + 48, (byte)c.T1);
                p.WriteU8(c.S0 + 24, (byte)c.T1);
                p.WriteU8(c.S0 + 25, 0);
                p.WriteU8(c.S0 + 13, 0);
                p.WriteU8(c.S0 + 49, (byte)c.T0);
                p.WriteU8(c.S0 + 37, (byte)c.T0);
                p.WriteU16(c.S0 + 8, (ushort)c.A3);
                p.WriteU16(c.S0 + 32, (ushort)c.A3);
                p.WriteU16(c.S0 + 10, (ushort)c.A2);
                p.WriteU16(c.S0 + 22, (ushort)c.A2);
                p.WriteU16(c.S0 + 20, (ushort)c.A1);
                p.WriteU16(c.S0 + 44, (ushort)c.A1);
                p.WriteU16(c.S0 + 34, (ushort)c.A0);
                p.WriteU16(c.S0 + 46, (ushort)c.A0);
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                p.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = p.ReadU32(c.S0);
                // T5=244 is the right edge of the right half. T4, T6 and T3 (124, 64, 104) stay
                // live and are reused for the nodes after this loop.
                c.T5 = 244;
                p.WriteU16(c.S0 + 26, (ushort)c.S3);
                p.WriteU16(c.S0 + 14, (ushort)c.T7);
                p.WriteU8(c.S0 + 36, (byte)c.V1);
                p.WriteU8(c.S0 + 12, (byte)c.V1);
                p.WriteU8(c.S0 + 48, (byte)c.T4);
                p.WriteU8(c.S0 + 24, (byte)c.T4);
                p.WriteU8(c.S0 + 25, (byte)c.T6);
                p.WriteU8(c.S0 + 13, (byte)c.T6);
                p.WriteU8(c.S0 + 49, (byte)c.T3);
                p.WriteU8(c.S0 + 37, (byte)c.T3);
                p.WriteU16(c.S0 + 8, (ushort)c.A1);
                p.WriteU16(c.S0 + 32, (ushort)c.A1);
                p.WriteU16(c.S0 + 10, (ushort)c.A2);
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                p.WriteU16(c.S0 + 22, (ushort)c.A2);
                p.WriteU16(c.S0 + 20, (ushort)c.T5);
                p.WriteU16(c.S0 + 44, (ushort)c.T5);
                p.WriteU16(c.S0 + 34, (ushort)c.A0);
                p.WriteU16(c.S0 + 46, (ushort)c.A0);
                p.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 192;
            }
            // The fifth node, saved at +136, and the sixth node repeat the left and right halves
            // with +14=413 and +38=191. Substeps 2, 3 and 4 later reach these two nodes through
            // +136.
            c.V0 = 192;
            c.S1 = 0;
            c.T8 = 17;
            c.S4 = 415;
            c.T2 = 17;
            c.A2 = 413;
            c.V0 = 4;
            p.WriteU32(c.S2 + 136, c.S0);
            p.WriteU8(c.S0 + 36, (byte)c.V0);
            p.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 120;
            c.T1 = 40;
            c.A1 = 12;
            c.A0 = 157;
            p.WriteU8(c.S0 + 48, (byte)c.V0);
            p.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 128;
            c.V1 = 197;
            c.T0 = 191;
            c.A3 = 8;
            p.WriteU16(c.S0 + 26, (ushort)c.T2);
            p.WriteU16(c.S0 + 14, (ushort)c.A2);
            p.WriteU8(c.S0 + 25, 0);
            p.WriteU8(c.S0 + 13, 0);
            p.WriteU8(c.S0 + 49, (byte)c.T1);
            p.WriteU8(c.S0 + 37, (byte)c.T1);
            p.WriteU16(c.S0 + 8, (ushort)c.A1);
            p.WriteU16(c.S0 + 32, (ushort)c.A1);
            p.WriteU16(c.S0 + 10, (ushort)c.A0);
            p.WriteU16(c.S0 + 22, (ushort)c.A0);
            p.WriteU16(c.S0 + 20, (ushort)c.V0);
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            p.WriteU16(c.S0 + 34, (ushort)c.V1);
            p.WriteU16(c.S0 + 46, (ushort)c.V1);
            p.WriteU16(c.S0 + 38, (ushort)c.T0);
            p.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = p.ReadU32(c.S0);
            c.T7 = 12;
            p.WriteU16(c.S0 + 14, (ushort)c.A2);
            c.A2 = 8;
            p.WriteU16(c.S0 + 26, (ushort)c.T2);
            p.WriteU8(c.S0 + 36, (byte)c.A2);
            p.WriteU8(c.S0 + 12, (byte)c.A2);
            p.WriteU8(c.S0 + 48, (byte)c.T4);
            p.WriteU8(c.S0 + 24, (byte)c.T4);
            p.WriteU8(c.S0 + 25, (byte)c.T6);
            p.WriteU8(c.S0 + 13, (byte)c.T6);
            p.WriteU8(c.S0 + 49, (byte)c.T3);
            p.WriteU8(c.S0 + 37, (byte)c.T3);
            p.WriteU16(c.S0 + 8, (ushort)c.V0);
            p.WriteU16(c.S0 + 32, (ushort)c.V0);
            p.WriteU16(c.S0 + 10, (ushort)c.A0);
            p.WriteU16(c.S0 + 22, (ushort)c.A0);
            p.WriteU16(c.S0 + 20, (ushort)c.T5);
            p.WriteU16(c.S0 + 44, (ushort)c.T5);
            p.WriteU16(c.S0 + 34, (ushort)c.V1);
            p.WriteU16(c.S0 + 46, (ushort)c.V1);
            p.WriteU16(c.S0 + 38, (ushort)c.T0);
            p.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = p.ReadU32(c.S0);
            // The seventh node, saved at +132, spans x 12..244 and y 155..199, with +14=351,
            // +26=26, +38=176 and +50=29. Byte +12 is written as 0 and +24 as 64 and each is read
            // back, so +36 and +48 receive the same values.
            c.S3 = 128;
            p.WriteU32(c.S2 + 132, c.S0);
            p.WriteU8(c.S0 + 12, 0);
            c.V1 = p.ReadU8(c.S0 + 12);
            c.A3 = 4;
            p.WriteU8(c.S0 + 24, (byte)c.T6);
            c.A0 = p.ReadU8(c.S0 + 24);
            c.V0 = 3;
            p.WriteU8(c.S0 + 7, (byte)c.V0);
            c.V0 = 26;
            p.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 351;
            p.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 192;
            p.WriteU8(c.S0 + 13, (byte)c.V0);
            p.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 255;
            p.WriteU8(c.S0 + 37, (byte)c.V0);
            p.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V0 = 155;
            p.WriteU16(c.S0 + 10, (ushort)c.V0);
            p.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 199;
            p.WriteU16(c.S0 + 34, (ushort)c.V0);
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = 16;
            p.WriteU16(c.S0 + 8, (ushort)c.A1);
            p.WriteU16(c.S0 + 32, (ushort)c.A1);
            p.WriteU16(c.S0 + 20, (ushort)c.T5);
            p.WriteU16(c.S0 + 44, (ushort)c.T5);
            p.WriteU8(c.S0 + 4, (byte)c.V0);
            p.WriteU8(c.S0 + 5, (byte)c.T1);
            p.WriteU8(c.S0 + 36, (byte)c.V1);
            p.WriteU8(c.S0 + 48, (byte)c.A0);
            p.WriteU8(c.S0 + 6, 0);
            // Bytes +4..+6 (16, 40, 0), together with +7 (3), are read as one word and copied to
            // +16, so the two top points share it. The word built at +28 (8, 0, 56) is copied to
            // +40 for the two bottom points.
            c.V1 = p.ReadU32(c.S0 + 4);
            c.V0 = 56;
            p.WriteU8(c.S0 + 28, (byte)c.A2);
            p.WriteU8(c.S0 + 29, 0);
            p.WriteU8(c.S0 + 30, (byte)c.V0);
            c.A0 = p.ReadU32(c.S0 + 28);
            c.V0 = 176;
            p.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 29;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            p.WriteU32(c.S0 + 16, c.V1);
            p.WriteU32(c.S0 + 40, c.A0);
            c.S0 = p.ReadU32(c.S0);
            c.A2 = 120;
            // From the eighth node on, saved at +140, come 40 one-pixel-high strips of the left
            // half. Strip k spans y k+157 to k+158, gets v bytes k and k+1, and has the word built
            // from 120, 120, 168 copied to all four colour slots. S1 ends at 40.
            p.WriteU32(c.S2 + 140, c.S0);
            c.V1 = c.S1 + 157;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                p.WriteU8(c.S0 + 49, (byte)c.V0);
                p.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 168;
                p.WriteU16(c.S0 + 10, (ushort)c.V1);
                p.WriteU16(c.S0 + 22, (ushort)c.V1);
                p.WriteU8(c.S0 + 4, (byte)c.A2);
                p.WriteU8(c.S0 + 5, (byte)c.A2);
                p.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = p.ReadU32(c.S0 + 4);
                p.WriteU16(c.S0 + 34, (ushort)c.A0);
                p.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = p.ReadU32(c.S0 + 4);
                p.WriteU8(c.S0 + 25, (byte)c.A1);
                p.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = p.ReadU32(c.S0 + 4);
                c.V0 = 192;
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                p.WriteU16(c.S0 + 26, (ushort)c.T8);
                p.WriteU16(c.S0 + 14, (ushort)c.S4);
                p.WriteU16(c.S0 + 8, (ushort)c.T7);
                p.WriteU16(c.S0 + 32, (ushort)c.T7);
                p.WriteU16(c.S0 + 20, (ushort)c.S3);
                p.WriteU16(c.S0 + 44, (ushort)c.S3);
                p.WriteU8(c.S0 + 12, (byte)c.A3);
                p.WriteU8(c.S0 + 36, (byte)c.A3);
                p.WriteU8(c.S0 + 48, (byte)c.A2);
                p.WriteU8(c.S0 + 24, (byte)c.A2);
                p.WriteU16(c.S0 + 50, (ushort)c.T7);
                p.WriteU32(c.S0 + 16, c.V1);
                p.WriteU32(c.S0 + 28, c.A0);
                p.WriteU32(c.S0 + 40, c.A1);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            c.S1 = 0;
            c.T4 = 17;
            c.T3 = 128;
            c.T2 = 244;
            c.T1 = 8;
            c.T0 = 124;
            c.A3 = 120;
            c.V1 = c.S1 + 157;
            // Builds the same 40 strips for the right half at x 128..244, with v bytes k+64 and
            // k+65, so the 80 strips together cover both halves row by row.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1 + 64;
                c.V0 = 415;
                p.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 168;
                p.WriteU16(c.S0 + 10, (ushort)c.V1);
                p.WriteU16(c.S0 + 22, (ushort)c.V1);
                p.WriteU8(c.S0 + 4, (byte)c.A3);
                p.WriteU8(c.S0 + 5, (byte)c.A3);
                p.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.A2 = c.S1 + 65;
                p.WriteU16(c.S0 + 34, (ushort)c.A0);
                p.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = p.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                p.WriteU8(c.S0 + 25, (byte)c.A1);
                p.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = p.ReadU32(c.S0 + 4);
                c.V0 = 192;
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 12;
                p.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                p.WriteU16(c.S0 + 26, (ushort)c.T4);
                p.WriteU16(c.S0 + 8, (ushort)c.T3);
                p.WriteU16(c.S0 + 32, (ushort)c.T3);
                p.WriteU16(c.S0 + 20, (ushort)c.T2);
                p.WriteU16(c.S0 + 44, (ushort)c.T2);
                p.WriteU8(c.S0 + 12, (byte)c.T1);
                p.WriteU8(c.S0 + 36, (byte)c.T1);
                p.WriteU8(c.S0 + 48, (byte)c.T0);
                p.WriteU8(c.S0 + 24, (byte)c.T0);
                p.WriteU8(c.S0 + 49, (byte)c.A2);
                p.WriteU8(c.S0 + 37, (byte)c.A2);
                p.WriteU32(c.S0 + 16, c.V1);
                p.WriteU32(c.S0 + 28, c.A0);
                p.WriteU32(c.S0 + 40, c.A1);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            // Starts the timer at 32 for substep 0. Setup then falls into the substep dispatch
            // below within the same call.
            c.V0 = 32;
            p.WriteU32(c.S2 + 128, c.V0);
        }
        // The substep selects a handler for step 1, and for step 0 right after setup; a substep of
        // 5 or more only prints.
        c.V1 = p.ReadU16(c.S2 + 46);
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto l15;
        }
        c.V0 = c.V1 << 2;
        // Reads the handler address from a table of words at a fixed base, 4 bytes per substep,
        // and matches it against the known targets. The nested range tests narrow the search
        // before each exact comparison. An address with no match is called through the dispatcher,
        // and the method then returns.
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At - 29840);
        uint caseKey = c.V0;
        if (caseKey <= 2149283368) {
            if (caseKey <= 2149282696) {
                if (caseKey == 2149282616) {
                    goto l1;
                }
                if (caseKey == 2149282696) {
                    goto l2;
                }
            } else {
                if (caseKey == 2149282848) {
                    goto l3;
                }
                if (caseKey == 2149282992) {
                    goto l4;
                }
                if (caseKey == 2149283368) {
                    goto l6;
                }
            }
        } else if (caseKey <= 2149287908) {
            if (caseKey == 2149287796) {
                goto l17;
            }
            if (caseKey == 2149287820) {
                goto l18;
            }
            if (caseKey == 2149287908) {
                goto l19;
            }
        } else {
            if (caseKey == 2149288256) {
                goto l20;
            }
            if (caseKey == 2149288420) {
                goto l21;
            }
            if (caseKey == 2149288528) {
                goto l22;
            }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // Substep 0 counts the +128 timer down by one per call and prints while it is nonzero;
        // starting from 32, the rest of this handler runs on its 33rd pass. It then collapses the
        // seventh node to a single point (x 128, y 177), sets +50 to 21 and advances the substep.
        l1:
        c.V0 = p.ReadU32(c.S2 + 128);
        if (c.V0 == 0) {
            c.V0 = c.V0 - 1;
        } else {
            c.V0 = c.V0 - 1;
            p.WriteU32(c.S2 + 128, c.V0);
            goto l15;
        }
        c.S0 = p.ReadU32(c.S2 + 132);
        c.V0 = 128;
        p.WriteU16(c.S0 + 32, (ushort)c.V0);
        p.WriteU16(c.S0 + 8, (ushort)c.V0);
        p.WriteU16(c.S0 + 44, (ushort)c.V0);
        p.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = 177;
        p.WriteU16(c.S0 + 22, (ushort)c.V0);
        p.WriteU16(c.S0 + 10, (ushort)c.V0);
        p.WriteU16(c.S0 + 46, (ushort)c.V0);
        p.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = 21;
        p.WriteU16(c.S0 + 50, (ushort)c.V0);
        goto l11;
        // Substep 1 grows the seventh node by one step per call. The top edge moves up 4 and the
        // bottom down 4 while the top is at least 156; the left edge moves left 8 and the right
        // edge right 8 while the left is at least 13. A0 records whether either edge moved. From
        // 177 the top passes 177, 173, 169, 165, 161, 157 and stops at 153 (bottom 201); from 128
        // the left stops at 8 (right 248) after 15 calls.
        l2:
        c.S0 = p.ReadU32(c.S2 + 132);
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 10);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 0;
        } else {
            c.A0 = 0;
            c.A0 = 1;
            c.V0 = p.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 4;
            p.WriteU16(c.S0 + 10, (ushort)c.V1);
            p.WriteU16(c.S0 + 22, (ushort)c.V1);
            c.V0 = c.V0 + 4;
            p.WriteU16(c.S0 + 34, (ushort)c.V0);
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 8);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.A0 & 255;
        } else {
            c.V0 = c.A0 & 255;
            c.A0 = c.A0 | 1;
            c.V0 = p.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 8;
            p.WriteU16(c.S0 + 8, (ushort)c.V1);
            p.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V0 = c.V0 + 8;
            p.WriteU16(c.S0 + 20, (ushort)c.V0);
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = c.A0 & 255;
        }
        // Once neither edge moved, clears the timer and both fade values at +144 and +146, then
        // advances the substep.
        if (c.V0 != 0) {
            goto l15;
        }
        c.V0 = p.ReadU16(c.S2 + 46);
        p.WriteU32(c.S2 + 128, 0);
        p.WriteU16(c.S2 + 144, 0);
        p.WriteU16(c.S2 + 146, 0);
        goto l12;
        // Substep 2 raises the fade value at +144 by 3 per call and advances the substep once it
        // reaches 128 or more (0, 3, ..., 126, then 129 after 43 calls). Its low byte goes into
        // all twelve colour bytes of the fifth and sixth nodes, whose +50 becomes 117.
        l3:
        c.V0 = p.ReadU16(c.S2 + 144);
        c.V0 = c.V0 + 3;
        p.WriteU16(c.S2 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = p.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.S0 = p.ReadU32(c.S2 + 136);
        c.V1 = 117;
        p.WriteU16(c.S0 + 50, (ushort)c.V1);
        // +50 of the fifth node is written before the loop, and +50 of the sixth inside it after
        // stepping to that node. The loop exits straight to the print after the second node.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            p.WriteU8(c.S0 + 42, (byte)c.V0);
            p.WriteU8(c.S0 + 41, (byte)c.V0);
            p.WriteU8(c.S0 + 40, (byte)c.V0);
            p.WriteU8(c.S0 + 30, (byte)c.V0);
            p.WriteU8(c.S0 + 29, (byte)c.V0);
            p.WriteU8(c.S0 + 28, (byte)c.V0);
            p.WriteU8(c.S0 + 18, (byte)c.V0);
            p.WriteU8(c.S0 + 17, (byte)c.V0);
            p.WriteU8(c.S0 + 16, (byte)c.V0);
            p.WriteU8(c.S0 + 6, (byte)c.V0);
            p.WriteU8(c.S0 + 5, (byte)c.V0);
            p.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto l15;
            }
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
        }
        // Substep 3 lowers +144 by 2 per call, clamping it to 0 when the halfword goes negative.
        // The value goes into the fifth and sixth nodes with +50 set to 53.
        l4:
        c.V0 = p.ReadU16(c.S2 + 144);
        c.V0 = c.V0 - 2;
        p.WriteU16(c.S2 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            p.WriteU16(c.S2 + 144, 0);
        }
        c.S0 = p.ReadU32(c.S2 + 136);
        c.V1 = 53;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = p.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            p.WriteU8(c.S0 + 42, (byte)c.V0);
            p.WriteU8(c.S0 + 41, (byte)c.V0);
            p.WriteU8(c.S0 + 40, (byte)c.V0);
            p.WriteU8(c.S0 + 30, (byte)c.V0);
            p.WriteU8(c.S0 + 29, (byte)c.V0);
            p.WriteU8(c.S0 + 28, (byte)c.V0);
            p.WriteU8(c.S0 + 18, (byte)c.V0);
            p.WriteU8(c.S0 + 17, (byte)c.V0);
            p.WriteU8(c.S0 + 16, (byte)c.V0);
            p.WriteU8(c.S0 + 6, (byte)c.V0);
            p.WriteU8(c.S0 + 5, (byte)c.V0);
            p.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0);
        } while (c.V0 != 0);
        // While +144 is nonzero, +146 is set to 128 minus it, so one level rises as the other
        // falls; once +144 is 0, +146 instead grows by 4 per call. Starting from 129, the first
        // call gives +144 = 127 and +146 = 1.
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 144);
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 128;
            c.V0 = c.V0 - c.V1;
            goto l5;
        }
        c.V0 = p.ReadU16(c.S2 + 146);
        c.V0 = c.V0 + 4;
        l5:
        p.WriteU16(c.S2 + 146, (ushort)c.V0);
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 146);
        // When +146 reaches 128 or more, clamps it to 128 and advances the substep.
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = p.ReadU16(c.S2 + 46);
            c.V1 = 128;
            p.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // Writes +146 into the first two nodes with +50 set to 53, then into the third and fourth
        // nodes with +50 set to 21.
        c.S0 = p.ReadU32(c.S2 + 124);
        c.V1 = 53;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = p.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            p.WriteU8(c.S0 + 42, (byte)c.V0);
            p.WriteU8(c.S0 + 41, (byte)c.V0);
            p.WriteU8(c.S0 + 40, (byte)c.V0);
            p.WriteU8(c.S0 + 30, (byte)c.V0);
            p.WriteU8(c.S0 + 29, (byte)c.V0);
            p.WriteU8(c.S0 + 28, (byte)c.V0);
            p.WriteU8(c.S0 + 18, (byte)c.V0);
            p.WriteU8(c.S0 + 17, (byte)c.V0);
            p.WriteU8(c.S0 + 16, (byte)c.V0);
            p.WriteU8(c.S0 + 6, (byte)c.V0);
            p.WriteU8(c.S0 + 5, (byte)c.V0);
            p.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0);
        } while (c.V0 != 0);
        c.S1 = 0;
        c.V1 = 21;
        p.WriteU16(c.S0 + 50, (ushort)c.V1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            p.WriteU8(c.S0 + 42, (byte)c.V0);
            p.WriteU8(c.S0 + 41, (byte)c.V0);
            p.WriteU8(c.S0 + 40, (byte)c.V0);
            p.WriteU8(c.S0 + 30, (byte)c.V0);
            p.WriteU8(c.S0 + 29, (byte)c.V0);
            p.WriteU8(c.S0 + 28, (byte)c.V0);
            p.WriteU8(c.S0 + 18, (byte)c.V0);
            p.WriteU8(c.S0 + 17, (byte)c.V0);
            p.WriteU8(c.S0 + 16, (byte)c.V0);
            p.WriteU8(c.S0 + 6, (byte)c.V0);
            p.WriteU8(c.S0 + 5, (byte)c.V0);
            p.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto l15;
            }
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
        }
        // Substep 4 sets +50 of the fifth node to 8, starts a 64-call timer and moves to step 2,
        // substep 0. It also sets the fixed-address byte that setup checks, so any later setup
        // pass destroys the entity.
        l6:
        c.S0 = p.ReadU32(c.S2 + 136);
        c.V0 = 8;
        p.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 64;
        p.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 2;
        p.WriteU16(c.S2 + 44, (ushort)c.V0);
        c.V0 = 1;
        p.WriteU16(c.S2 + 46, 0);
        c.At = 2147745792;
        p.WriteU8(c.At - 16772, (byte)c.V0);
        goto l15;
        // Step 2 counts +128 down; when it reaches 0 the entity moves to step 3, substep 0.
        // Starting from the 64 set by substep 4, this takes 64 calls.
        l7:
        c.V0 = p.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            p.WriteU32(c.S2 + 128, c.V0);
            goto l15;
        }
        p.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 3;
        p.WriteU16(c.S2 + 46, 0);
        p.WriteU16(c.S2 + 44, (ushort)c.V0);
        goto l15;
        // At this point A2 still holds 1, A1 holds 2 and A0 holds 3 (the step just compared).
        // These tests route substep 0 to l9, substep 1 to the code after this block, substep 2 to
        // l10 and substep 3 to l13.
        l8:
        c.V1 = p.ReadU16(c.S2 + 46);
        if (c.V1 == c.A2) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S1 = 0;
                    goto l9;
                }
                c.S1 = 0;
                goto l15;
            }
            if (c.V1 == c.A1) {
                goto l10;
            }
            if (c.V1 != c.A0) {
                goto l15;
            }
            goto l13;
            // Step 3, substep 0 skips the first two nodes, writes +146 into the colour bytes of
            // the third and fourth nodes with +50 set to 21, then lowers +146 by 4. From 128 it
            // reaches 0 after 32 calls; the 33rd call takes it negative, clamps it to 0 and
            // advances the substep.
            l9:
            c.S0 = p.ReadU32(c.S2 + 124);
            c.S0 = p.ReadU32(c.S0);
            c.V1 = 21;
            c.S0 = p.ReadU32(c.S0);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                p.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = p.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                p.WriteU8(c.S0 + 42, (byte)c.V0);
                p.WriteU8(c.S0 + 41, (byte)c.V0);
                p.WriteU8(c.S0 + 40, (byte)c.V0);
                p.WriteU8(c.S0 + 30, (byte)c.V0);
                p.WriteU8(c.S0 + 29, (byte)c.V0);
                p.WriteU8(c.S0 + 28, (byte)c.V0);
                p.WriteU8(c.S0 + 18, (byte)c.V0);
                p.WriteU8(c.S0 + 17, (byte)c.V0);
                p.WriteU8(c.S0 + 16, (byte)c.V0);
                p.WriteU8(c.S0 + 6, (byte)c.V0);
                p.WriteU8(c.S0 + 5, (byte)c.V0);
                p.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = p.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.V0 = p.ReadU16(c.S2 + 146);
            c.V0 = c.V0 - 4;
            p.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto l15;
            }
            c.V0 = p.ReadU16(c.S2 + 46);
            p.WriteU16(c.S2 + 146, 0);
            goto l12;
        }
        // Substep 1 sets +50 to 8 on the first four nodes: S1 starts at 1, and the loop stops
        // after the pass where it is 4.
        c.S0 = p.ReadU32(c.S2 + 124);
        c.S1 = 0;
        c.V1 = 8;
        c.S1 = c.S1 + 1;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.S1 = c.S1 + 1;
        }
        c.S1 = c.S1 + 1;
        // Rewrites all 80 strips in four groups of 20, left half then right half. Each strip gets
        // 128 in bytes +4..+6, copied to its three other colour words, a random 0..3 in byte +31,
        // 0 in byte +43, and 53 in +50.
        c.S0 = p.ReadU32(c.S2 + 140);
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = c.S1 << 2;
        // In the first and third groups, byte +19 is 4 times the index within the group: 0, 4,
        // ..., 76.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU8(c.S0 + 4, (byte)c.S3);
            p.WriteU8(c.S0 + 5, (byte)c.S3);
            p.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V0 = p.ReadU32(c.S0 + 4);
            c.V1 = p.ReadU32(c.S0 + 4);
            c.A0 = p.ReadU32(c.S0 + 4);
            c.S1 = c.S1 + 1;
            p.WriteU32(c.S0 + 16, c.V0);
            p.WriteU32(c.S0 + 28, c.V1);
            p.WriteU32(c.S0 + 40, c.A0);
            p.WriteU8(c.S0 + 19, (byte)c.A1);
            c.RA = 0x801B77B4;
            Random_top(c, m);
            c.V0 = c.V0 & 3;
            p.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            p.WriteU8(c.S0 + 43, 0);
            p.WriteU16(c.S0 + 50, (ushort)c.S4);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 128;
        c.V0 = 20;
        // In the second and fourth groups, byte +19 is -(20 - k) * 4 for index k. For k=0 that is
        // -80, stored as 176; for k=19 it is -4, stored as 252.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            p.WriteU8(c.S0 + 4, (byte)c.S3);
            p.WriteU8(c.S0 + 5, (byte)c.S3);
            p.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V1 = p.ReadU32(c.S0 + 4);
            c.A0 = p.ReadU32(c.S0 + 4);
            c.A1 = p.ReadU32(c.S0 + 4);
            c.V0 = 0 - c.V0;
            p.WriteU32(c.S0 + 16, c.V1);
            p.WriteU32(c.S0 + 28, c.A0);
            p.WriteU32(c.S0 + 40, c.A1);
            p.WriteU8(c.S0 + 19, (byte)c.V0);
            c.RA = 0x801B781C;
            Random_top(c, m);
            c.V0 = c.V0 & 3;
            p.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = 53;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            p.WriteU8(c.S0 + 43, 0);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
        c.S1 = 0;
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = c.S1 << 2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU8(c.S0 + 4, (byte)c.S3);
            p.WriteU8(c.S0 + 5, (byte)c.S3);
            p.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V0 = p.ReadU32(c.S0 + 4);
            c.V1 = p.ReadU32(c.S0 + 4);
            c.A0 = p.ReadU32(c.S0 + 4);
            c.S1 = c.S1 + 1;
            p.WriteU32(c.S0 + 16, c.V0);
            p.WriteU32(c.S0 + 28, c.V1);
            p.WriteU32(c.S0 + 40, c.A0);
            p.WriteU8(c.S0 + 19, (byte)c.A1);
            c.RA = 0x801B7880;
            Random_top(c, m);
            c.V0 = c.V0 & 3;
            p.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            p.WriteU8(c.S0 + 43, 0);
            p.WriteU16(c.S0 + 50, (ushort)c.S4);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 128;
        c.V0 = 20;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            p.WriteU8(c.S0 + 4, (byte)c.S3);
            p.WriteU8(c.S0 + 5, (byte)c.S3);
            p.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V1 = p.ReadU32(c.S0 + 4);
            c.A0 = p.ReadU32(c.S0 + 4);
            c.A1 = p.ReadU32(c.S0 + 4);
            c.V0 = 0 - c.V0;
            p.WriteU32(c.S0 + 16, c.V1);
            p.WriteU32(c.S0 + 28, c.A0);
            p.WriteU32(c.S0 + 40, c.A1);
            p.WriteU8(c.S0 + 19, (byte)c.V0);
            c.RA = 0x801B78E8;
            Random_top(c, m);
            c.V0 = c.V0 & 3;
            p.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = 53;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            p.WriteU8(c.S0 + 43, 0);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 20;
        }
        // Sets a 112-call timer and advances to substep 2.
        c.V0 = 20;
        c.V0 = p.ReadU16(c.S2 + 46);
        c.V1 = 112;
        p.WriteU32(c.S2 + 128, c.V1);
        goto l12;
        // Substep 2 calls StageNamePopupDissolver_top on each node from the eighth to the end of
        // the list. It then counts +128 down and advances the substep when the timer reaches 0.
        l10:
        c.S0 = p.ReadU32(c.S2 + 140);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B7934;
                StageNamePopupDissolver_top(c, m);
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = p.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            p.WriteU32(c.S2 + 128, c.V0);
            goto l15;
        }
        p.WriteU32(c.S2 + 128, c.V0);
        // l11 reads the current substep and l12 stores it plus one. Paths that jump straight to
        // l12 have already loaded V0 with the substep.
        l11:
        c.V0 = p.ReadU16(c.S2 + 46);
        l12:
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto l15;
        // Substep 3 dissolves the strips again, then shrinks the seventh node vertically by 2 at
        // each edge while widening it by 2 on each side. The entity is destroyed once the bottom y
        // at +34 drops below the top y at +10. Starting from y 153..201, the edges meet at 177
        // after 12 calls, and the 13th call (179 over 175) destroys it.
        l13:
        c.S0 = p.ReadU32(c.S2 + 140);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B7984;
                StageNamePopupDissolver_top(c, m);
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.S0 = p.ReadU32(c.S2 + 132);
        c.V0 = p.ReadU16(c.S0 + 10);
        c.V1 = p.ReadU16(c.S0 + 8);
        c.V0 = c.V0 + 2;
        p.WriteU16(c.S0 + 10, (ushort)c.V0);
        p.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 34);
        c.V1 = c.V1 - 2;
        p.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 32);
        c.A0 = (uint)(short)p.ReadU16(c.S0 + 10);
        c.V0 = c.V0 - 2;
        p.WriteU16(c.S0 + 34, (ushort)c.V0);
        p.WriteU16(c.S0 + 46, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 20);
        c.V1 = c.V1 - 2;
        p.WriteU16(c.S0 + 32, (ushort)c.V1);
        c.V1 = (uint)(short)p.ReadU16(c.S0 + 34);
        c.V0 = c.V0 + 2;
        p.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 44);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        c.V0 = c.V0 + 2;
        if (c.V1 == 0) {
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto l15;
        }
        p.WriteU16(c.S0 + 44, (ushort)c.V0);
        // Destroys the entity in S2 and skips the print, going straight to the register restore.
        l14:
        c.A0 = c.S2;
        c.RA = 0x801B7A04;
        DestroyEntity_top(c, m);
        goto l16;
        // Prints the step and then the substep with FntPrint, each using a format string at its
        // own fixed address.
        l15:
        c.A1 = p.ReadU16(c.S2 + 44);
        c.A0 = 2149253120;
        c.A0 = c.A0 - 29872;
        c.RA = 0x801B7A20;
        SoTN_main.FntPrint(c, m);
        c.A1 = p.ReadU16(c.S2 + 46);
        c.A0 = 2149253120;
        c.A0 = c.A0 - 29856;
        c.RA = 0x801B7A34;
        SoTN_main.FntPrint(c, m);
        // Restores RA and S0–S4 and releases the frame.
        l16:
        c.RA = p.ReadU32(c.SP + 164);
        c.S4 = p.ReadU32(c.SP + 160);
        c.S3 = p.ReadU32(c.SP + 156);
        c.S2 = p.ReadU32(c.SP + 152);
        c.S1 = p.ReadU32(c.SP + 148);
        c.S0 = p.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;
        return;
        // This target and those after it use the entity address in S1 rather than S2 and leave
        // through func_801B8B98. It initializes S1 from a fixed address, stores -4 in halfword +18
        // and continues into l18.
        l17:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2572;
        c.RA = 0x801B8784;
        InitializeEntity_top(c, m);
        c.V0 = 0xFFFFFFFCu;
        p.WriteU16(c.S1 + 18, (ushort)c.V0);
        // Calls AllocEntity_top with a fixed address in A0 and A0 + 6016 in A1; if no entity comes
        // back, S1 is destroyed. Otherwise the new entity is created from S1 with A0=33, linked at
        // S1+128 and given step 8. S1's byte +133 is set to 1 and its step advances.
        l18:
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B879C;
        AllocEntity_top(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = 33;
        } else {
            c.A0 = 33;
            c.A0 = c.S1;
            c.RA = 0x801B87B0;
            DestroyEntity_top(c, m);
            func_801B8B98(c, m);
            return;
        }
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801B87C4;
        CreateEntityFromEntity_top(c, m);
        c.V0 = 8;
        p.WriteU32(c.S1 + 128, c.S0);
        p.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V1 = 1;
        p.WriteU8(c.S1 + 133, (byte)c.V1);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 44, (ushort)c.V0);
        // Each call moves S1, then animates it with one of two fixed tables, chosen by whether
        // +136 is nonzero. While +136 is nonzero, a zero result from AnimateEntity_top decrements
        // it, and when it reaches 0 the halfwords +80 and +82 are cleared.
        l19:
        c.RA = 0x801B87EC;
        MoveEntity_top(c, m);
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 136);
        if (c.V0 != 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6512;
            c.A1 = c.S1;
            c.RA = 0x801B880C;
            AnimateEntity_top(c, m);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 136);
                c.V0 = c.V0 - 1;
                p.WriteU16(c.S1 + 136, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    p.WriteU16(c.S1 + 82, 0);
                    p.WriteU16(c.S1 + 80, 0);
                }
            }
        } else {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6524;
            c.A1 = c.S1;
            c.RA = 0x801B884C;
            AnimateEntity_top(c, m);
        }
        // Plays sound 0x68C when the word at +80 equals 2.
        c.V1 = p.ReadU32(c.S1 + 80);
        c.V0 = 2;
        if (c.V1 == c.V0) {
            c.A0 = 0x68C;
            c.RA = 0x801B8864;
            PlaySfxPositional_top(c, m);
        }
        // Stores the inverted low bit of GetSideToPlayer_top's result in +20.
        c.RA = 0x801B886C;
        GetSideToPlayer_top(c, m);
        c.V0 = c.V0 & 1;
        c.V1 = p.ReadU8(c.S1 + 133);
        c.V0 = c.V0 ^ 1;
        p.WriteU16(c.S1 + 20, (ushort)c.V0);
        // Byte +133 counts down. On reaching 0 it reloads with 128, +136 is set to 2, +80 and +82
        // are cleared, and +132 gets a random value from 0 to 7. Because l18 sets +133 to 1, this
        // happens on the first call.
        c.V1 = c.V1 - 1;
        p.WriteU8(c.S1 + 133, (byte)c.V1);
        c.V1 = c.V1 & 255;
        if (c.V1 != 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            p.WriteU16(c.S1 + 136, (ushort)c.V0);
            p.WriteU16(c.S1 + 82, 0);
            p.WriteU16(c.S1 + 80, 0);
            c.RA = 0x801B88A0;
            Random_top(c, m);
            c.V0 = c.V0 & 7;
            p.WriteU8(c.S1 + 132, (byte)c.V0);
            c.V0 = 128;
            p.WriteU8(c.S1 + 133, (byte)c.V0);
        }
        // Positions the entity linked at S1+128. It takes halfwords +2 and +6 from the entity in
        // S2 and adds an offset pair from a fixed table of 4-byte entries indexed by +132, so
        // index 3 reads the pair 12 bytes into the table.
        c.S0 = p.ReadU32(c.S1 + 128);
        c.V0 = p.ReadU16(c.S2 + 2);
        p.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 6);
        p.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V1 = p.ReadU8(c.S1 + 132);
        c.V0 = p.ReadU16(c.S0 + 2);
        c.V1 = c.V1 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.A1 = p.ReadU16(c.At + 6556);
        c.A0 = c.S1;
        c.V0 = c.V0 + c.A1;
        p.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 6);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V1 = p.ReadU16(c.At + 6558);
        c.A1 = c.S0;
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.A1 + 6, (ushort)c.V0);
        // Turns S1's halfword +124 toward the angle between S1 and the linked entity using
        // AdjustValueWithinThreshold_top with a step of 2, and stores the result. It then passes
        // that result, sign-extended, with A1=32 to a routine at a fixed address.
        c.RA = 0x801B8910;
        GetAngleBetweenEntitiesShifted_top(c, m);
        c.A0 = 2;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 124);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801B8924;
        AdjustValueWithinThreshold_top(c, m);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = 32;
        p.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 0x801B8938;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149258080);
        func_801B8B98(c, m);
        return;
        // Makes six allocation attempts, counting attempts in S2 whether or not an entity came
        // back. Each success is created from S1 with A0=33 and shifted at +2 and +6 by a random
        // -32..31 each, computed as (r & 63) - 32. It is also set to step 5 and given flag bits
        // 0x202000 at +52. S1's step then advances.
        l20:
        c.S2 = 0;
        c.S3 = 2148007936;
        c.S3 = c.S3 - 10152;
        c.A0 = c.S3;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016;
            c.RA = 0x801B8958;
            AllocEntity_top(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S2 = c.S2 + 1;
            } else {
                c.S2 = c.S2 + 1;
                c.A0 = 33;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801B8974;
                CreateEntityFromEntity_top(c, m);
                c.RA = 0x801B897C;
                Random_top(c, m);
                c.V1 = p.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 63;
                c.V1 = c.V1 - 32;
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 0x801B8994;
                Random_top(c, m);
                c.A1 = 2097152;
                c.A1 = c.A1 | 8192;
                c.V1 = 5;
                c.A0 = p.ReadU16(c.S0 + 6);
                c.V0 = c.V0 & 63;
                p.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V1 = p.ReadU32(c.S0 + 52);
                c.A0 = c.A0 - 32;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 | c.A1;
                p.WriteU16(c.S0 + 6, (ushort)c.A0);
                p.WriteU32(c.S0 + 52, c.V1);
            }
            c.V0 = c.S2 & 255;
            c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 44, (ushort)c.V0);
        // Each call moves S1, adds 8192 to word +12 and advances the byte counter +133. Calls with
        // the counter at 0 through 8 return early. The tenth call, with the counter at 9,
        // allocates an entity, passes it to DestroyEntity_top, creates it from S1 with A0=2 and
        // sets its +48 to 1; the counter then resets to 0 whether or not the allocation succeeded.
        l21:
        c.RA = 0x801B89EC;
        MoveEntity_top(c, m);
        c.V0 = p.ReadU32(c.S1 + 12);
        c.V1 = p.ReadU8(c.S1 + 133);
        c.V0 = c.V0 + 8192;
        p.WriteU32(c.S1 + 12, c.V0);
        c.V0 = c.V1 + 1;
        c.V1 = (uint)(c.V1 < 9 ? 1 : 0);
        if (c.V1 != 0) {
            p.WriteU8(c.S1 + 133, (byte)c.V0);
            func_801B8B98(c, m);
            return;
        }
        p.WriteU8(c.S1 + 133, (byte)c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B8A1C;
        AllocEntity_top(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801B8A30;
            DestroyEntity_top(c, m);
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B8A40;
            CreateEntityFromEntity_top(c, m);
            c.V0 = 1;
            p.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        p.WriteU8(c.S1 + 133, 0);
        func_801B8B98(c, m);
        return;
        // Reads S1's halfword +46 into V0 and passes control to code at a fixed address through
        // the dispatcher.
        l22:
        c.V0 = p.ReadU16(c.S1 + 46);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149288536);
    }
}
}
