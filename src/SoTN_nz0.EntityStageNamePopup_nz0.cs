/*
 * Runs the per-frame logic of a stage-name popup entity as a recompiled MIPS routine over the
 * emulated CPU context and memory. Step 0 takes a block of linked display nodes, fills them in,
 * and stores pointers to four points in that chain in the entity. Step 1 then runs five substeps
 * that open a frame and cross-fade node groups. Step 2 is a countdown. Step 3 fades nodes out,
 * scatters and dissolves the strip nodes, closes the frame and destroys the entity. Each call
 * except the destroying one ends by passing the step and substep to FntPrint.
 */
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_nz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 168-byte frame and saves RA and S0 to S4 at offsets 144 to 164. Every exit
        // through L16 pops these again, so the entity pointer in S2 survives the calls made below.
        c.SP -= 168;
        ram.WriteU32(c.SP + 152, c.S2);
        c.S2 = c.A0;
        ram.WriteU32(c.SP + 164, c.RA);
        ram.WriteU32(c.SP + 160, c.S4);
        ram.WriteU32(c.SP + 156, c.S3);
        ram.WriteU32(c.SP + 148, c.S1);
        ram.WriteU32(c.SP + 144, c.S0);
        // Reads the step. Step 1 skips to the substep switch, 0 goes to the setup at L0, 2 to L7
        // and 3 to L8. Any other value only prints.
        c.A0 = ram.ReadU16(c.S2 + 44);
        c.A2 = 1;
        // Step 1 leaves this branch with nothing more done and falls through to the substep switch
        // after the else block.
        if (c.A0 == c.A2) {
            c.V0 = (int)c.A0 < 2 ? 1U : 0U;
        } else {
            c.V0 = (int)c.A0 < 2 ? 1U : 0U;
            if (c.V0 == 0) {
                c.A1 = 2;
            } else {
                c.A1 = 2;
                // The step is an unsigned 16-bit value, so anything below 2 that is not 1 is 0 and
                // reaches the setup.
                if (c.A0 != 0) {
                    goto L15;
                }
                goto L0;
            }
            if (c.A0 == c.A1) {
                c.V0 = 3;
                goto L7;
            }
            c.V0 = 3;
            if (c.A0 != c.V0) {
                goto L15;
            }
            goto L8;
        // Step 0 setup. It does not write the step itself, and it falls through into the substep
        // switch in the same call.
        L0:
            c.V0 = 2148073472;
            c.V0 = ram.ReadU32(c.V0 + 30996);
            // A nonzero word at this global address makes the entity destroy itself without
            // building anything.
            if (c.V0 != 0) {
                goto L14;
            }
            c.V0 = 2147745792;
            // This byte is the one L6 sets to 1. Once a popup has reached that point, any later
            // popup is destroyed here during its setup.
            c.V0 = ram.ReadU8(c.V0 - 16788);
            if (c.V0 != 0) {
                goto L14;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3064;
            c.RA = 2149354820;
            // RA is loaded with the address the called routine returns to, matching the original
            // call sequence. The same is done before each call below.
            InitializeEntity_nz0(c, m);
            c.A0 = unchecked((uint)4);
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14408);
            c.A1 = unchecked((uint)87);
            c.RA = 2149354844;
            // Calls a routine through a function pointer read from a global table, passing 4 and
            // 87. The number 87 equals the 4 + 2 + 1 + 40 + 40 nodes that the code below fills in.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // Sign-extends the low 16 bits of the result. A result of -1 sends the entity to
            // destruction with nothing written.
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = unchecked((uint)-1);
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // Computes index * 52 by shifts and adds: ((i*3) << 2 + i) << 2 = 52i. For example,
            // index 3 gives 156, so each node is 52 bytes inside a fixed array.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // Stores the index at +100 and the first node's address at +124, for use by later
            // substeps.
            ram.WriteU32(c.S2 + 100, c.A0);
            ram.WriteU32(c.S2 + 124, c.S0);
            // Sets bit 0x800000 in the entity's flag word at +52.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                ram.WriteU32(c.S2 + 52, c.V0);
            } else {
                ram.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 8;
                // Walks the chain through the link word at +0 and sets the halfword at +50 to 8 on
                // each node, until it reaches a zero link.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Starts again from the first node. Every write below relies on the chain order,
            // advancing one node each time the link word is read.
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.S1 = unchecked((uint)0);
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
            // Two passes, each filling a pair of nodes (nodes 1 to 4). The value at +38 is 192
            // minus the pass number, so 192 on the first pass and 191 on the second.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.T4 = 124;
                c.T6 = 64;
                c.T3 = 104;
                // First node of the pair: +8/+32 get 12 and +20/+44 get 128, +10/+22 get 157 and
                // +34/+46 get 197. The halfword at +14 is 415 and +26 is 17.
                ram.WriteU16(c.S0 + 26, (ushort)c.S3);
                ram.WriteU16(c.S0 + 14, (ushort)c.T7);
                ram.WriteU8(c.S0 + 36, (byte)c.T2);
                ram.WriteU8(c.S0 + 12, (byte)c.T2);
                ram.WriteU8(c.S0 + 48, (byte)c.T1);
                ram.WriteU8(c.S0 + 24, (byte)c.T1);
                ram.WriteU8(c.S0 + 25, 0);
                ram.WriteU8(c.S0 + 13, 0);
                ram.WriteU8(c.S0 + 49, (byte)c.T0);
                ram.WriteU8(c.S0 + 37, (byte)c.T0);
                ram.WriteU16(c.S0 + 8, (ushort)c.A3);
                ram.WriteU16(c.S0 + 32, (ushort)c.A3);
                ram.WriteU16(c.S0 + 10, (ushort)c.A2);
                ram.WriteU16(c.S0 + 22, (ushort)c.A2);
                ram.WriteU16(c.S0 + 20, (ushort)c.A1);
                ram.WriteU16(c.S0 + 44, (ushort)c.A1);
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                // Second node of the pair: the same 157/197 values, but +8/+32 get 128 and +20/+44
                // get 244. The two nodes therefore meet at 128, and the second uses 64/104 at
                // +13/+37 instead of 0/40.
                c.S0 = ram.ReadU32(c.S0);
                c.T5 = 244;
                ram.WriteU16(c.S0 + 26, (ushort)c.S3);
                ram.WriteU16(c.S0 + 14, (ushort)c.T7);
                ram.WriteU8(c.S0 + 36, (byte)c.V1);
                ram.WriteU8(c.S0 + 12, (byte)c.V1);
                ram.WriteU8(c.S0 + 48, (byte)c.T4);
                ram.WriteU8(c.S0 + 24, (byte)c.T4);
                ram.WriteU8(c.S0 + 25, (byte)c.T6);
                ram.WriteU8(c.S0 + 13, (byte)c.T6);
                ram.WriteU8(c.S0 + 49, (byte)c.T3);
                ram.WriteU8(c.S0 + 37, (byte)c.T3);
                ram.WriteU16(c.S0 + 8, (ushort)c.A1);
                ram.WriteU16(c.S0 + 32, (ushort)c.A1);
                ram.WriteU16(c.S0 + 10, (ushort)c.A2);
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                // The exit test is computed after S1 has been incremented. It stops after the
                // second pass, leaving S0 on node 5.
                c.V0 = (int)c.S1 < 2 ? 1U : 0U;
                ram.WriteU16(c.S0 + 22, (ushort)c.A2);
                ram.WriteU16(c.S0 + 20, (ushort)c.T5);
                ram.WriteU16(c.S0 + 44, (ushort)c.T5);
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 192;
            }
            c.V0 = 192;
            c.S1 = unchecked((uint)0);
            c.T8 = 17;
            c.S4 = 415;
            c.T2 = 17;
            c.A2 = 413;
            c.V0 = 4;
            // Node 5 is remembered at +136. Nodes 5 and 6 repeat the layout of nodes 1 and 2, with
            // 413 at +14 instead of 415 and 191 at +38.
            ram.WriteU32(c.S2 + 136, c.S0);
            ram.WriteU8(c.S0 + 36, (byte)c.V0);
            ram.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 120;
            c.T1 = 40;
            c.A1 = 12;
            c.A0 = 157;
            ram.WriteU8(c.S0 + 48, (byte)c.V0);
            ram.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 128;
            c.V1 = 197;
            c.T0 = 191;
            c.A3 = 8;
            ram.WriteU16(c.S0 + 26, (ushort)c.T2);
            ram.WriteU16(c.S0 + 14, (ushort)c.A2);
            ram.WriteU8(c.S0 + 25, 0);
            ram.WriteU8(c.S0 + 13, 0);
            ram.WriteU8(c.S0 + 49, (byte)c.T1);
            ram.WriteU8(c.S0 + 37, (byte)c.T1);
            ram.WriteU16(c.S0 + 8, (ushort)c.A1);
            ram.WriteU16(c.S0 + 32, (ushort)c.A1);
            ram.WriteU16(c.S0 + 10, (ushort)c.A0);
            ram.WriteU16(c.S0 + 22, (ushort)c.A0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            ram.WriteU16(c.S0 + 34, (ushort)c.V1);
            ram.WriteU16(c.S0 + 46, (ushort)c.V1);
            ram.WriteU16(c.S0 + 38, (ushort)c.T0);
            ram.WriteU16(c.S0 + 50, (ushort)c.A3);
            // Moves to node 6. T4, T6 and T3 still hold 124, 64 and 104 from the pair loop and
            // supply its +24/+13/+37 bytes.
            c.S0 = ram.ReadU32(c.S0);
            c.T7 = 12;
            ram.WriteU16(c.S0 + 14, (ushort)c.A2);
            c.A2 = 8;
            ram.WriteU16(c.S0 + 26, (ushort)c.T2);
            ram.WriteU8(c.S0 + 36, (byte)c.A2);
            ram.WriteU8(c.S0 + 12, (byte)c.A2);
            ram.WriteU8(c.S0 + 48, (byte)c.T4);
            ram.WriteU8(c.S0 + 24, (byte)c.T4);
            ram.WriteU8(c.S0 + 25, (byte)c.T6);
            ram.WriteU8(c.S0 + 13, (byte)c.T6);
            ram.WriteU8(c.S0 + 49, (byte)c.T3);
            ram.WriteU8(c.S0 + 37, (byte)c.T3);
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            ram.WriteU16(c.S0 + 10, (ushort)c.A0);
            ram.WriteU16(c.S0 + 22, (ushort)c.A0);
            ram.WriteU16(c.S0 + 20, (ushort)c.T5);
            ram.WriteU16(c.S0 + 44, (ushort)c.T5);
            ram.WriteU16(c.S0 + 34, (ushort)c.V1);
            ram.WriteU16(c.S0 + 46, (ushort)c.V1);
            ram.WriteU16(c.S0 + 38, (ushort)c.T0);
            ram.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = ram.ReadU32(c.S0);
            c.S3 = 128;
            // Node 7 is remembered at +132. It spans 12..244 and 155..199, so it is slightly
            // larger than the node pairs, and it uses 26 at +26 and 351 at +14.
            ram.WriteU32(c.S2 + 132, c.S0);
            ram.WriteU8(c.S0 + 12, 0);
            // The byte just stored is read back so that +36 receives the same 0, and +24 is read
            // back for +48 as 64.
            c.V1 = ram.ReadU8(c.S0 + 12);
            c.A3 = 4;
            ram.WriteU8(c.S0 + 24, (byte)c.T6);
            c.A0 = ram.ReadU8(c.S0 + 24);
            c.V0 = 3;
            ram.WriteU8(c.S0 + 7, (byte)c.V0);
            c.V0 = 26;
            ram.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 351;
            ram.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 192;
            ram.WriteU8(c.S0 + 13, (byte)c.V0);
            ram.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 255;
            ram.WriteU8(c.S0 + 37, (byte)c.V0);
            ram.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V0 = 155;
            ram.WriteU16(c.S0 + 10, (ushort)c.V0);
            ram.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 199;
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = 16;
            ram.WriteU16(c.S0 + 8, (ushort)c.A1);
            ram.WriteU16(c.S0 + 32, (ushort)c.A1);
            ram.WriteU16(c.S0 + 20, (ushort)c.T5);
            ram.WriteU16(c.S0 + 44, (ushort)c.T5);
            ram.WriteU8(c.S0 + 4, (byte)c.V0);
            ram.WriteU8(c.S0 + 5, (byte)c.T1);
            ram.WriteU8(c.S0 + 36, (byte)c.V1);
            ram.WriteU8(c.S0 + 48, (byte)c.A0);
            ram.WriteU8(c.S0 + 6, 0);
            // Reads bytes 4..7 (16, 40, 0, 3) as one word so they can be copied whole into +16
            // below.
            c.V1 = ram.ReadU32(c.S0 + 4);
            c.V0 = 56;
            ram.WriteU8(c.S0 + 28, (byte)c.A2);
            ram.WriteU8(c.S0 + 29, 0);
            ram.WriteU8(c.S0 + 30, (byte)c.V0);
            // Reads the word at +28 after its first three bytes are set. Byte +31 is not written
            // here, so it keeps whatever the node already held.
            c.A0 = ram.ReadU32(c.S0 + 28);
            c.V0 = 176;
            ram.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 29;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            ram.WriteU32(c.S0 + 16, c.V1);
            ram.WriteU32(c.S0 + 40, c.A0);
            c.S0 = ram.ReadU32(c.S0);
            c.A2 = 120;
            // The first of the 80 one-row strip nodes is remembered at +140.
            ram.WriteU32(c.S2 + 140, c.S0);
            c.V1 = c.S1 + 157;
            // Fills 40 strips for the left half. Strip i gets 157+i and 158+i at +10/+22 and
            // +34/+46, and i and i+1 at +13/+25 and +37/+49. For example, i=0 gives 157..158 and
            // i=39 gives 196..197, so together they cover the 40-unit height of nodes 1 and 2.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                ram.WriteU8(c.S0 + 49, (byte)c.V0);
                ram.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 168;
                ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                ram.WriteU8(c.S0 + 4, (byte)c.A2);
                ram.WriteU8(c.S0 + 5, (byte)c.A2);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                // Bytes 4..6 are 120, 120 and 168. The same word is read three times and stored at
                // +16, +28 and +40, so all four byte groups of the strip match.
                c.V1 = ram.ReadU32(c.S0 + 4);
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = ram.ReadU32(c.S0 + 4);
                ram.WriteU8(c.S0 + 25, (byte)c.A1);
                ram.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 192;
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                // The test uses the already incremented S1, so exactly 40 strips are written
                // before the loop breaks.
                c.V0 = (int)c.S1 < 40 ? 1U : 0U;
                ram.WriteU16(c.S0 + 26, (ushort)c.T8);
                ram.WriteU16(c.S0 + 14, (ushort)c.S4);
                ram.WriteU16(c.S0 + 8, (ushort)c.T7);
                ram.WriteU16(c.S0 + 32, (ushort)c.T7);
                ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                ram.WriteU16(c.S0 + 44, (ushort)c.S3);
                ram.WriteU8(c.S0 + 12, (byte)c.A3);
                ram.WriteU8(c.S0 + 36, (byte)c.A3);
                ram.WriteU8(c.S0 + 48, (byte)c.A2);
                ram.WriteU8(c.S0 + 24, (byte)c.A2);
                ram.WriteU16(c.S0 + 50, (ushort)c.T7);
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            c.S1 = unchecked((uint)0);
            c.T4 = 17;
            c.T3 = 128;
            c.T2 = 244;
            c.T1 = 8;
            c.T0 = 124;
            c.A3 = 120;
            c.V1 = c.S1 + 157;
            // Fills the next 40 strips for the right half: 128..244 at +8/+32 and +20/+44, with
            // the second value range starting at 64+i instead of i.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1 + 64;
                c.V0 = 415;
                ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 168;
                ram.WriteU16(c.S0 + 10, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22, (ushort)c.V1);
                ram.WriteU8(c.S0 + 4, (byte)c.A3);
                ram.WriteU8(c.S0 + 5, (byte)c.A3);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = ram.ReadU32(c.S0 + 4);
                // A1 and A2 are taken before S1 is incremented, so the pair is 64+i and 65+i for
                // strip i.
                c.A2 = c.S1 + 65;
                ram.WriteU16(c.S0 + 34, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = ram.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 25, (byte)c.A1);
                ram.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = ram.ReadU32(c.S0 + 4);
                c.V0 = 192;
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 12;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 40 ? 1U : 0U;
                ram.WriteU16(c.S0 + 26, (ushort)c.T4);
                ram.WriteU16(c.S0 + 8, (ushort)c.T3);
                ram.WriteU16(c.S0 + 32, (ushort)c.T3);
                ram.WriteU16(c.S0 + 20, (ushort)c.T2);
                ram.WriteU16(c.S0 + 44, (ushort)c.T2);
                ram.WriteU8(c.S0 + 12, (byte)c.T1);
                ram.WriteU8(c.S0 + 36, (byte)c.T1);
                ram.WriteU8(c.S0 + 48, (byte)c.T0);
                ram.WriteU8(c.S0 + 24, (byte)c.T0);
                ram.WriteU8(c.S0 + 49, (byte)c.A2);
                ram.WriteU8(c.S0 + 37, (byte)c.A2);
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                ram.WriteU32(c.S0 + 40, c.A1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            c.V0 = 32;
            // Sets the countdown at +128 to 32 for the first substep that checks it.
            ram.WriteU32(c.S2 + 128, c.V0);
        }
        // Substep switch. Values 5 and above skip straight to printing. Below 5, the substep times
        // 4 indexes a five-word table of entry addresses.
        c.V1 = ram.ReadU16(c.S2 + 46);
        c.V0 = c.V1 < 5 ? 1U : 0U;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L15;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At + 2336);
        uint switchTemp0 = c.V0;
        // Each table entry is compared against the five case bodies below. A match jumps to that
        // body directly instead of through the dispatcher.
        if (switchTemp0 <= 2149356128) {
            if (switchTemp0 == 2149356048) goto L1;
            if (switchTemp0 == 2149356128) goto L2;
        } else {
            if (switchTemp0 == 2149356280) goto L3;
            if (switchTemp0 == 2149356424) goto L4;
            if (switchTemp0 == 2149356800) goto L6;
        }
        // An entry that matches none of the five is called through the dispatcher, and the method
        // returns from here.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;

    // Waits on the countdown at +128. When it is nonzero, it is decremented and stored back.
    // Starting from 32, the first 32 calls only count down and the 33rd call goes on.
    L1:
        c.V0 = ram.ReadU32(c.S2 + 128);
        if (c.V0 == 0) {
            c.V0 = c.V0 - 1;
        } else {
            c.V0 = c.V0 - 1;
            ram.WriteU32(c.S2 + 128, c.V0);
            goto L15;
        }
        // Collapses node 7 to one point: 128 at +8/+32/+20/+44 and 177 at +10/+22/+34/+46. It sets
        // +50 to 21, then increments the substep.
        c.S0 = ram.ReadU32(c.S2 + 132);
        c.V0 = 128;
        ram.WriteU16(c.S0 + 32, (ushort)c.V0);
        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = 177;
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        ram.WriteU16(c.S0 + 46, (ushort)c.V0);
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = 21;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        goto L11;

    // Grows node 7 from that point. A0 records whether any edge moved in this call.
    L2:
        c.S0 = ram.ReadU32(c.S2 + 132);
        c.V0 = unchecked((uint)(short)ram.ReadU16(c.S0 + 10));
        c.V1 = c.V0;
        // While +10 is at least 156, it drops by 4 and +34 rises by 4. From 177 this runs 6 times
        // (…157→153), so it ends at 153 and 201.
        c.V0 = (int)c.V0 < 156 ? 1U : 0U;
        if (c.V0 != 0) {
            c.A0 = 0;
        } else {
            c.A0 = 0;
            c.A0 = 1;
            c.V0 = ram.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 4;
            ram.WriteU16(c.S0 + 10, (ushort)c.V1);
            ram.WriteU16(c.S0 + 22, (ushort)c.V1);
            c.V0 = c.V0 + 4;
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
        c.V0 = unchecked((uint)(short)ram.ReadU16(c.S0 + 8));
        c.V1 = c.V0;
        // While +8 is at least 13, it drops by 8 and +20/+44 rise by 8. From 128 this runs 15
        // times (…16→8), so it ends at 8 and 248.
        c.V0 = (int)c.V0 < 13 ? 1U : 0U;
        if (c.V0 != 0) {
            c.V0 = c.A0 & 255;
        } else {
            c.V0 = c.A0 & 255;
            c.A0 = c.A0 | 1;
            c.V0 = ram.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 8;
            ram.WriteU16(c.S0 + 8, (ushort)c.V1);
            ram.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V0 = c.V0 + 8;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = c.A0 & 255;
        }
        // The 16th call is the first in which neither edge moves. It clears +128, +144 and +146,
        // then increments the substep.
        if (c.V0 != 0) {
            goto L15;
        }
        c.V0 = ram.ReadU16(c.S2 + 46);
        ram.WriteU32(c.S2 + 128, 0);
        ram.WriteU16(c.S2 + 144, 0);
        ram.WriteU16(c.S2 + 146, 0);
        goto L12;

    // Raises the level at +144 by 3 per call. Going 0, 3, …, 126, 129, the 43rd call reaches 129
    // and increments the substep, while still writing that call's level.
    L3:
        c.V0 = ram.ReadU16(c.S2 + 144);
        c.V0 = c.V0 + 3;
        ram.WriteU16(c.S2 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = (int)c.V0 < 128 ? 1U : 0U;
        if (c.V0 != 0) {
            c.S1 = unchecked((uint)0);
        } else {
            c.S1 = unchecked((uint)0);
            c.V0 = ram.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // Sets +50 to 117 on node 5 and on node 6 (the loop sets node 6's), and copies the low
        // byte of +144 into bytes 4-6, 16-18, 28-30 and 40-42 of both.
        c.S0 = ram.ReadU32(c.S2 + 136);
        c.V1 = 117;
        ram.WriteU16(c.S0 + 50, (ushort)c.V1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            ram.WriteU8(c.S0 + 42, (byte)c.V0);
            ram.WriteU8(c.S0 + 41, (byte)c.V0);
            ram.WriteU8(c.S0 + 40, (byte)c.V0);
            ram.WriteU8(c.S0 + 30, (byte)c.V0);
            ram.WriteU8(c.S0 + 29, (byte)c.V0);
            ram.WriteU8(c.S0 + 28, (byte)c.V0);
            ram.WriteU8(c.S0 + 18, (byte)c.V0);
            ram.WriteU8(c.S0 + 17, (byte)c.V0);
            ram.WriteU8(c.S0 + 16, (byte)c.V0);
            ram.WriteU8(c.S0 + 6, (byte)c.V0);
            ram.WriteU8(c.S0 + 5, (byte)c.V0);
            ram.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (int)c.S1 < 2 ? 1U : 0U;
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L15;
            }
            // Stores +50 on the next node before the second pass writes its bytes. The loop reads
            // the link twice, so node 7 is not touched.
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
        }

    // Lowers +144 by 2 per call. If the result is negative as a 16-bit value it is clamped to 0,
    // and nodes 5 and 6 get +50 = 53 and the new level.
    L4:
        c.V0 = ram.ReadU16(c.S2 + 144);
        c.V0 = c.V0 - 2;
        ram.WriteU16(c.S2 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S1 = unchecked((uint)0);
        } else {
            c.S1 = unchecked((uint)0);
            ram.WriteU16(c.S2 + 144, 0);
        }
        c.S0 = ram.ReadU32(c.S2 + 136);
        c.V1 = 53;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = ram.ReadU8(c.S2 + 144);
            c.S1 = c.S1 + 1;
            ram.WriteU8(c.S0 + 42, (byte)c.V0);
            ram.WriteU8(c.S0 + 41, (byte)c.V0);
            ram.WriteU8(c.S0 + 40, (byte)c.V0);
            ram.WriteU8(c.S0 + 30, (byte)c.V0);
            ram.WriteU8(c.S0 + 29, (byte)c.V0);
            ram.WriteU8(c.S0 + 28, (byte)c.V0);
            ram.WriteU8(c.S0 + 18, (byte)c.V0);
            ram.WriteU8(c.S0 + 17, (byte)c.V0);
            ram.WriteU8(c.S0 + 16, (byte)c.V0);
            ram.WriteU8(c.S0 + 6, (byte)c.V0);
            ram.WriteU8(c.S0 + 5, (byte)c.V0);
            ram.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (int)c.S1 < 2 ? 1U : 0U;
            c.S0 = ram.ReadU32(c.S0);
        } while (c.V0 != 0);
        // While +144 is nonzero, +146 becomes 128 minus it. For example, 129→127 gives 1. Once
        // +144 is 0, +146 instead rises by 4 each call.
        c.V0 = unchecked((uint)(short)ram.ReadU16(c.S2 + 144));
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 128;
            c.V0 = c.V0 - c.V1;
            goto L5;
        }
        c.V0 = ram.ReadU16(c.S2 + 146);
        c.V0 = c.V0 + 4;

    // When +146 reaches 128 or more, it is clamped to 128 and the substep increments. From 129
    // this happens on the 65th call: +144 clamps to 0 and 127 + 4 = 131.
    L5:
        ram.WriteU16(c.S2 + 146, (ushort)c.V0);
        c.V0 = unchecked((uint)(short)ram.ReadU16(c.S2 + 146));
        c.V0 = (int)c.V0 < 128 ? 1U : 0U;
        if (c.V0 != 0) {
            c.S1 = unchecked((uint)0);
        } else {
            c.S1 = unchecked((uint)0);
            c.V0 = ram.ReadU16(c.S2 + 46);
            c.V1 = 128;
            ram.WriteU16(c.S2 + 146, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // Nodes 1 and 2 get +50 = 53 and the +146 level in their twelve bytes. Nodes 3 and 4
        // follow with +50 = 21, so both pairs rise as nodes 5 and 6 fall.
        c.S0 = ram.ReadU32(c.S2 + 124);
        c.V1 = 53;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = ram.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            ram.WriteU8(c.S0 + 42, (byte)c.V0);
            ram.WriteU8(c.S0 + 41, (byte)c.V0);
            ram.WriteU8(c.S0 + 40, (byte)c.V0);
            ram.WriteU8(c.S0 + 30, (byte)c.V0);
            ram.WriteU8(c.S0 + 29, (byte)c.V0);
            ram.WriteU8(c.S0 + 28, (byte)c.V0);
            ram.WriteU8(c.S0 + 18, (byte)c.V0);
            ram.WriteU8(c.S0 + 17, (byte)c.V0);
            ram.WriteU8(c.S0 + 16, (byte)c.V0);
            ram.WriteU8(c.S0 + 6, (byte)c.V0);
            ram.WriteU8(c.S0 + 5, (byte)c.V0);
            ram.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (int)c.S1 < 2 ? 1U : 0U;
            c.S0 = ram.ReadU32(c.S0);
        } while (c.V0 != 0);
        c.S1 = unchecked((uint)0);
        c.V1 = 21;
        ram.WriteU16(c.S0 + 50, (ushort)c.V1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.S2 + 146);
            c.S1 = c.S1 + 1;
            ram.WriteU8(c.S0 + 42, (byte)c.V0);
            ram.WriteU8(c.S0 + 41, (byte)c.V0);
            ram.WriteU8(c.S0 + 40, (byte)c.V0);
            ram.WriteU8(c.S0 + 30, (byte)c.V0);
            ram.WriteU8(c.S0 + 29, (byte)c.V0);
            ram.WriteU8(c.S0 + 28, (byte)c.V0);
            ram.WriteU8(c.S0 + 18, (byte)c.V0);
            ram.WriteU8(c.S0 + 17, (byte)c.V0);
            ram.WriteU8(c.S0 + 16, (byte)c.V0);
            ram.WriteU8(c.S0 + 6, (byte)c.V0);
            ram.WriteU8(c.S0 + 5, (byte)c.V0);
            ram.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = (int)c.S1 < 2 ? 1U : 0U;
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L15;
            }
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
        }

    // Sets +50 on node 5 to 8 and the countdown to 64. It moves to step 2 with substep 0, and sets
    // the global byte that step 0 checks to 1.
    L6:
        c.S0 = ram.ReadU32(c.S2 + 136);
        c.V0 = 8;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 64;
        ram.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 2;
        ram.WriteU16(c.S2 + 44, (ushort)c.V0);
        c.V0 = 1;
        ram.WriteU16(c.S2 + 46, 0);
        c.At = 2147745792;
        ram.WriteU8(c.At - 16788, (byte)c.V0);
        goto L15;

    // Step 2: counts +128 down by one per call. Starting from 64, the 64th call reaches 0, stores
    // it, and switches to step 3 with substep 0.
    L7:
        c.V0 = ram.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            ram.WriteU32(c.S2 + 128, c.V0);
            goto L15;
        }
        ram.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 3;
        ram.WriteU16(c.S2 + 46, 0);
        ram.WriteU16(c.S2 + 44, (ushort)c.V0);
        goto L15;

    // Step 3 substeps. A2, A1 and A0 still hold 1, 2 and 3 from the step dispatch, so substep 1
    // falls to the block after this else, 0 goes to L9, 2 to L10, 3 to L13, and anything else
    // prints.
    L8:
        c.V1 = ram.ReadU16(c.S2 + 46);
        if (c.V1 == c.A2) {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S1 = unchecked((uint)0);
                    goto L9;
                }
                c.S1 = unchecked((uint)0);
                goto L15;
            }
            if (c.V1 == c.A1) {
                goto L10;
            }
            if (c.V1 != c.A0) {
                goto L15;
            }
            goto L13;
        // Substep 0 skips two links from the first node to reach node 3. It writes +50 = 21 and
        // the +146 level into nodes 3 and 4.
        L9:
            c.S0 = ram.ReadU32(c.S2 + 124);
            c.S0 = ram.ReadU32(c.S0);
            c.V1 = 21;
            c.S0 = ram.ReadU32(c.S0);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                ram.WriteU8(c.S0 + 42, (byte)c.V0);
                ram.WriteU8(c.S0 + 41, (byte)c.V0);
                ram.WriteU8(c.S0 + 40, (byte)c.V0);
                ram.WriteU8(c.S0 + 30, (byte)c.V0);
                ram.WriteU8(c.S0 + 29, (byte)c.V0);
                ram.WriteU8(c.S0 + 28, (byte)c.V0);
                ram.WriteU8(c.S0 + 18, (byte)c.V0);
                ram.WriteU8(c.S0 + 17, (byte)c.V0);
                ram.WriteU8(c.S0 + 16, (byte)c.V0);
                ram.WriteU8(c.S0 + 6, (byte)c.V0);
                ram.WriteU8(c.S0 + 5, (byte)c.V0);
                ram.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1U : 0U;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0);
            // Lowers +146 by 4 after writing. Starting from 128, the 33rd call writes 0, sees -4,
            // clamps it to 0, and increments the substep.
            c.V0 = ram.ReadU16(c.S2 + 146);
            c.V0 = c.V0 - 4;
            ram.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L15;
            }
            c.V0 = ram.ReadU16(c.S2 + 46);
            ram.WriteU16(c.S2 + 146, 0);
            goto L12;
        }
        // Substep 1 sets +50 = 8 on nodes 1 to 4. S1 starts at 1 and the node is written before
        // the test breaks, so the fourth node is written on the pass that exits.
        c.S0 = ram.ReadU32(c.S2 + 124);
        c.S1 = unchecked((uint)0);
        c.V1 = 8;
        c.S1 = c.S1 + 1;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (int)c.S1 < 4 ? 1U : 0U;
            ram.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.S1 = c.S1 + 1;
        }
        c.S1 = c.S1 + 1;
        // Rewrites the 80 strips in four passes of 20. Bytes 4-6 are set to 128 and copied to the
        // other three groups, byte +31 gets a random 0..3, byte +43 gets 0, and +50 gets 53.
        c.S0 = ram.ReadU32(c.S2 + 140);
        c.S1 = unchecked((uint)0);
        c.S3 = 128;
        c.S4 = 53;
        // A1 is computed before S1 increments, so byte +19 of the first 20 strips gets 0, 4, …,
        // 76. This overwrites the byte that the word copy at +16 just put there.
        c.A1 = c.S1 << 2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ram.WriteU8(c.S0 + 4, (byte)c.S3);
            ram.WriteU8(c.S0 + 5, (byte)c.S3);
            ram.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V0 = ram.ReadU32(c.S0 + 4);
            c.V1 = ram.ReadU32(c.S0 + 4);
            c.A0 = ram.ReadU32(c.S0 + 4);
            c.S1 = c.S1 + 1;
            ram.WriteU32(c.S0 + 16, c.V0);
            ram.WriteU32(c.S0 + 28, c.V1);
            ram.WriteU32(c.S0 + 40, c.A0);
            ram.WriteU8(c.S0 + 19, (byte)c.A1);
            c.RA = 2149357196;
            // Only the low two bits of Random_nz0's result in V0 are kept, giving 0..3.
            Random_nz0(c, m);
            c.V0 = c.V0 & 3;
            ram.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = (int)c.S1 < 20 ? 1U : 0U;
            ram.WriteU8(c.S0 + 43, 0);
            ram.WriteU16(c.S0 + 50, (ushort)c.S4);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = unchecked((uint)0);
        c.S3 = 128;
        c.V0 = 20;
        // Second pass: +19 gets -(20-i)*4 as a byte. For example, i=0 gives -80, stored as 176,
        // and i=19 gives -4, stored as 252.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            ram.WriteU8(c.S0 + 4, (byte)c.S3);
            ram.WriteU8(c.S0 + 5, (byte)c.S3);
            ram.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V1 = ram.ReadU32(c.S0 + 4);
            c.A0 = ram.ReadU32(c.S0 + 4);
            c.A1 = ram.ReadU32(c.S0 + 4);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S0 + 16, c.V1);
            ram.WriteU32(c.S0 + 28, c.A0);
            ram.WriteU32(c.S0 + 40, c.A1);
            ram.WriteU8(c.S0 + 19, (byte)c.V0);
            c.RA = 2149357300;
            Random_nz0(c, m);
            c.V0 = c.V0 & 3;
            ram.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = 53;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (int)c.S1 < 20 ? 1U : 0U;
            ram.WriteU8(c.S0 + 43, 0);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
        c.S1 = unchecked((uint)0);
        c.S3 = 128;
        c.S4 = 53;
        c.A1 = c.S1 << 2;
        // The third and fourth passes repeat the first two for the right-half strips, since S0
        // continues along the chain.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ram.WriteU8(c.S0 + 4, (byte)c.S3);
            ram.WriteU8(c.S0 + 5, (byte)c.S3);
            ram.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V0 = ram.ReadU32(c.S0 + 4);
            c.V1 = ram.ReadU32(c.S0 + 4);
            c.A0 = ram.ReadU32(c.S0 + 4);
            c.S1 = c.S1 + 1;
            ram.WriteU32(c.S0 + 16, c.V0);
            ram.WriteU32(c.S0 + 28, c.V1);
            ram.WriteU32(c.S0 + 40, c.A0);
            ram.WriteU8(c.S0 + 19, (byte)c.A1);
            c.RA = 2149357400;
            Random_nz0(c, m);
            c.V0 = c.V0 & 3;
            ram.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = (int)c.S1 < 20 ? 1U : 0U;
            ram.WriteU8(c.S0 + 43, 0);
            ram.WriteU16(c.S0 + 50, (ushort)c.S4);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = unchecked((uint)0);
        c.S3 = 128;
        c.V0 = 20;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 << 2;
            ram.WriteU8(c.S0 + 4, (byte)c.S3);
            ram.WriteU8(c.S0 + 5, (byte)c.S3);
            ram.WriteU8(c.S0 + 6, (byte)c.S3);
            c.V1 = ram.ReadU32(c.S0 + 4);
            c.A0 = ram.ReadU32(c.S0 + 4);
            c.A1 = ram.ReadU32(c.S0 + 4);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S0 + 16, c.V1);
            ram.WriteU32(c.S0 + 28, c.A0);
            ram.WriteU32(c.S0 + 40, c.A1);
            ram.WriteU8(c.S0 + 19, (byte)c.V0);
            c.RA = 2149357504;
            Random_nz0(c, m);
            c.V0 = c.V0 & 3;
            ram.WriteU8(c.S0 + 31, (byte)c.V0);
            c.V0 = 53;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = (int)c.S1 < 20 ? 1U : 0U;
            ram.WriteU8(c.S0 + 43, 0);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
        c.V0 = ram.ReadU16(c.S2 + 46);
        c.V1 = 112;
        // Sets the countdown to 112 and increments the substep.
        ram.WriteU32(c.S2 + 128, c.V1);
        goto L12;

    // Substep 2 passes each node from +140 onward to StageNamePopupDissolver_nz0 until a zero
    // link. It then counts +128 down, so from 112 it runs 112 calls before the substep increments.
    L10:
        c.S0 = ram.ReadU32(c.S2 + 140);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149357580;
                StageNamePopupDissolver_nz0(c, m);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = ram.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            ram.WriteU32(c.S2 + 128, c.V0);
            goto L15;
        }
        ram.WriteU32(c.S2 + 128, c.V0);

    // L11 reloads the substep, and L12 shares the step of adding one and storing it back.
    L11:
        c.V0 = ram.ReadU16(c.S2 + 46);

    L12:
        c.V0 = c.V0 + 1;
        ram.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto L15;

    // Substep 3 keeps calling the dissolver on the strips while node 7 closes.
    L13:
        c.S0 = ram.ReadU32(c.S2 + 140);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149357660;
                StageNamePopupDissolver_nz0(c, m);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Each call moves +10/+22 down by 2 and +34/+46 up by 2, while +8/+32 drop by 2 and
        // +20/+44 rise by 2. The two vertical edges approach each other and the horizontal span
        // widens.
        c.S0 = ram.ReadU32(c.S2 + 132);
        c.V0 = ram.ReadU16(c.S0 + 10);
        c.V1 = ram.ReadU16(c.S0 + 8);
        c.V0 = c.V0 + 2;
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 34);
        c.V1 = c.V1 - 2;
        ram.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = ram.ReadU16(c.S0 + 32);
        c.A0 = unchecked((uint)(short)ram.ReadU16(c.S0 + 10));
        c.V0 = c.V0 - 2;
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        ram.WriteU16(c.S0 + 46, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 20);
        c.V1 = c.V1 - 2;
        ram.WriteU16(c.S0 + 32, (ushort)c.V1);
        c.V1 = unchecked((uint)(short)ram.ReadU16(c.S0 + 34));
        c.V0 = c.V0 + 2;
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 44);
        // Compares the updated +34 with +10 as signed values. From 153 and 201, and if nothing
        // else moves them, they are equal at 177 after 12 calls, and the 13th call gives 175 < 179
        // and destroys the entity.
        c.V1 = (int)c.V1 < (int)c.A0 ? 1U : 0U;
        c.V0 = c.V0 + 2;
        if (c.V1 == 0) {
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L15;
        }
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);

    // Passes the entity pointer to DestroyEntity_nz0 and skips the printing.
    L14:
        c.A0 = c.S2;
        c.RA = 2149357788;
        DestroyEntity_nz0(c, m);
        goto L16;

    // Prints the step and then the substep with FntPrint, using two format strings stored at fixed
    // data addresses.
    L15:
        c.A1 = ram.ReadU16(c.S2 + 44);
        c.A0 = 2149253120;
        c.A0 = c.A0 + 2304;
        c.RA = 2149357816;
        SoTN_main.FntPrint(c, m);
        c.A1 = ram.ReadU16(c.S2 + 46);
        c.A0 = 2149253120;
        c.A0 = c.A0 + 2320;
        c.RA = 2149357836;
        SoTN_main.FntPrint(c, m);

    // Restores RA and S0 to S4 from the frame and releases the 168 bytes reserved at entry.
    L16:
        c.RA = ram.ReadU32(c.SP + 164);
        c.S4 = ram.ReadU32(c.SP + 160);
        c.S3 = ram.ReadU32(c.SP + 156);
        c.S2 = ram.ReadU32(c.SP + 152);
        c.S1 = ram.ReadU32(c.SP + 148);
        c.S0 = ram.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;
    }
}
