using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_cat {
#if false // Left out of the build (see README): needs UnkPrimHelper_cat, which nothing defines
        /// <summary>
        /// Runs one frame of the stage-name banner for the entity passed in A0. Step is the
        /// halfword at +0x2C and substep the one at +0x2E. +0x7C, +0x84, +0x88 and +0x8C point into
        /// one node chain linked through the word at +0x0. +0x80 is a frame countdown and
        /// +0x90/+0x92 are two fade levels. The code from block_17 on drives another entity
        /// addressed through S1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_cat(CpuContext c, IMemory m) {
            PSMemory psMem = (PSMemory)m;
            // A 0xA8-byte frame. RA and S0–S4 are saved at +0x90..+0xA4 and restored at block_16.
            c.SP -= 0xA8u;
            psMem.WriteU32(c.SP + 0x98u, c.S2);
            // Kept in S2 because A0 does not survive the calls below.
            c.S2 = c.A0;
            psMem.WriteU32(c.SP + 0xA4u, c.RA);
            psMem.WriteU32(c.SP + 0xA0u, c.S4);
            psMem.WriteU32(c.SP + 0x9Cu, c.S3);
            psMem.WriteU32(c.SP + 0x94u, c.S1);
            psMem.WriteU32(c.SP + 0x90u, c.S0);
            c.A0 = psMem.ReadU16(c.S2 + 0x2Cu);
            c.A2 = 0x1u;
            // Step 0 initialises and then falls into step 1's substep table in the same frame.
            // Step 1 goes straight to the table; steps 2 and 3 have their own blocks. Any other
            // step value only prints.
            if (c.A0 == c.A2) {
                c.V0 = (int)c.A0 < 0x2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < 0x2 ? 1u : 0u;
                if (c.V0 == 0x0u) {
                    c.A1 = 0x2u;
                } else {
                    c.A1 = 0x2u;
                    if (c.A0 != 0x0u) {
                        goto block_15;
                    }
                    goto block_0;
                }
                if (c.A0 == c.A1) {
                    c.V0 = 0x3u;
                    goto block_7;
                }
                c.V0 = 0x3u;
                if (c.A0 != c.V0) {
                    goto block_15;
                }
                goto block_8;
                block_0:
                c.V0 = 0x80090000u;
                // A nonzero word at 0x80097914, or the byte at 0x8003BE2F that substep 4 sets to
                // 1, destroys the banner before anything is allocated. The popup is therefore
                // built only until that byte is set.
                c.V0 = psMem.ReadU32(c.V0 + 0x7914u);
                if (c.V0 != 0x0u) {
                    goto block_14;
                }
                c.V0 = 0x80040000u;
                c.V0 = psMem.ReadU8(c.V0 - 0x41D1u);
                if (c.V0 != 0x0u) {
                    goto block_14;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x114Cu;
                c.RA = 0x801C9550u;
                InitializeEntity_cat(c, m);
                // Calls through the pointer at 0x8003C7B8 with A0 = 4 and A1 = 0x57. The result is
                // taken as a signed 16-bit index, and -1 destroys the entity.
                c.A0 = 0x4u;
                c.V0 = 0x80040000u;
                c.V0 = psMem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x57u;
                c.RA = 0x801C9568u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 0x10;
                c.A0 = (uint)((int)c.V0 >> 0x10);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 0x1;
                    goto block_14;
                }
                // These shifts and adds multiply the index by 0x34 (2·a+a = 3a, ×4 = 12a, +a =
                // 13a, ×4 = 52a). Index 2 gives 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.A0 << 0x1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 0x2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 0x2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S0 = c.V0 + c.V1;
                c.V0 = psMem.ReadU32(c.S2 + 0x34u);
                c.V1 = 0x800000u;
                // The index goes to +0x64, the first node to +0x7C, and bit 0x800000 is set in the
                // flags at +0x34.
                psMem.WriteU32(c.S2 + 0x64u, c.A0);
                psMem.WriteU32(c.S2 + 0x7Cu, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0x0u) {
                    psMem.WriteU32(c.S2 + 0x34u, c.V0);
                } else {
                    psMem.WriteU32(c.S2 + 0x34u, c.V0);
                    c.V0 = 0x8u;
                    // Every node in the chain first gets +0x32 = 8; this walk, unlike the ones
                    // below, stops at a null link.
                    do {
                        Interrupts.Poll(c, m);
                        psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
                        c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                    } while (c.S0 != 0x0u);
                }
                // The fixed-count walks from here consume 87 nodes: 4 in the paired loop, 3 single
                // nodes, then 40 and 40 strips. That matches the 0x57 requested above, so the
                // request size and these loops must change together; none of them checks for a
                // null link.
                c.S0 = psMem.ReadU32(c.S2 + 0x7Cu);
                c.S1 = 0x0u;
                c.S3 = 0x11u;
                c.T7 = 0x19Fu;
                c.T2 = 0x4u;
                c.T1 = 0x78u;
                c.T0 = 0x28u;
                c.A3 = 0xCu;
                c.A2 = 0x9Du;
                c.A1 = 0x80u;
                c.A0 = 0xC5u;
                c.V1 = 0x8u;
                c.V0 = 0xC0u;
                // Two passes, each filling a pair of nodes. The first node is the left half (x
                // 0x0C–0x80, u 4–0x78), the second the right half (x 0x80–0xF4, u 8–0x7C, v from
                // 0x40). Both span y 0x9D–0xC5.
                while (true) {
                    Interrupts.Poll(c, m);
                    // The first pair gets 0xC0 at +0x26 and the second 0xBF (0xC0 minus the pass
                    // index). V0 is reset to 0xC0 before each pass.
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 0x1u;
                    c.T4 = 0x7Cu;
                    c.T6 = 0x40u;
                    c.T3 = 0x68u;
                    psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.S3));
                    psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.T7));
                    psMem.WriteU8(c.S0 + 0x24u, (byte)(c.T2));
                    psMem.WriteU8(c.S0 + 0xCu, (byte)(c.T2));
                    psMem.WriteU8(c.S0 + 0x30u, (byte)(c.T1));
                    psMem.WriteU8(c.S0 + 0x18u, (byte)(c.T1));
                    psMem.WriteU8(c.S0 + 0x19u, (byte)(0x0));
                    psMem.WriteU8(c.S0 + 0xDu, (byte)(0x0));
                    psMem.WriteU8(c.S0 + 0x31u, (byte)(c.T0));
                    psMem.WriteU8(c.S0 + 0x25u, (byte)(c.T0));
                    psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.A3));
                    psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.A3));
                    psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.A2));
                    psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.A2));
                    psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.A1));
                    psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.A1));
                    psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.A0));
                    psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.A0));
                    psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
                    psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                    c.T5 = 0xF4u;
                    psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.S3));
                    psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.T7));
                    psMem.WriteU8(c.S0 + 0x24u, (byte)(c.V1));
                    psMem.WriteU8(c.S0 + 0xCu, (byte)(c.V1));
                    psMem.WriteU8(c.S0 + 0x30u, (byte)(c.T4));
                    psMem.WriteU8(c.S0 + 0x18u, (byte)(c.T4));
                    psMem.WriteU8(c.S0 + 0x19u, (byte)(c.T6));
                    psMem.WriteU8(c.S0 + 0xDu, (byte)(c.T6));
                    psMem.WriteU8(c.S0 + 0x31u, (byte)(c.T3));
                    psMem.WriteU8(c.S0 + 0x25u, (byte)(c.T3));
                    psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.A1));
                    psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.A1));
                    psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.A2));
                    psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
                    c.V0 = (int)c.S1 < 0x2 ? 1u : 0u;
                    psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.A2));
                    psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.T5));
                    psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.T5));
                    psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.A0));
                    psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.A0));
                    psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                    if (c.V0 == 0x0u) {
                        break;
                    }
                    c.V0 = 0xC0u;
                }
                // Nodes 4 and 5 repeat the two halves with clut 0x19D and +0x26 = 0xBF. Node 4 is
                // remembered at +0x88 for the fades.
                c.V0 = 0xC0u;
                c.S1 = 0x0u;
                c.T8 = 0x11u;
                c.S4 = 0x19Fu;
                c.T2 = 0x11u;
                c.A2 = 0x19Du;
                c.V0 = 0x4u;
                psMem.WriteU32(c.S2 + 0x88u, c.S0);
                psMem.WriteU8(c.S0 + 0x24u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0xCu, (byte)(c.V0));
                c.V0 = 0x78u;
                c.T1 = 0x28u;
                c.A1 = 0xCu;
                c.A0 = 0x9Du;
                psMem.WriteU8(c.S0 + 0x30u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x18u, (byte)(c.V0));
                c.V0 = 0x80u;
                c.V1 = 0xC5u;
                c.T0 = 0xBFu;
                c.A3 = 0x8u;
                psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.T2));
                psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.A2));
                psMem.WriteU8(c.S0 + 0x19u, (byte)(0x0));
                psMem.WriteU8(c.S0 + 0xDu, (byte)(0x0));
                psMem.WriteU8(c.S0 + 0x31u, (byte)(c.T1));
                psMem.WriteU8(c.S0 + 0x25u, (byte)(c.T1));
                psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.A1));
                psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.A1));
                psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.A0));
                psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.A0));
                psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.V1));
                psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V1));
                psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.T0));
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.A3));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                // T3, T4, T5 and T6 still hold 0x68, 0x7C, 0xF4 and 0x40 from the paired loop.
                // This second node and the one after it rely on those leftovers.
                c.T7 = 0xCu;
                // The clut write must use A2 before A2 is reused as 8 on the next line.
                psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.A2));
                c.A2 = 0x8u;
                psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.T2));
                psMem.WriteU8(c.S0 + 0x24u, (byte)(c.A2));
                psMem.WriteU8(c.S0 + 0xCu, (byte)(c.A2));
                psMem.WriteU8(c.S0 + 0x30u, (byte)(c.T4));
                psMem.WriteU8(c.S0 + 0x18u, (byte)(c.T4));
                psMem.WriteU8(c.S0 + 0x19u, (byte)(c.T6));
                psMem.WriteU8(c.S0 + 0xDu, (byte)(c.T6));
                psMem.WriteU8(c.S0 + 0x31u, (byte)(c.T3));
                psMem.WriteU8(c.S0 + 0x25u, (byte)(c.T3));
                psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.A0));
                psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.A0));
                psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.T5));
                psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.T5));
                psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.V1));
                psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V1));
                psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.T0));
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.A3));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                c.S3 = 0x80u;
                // Node 6, kept at +0x84, is one quad spanning x 0x0C–0xF4 and y 0x9B–0xC7 with
                // +0x32 = 0x1D. Substeps 0, 1 and step 3's last substep reshape it.
                psMem.WriteU32(c.S2 + 0x84u, c.S0);
                // Writing then reading back +0xC and +0x18 loads V1 = 0 and A0 = 0x40. These are
                // stored to +0x24 and +0x30 further down.
                psMem.WriteU8(c.S0 + 0xCu, (byte)(0x0));
                c.V1 = psMem.ReadU8(c.S0 + 0xCu);
                c.A3 = 0x4u;
                psMem.WriteU8(c.S0 + 0x18u, (byte)(c.T6));
                c.A0 = psMem.ReadU8(c.S0 + 0x18u);
                c.V0 = 0x3u;
                psMem.WriteU8(c.S0 + 0x7u, (byte)(c.V0));
                c.V0 = 0x1Au;
                psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0));
                c.V0 = 0x15Fu;
                psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.V0));
                c.V0 = 0xC0u;
                psMem.WriteU8(c.S0 + 0xDu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
                c.V0 = 0xFFu;
                psMem.WriteU8(c.S0 + 0x25u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x31u, (byte)(c.V0));
                c.V0 = 0x9Bu;
                psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                c.V0 = 0xC7u;
                psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V0));
                c.V0 = 0x10u;
                psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.A1));
                psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.A1));
                psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.T5));
                psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.T5));
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.T1));
                psMem.WriteU8(c.S0 + 0x24u, (byte)(c.V1));
                psMem.WriteU8(c.S0 + 0x30u, (byte)(c.A0));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(0x0));
                // The word is read only after bytes +0x4 to +0x7 are set, so +0x10 gets that color
                // together with byte +0x7 = 3. The same holds for the +0x1C word read below and
                // copied to +0x28.
                c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                c.V0 = 0x38u;
                psMem.WriteU8(c.S0 + 0x1Cu, (byte)(c.A2));
                psMem.WriteU8(c.S0 + 0x1Du, (byte)(0x0));
                psMem.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
                c.A0 = psMem.ReadU32(c.S0 + 0x1Cu);
                c.V0 = 0xB0u;
                psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
                c.V0 = 0x1Du;
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
                psMem.WriteU32(c.S0 + 0x10u, c.V1);
                psMem.WriteU32(c.S0 + 0x28u, c.A0);
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                c.A2 = 0x78u;
                // Node 7 begins the 80 one-pixel strips. +0x8C points at it, and step 3 and the
                // dissolver work from there.
                psMem.WriteU32(c.S2 + 0x8Cu, c.S0);
                c.V1 = c.S1 + 0x9Du;
                // Forty strips of the left half. Strip i covers y 0x9D+i to 0x9E+i and texture
                // rows i to i+1, so strip 39 ends at y 0xC5, the bottom of the halves above. All
                // four color words are the same 0x78, 0x78, 0xA8 word.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 0x9Eu;
                    c.A1 = c.S1;
                    c.V0 = c.S1 + 0x1u;
                    c.S1 = c.V0;
                    c.V0 = c.S1;
                    psMem.WriteU8(c.S0 + 0x31u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x25u, (byte)(c.V0));
                    c.V0 = 0xA8u;
                    psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.V1));
                    psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.V1));
                    psMem.WriteU8(c.S0 + 0x4u, (byte)(c.A2));
                    psMem.WriteU8(c.S0 + 0x5u, (byte)(c.A2));
                    psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                    c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                    psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.A0));
                    psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.A0));
                    c.A0 = psMem.ReadU32(c.S0 + 0x4u);
                    psMem.WriteU8(c.S0 + 0x19u, (byte)(c.A1));
                    psMem.WriteU8(c.S0 + 0xDu, (byte)(c.A1));
                    c.A1 = psMem.ReadU32(c.S0 + 0x4u);
                    c.V0 = 0xC0u;
                    psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
                    c.V0 = (int)c.S1 < 0x28 ? 1u : 0u;
                    psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.T8));
                    psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.S4));
                    psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.T7));
                    psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.T7));
                    psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.S3));
                    psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.S3));
                    psMem.WriteU8(c.S0 + 0xCu, (byte)(c.A3));
                    psMem.WriteU8(c.S0 + 0x24u, (byte)(c.A3));
                    psMem.WriteU8(c.S0 + 0x30u, (byte)(c.A2));
                    psMem.WriteU8(c.S0 + 0x18u, (byte)(c.A2));
                    psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.T7));
                    psMem.WriteU32(c.S0 + 0x10u, c.V1);
                    psMem.WriteU32(c.S0 + 0x1Cu, c.A0);
                    psMem.WriteU32(c.S0 + 0x28u, c.A1);
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                    if (c.V0 == 0x0u) {
                        break;
                    }
                    c.V1 = c.S1 + 0x9Du;
                }
                c.V1 = c.S1 + 0x9Du;
                c.S1 = 0x0u;
                c.T4 = 0x11u;
                c.T3 = 0x80u;
                c.T2 = 0xF4u;
                c.T1 = 0x8u;
                c.T0 = 0x7Cu;
                c.A3 = 0x78u;
                c.V1 = c.S1 + 0x9Du;
                // Forty strips of the right half, with the same rows on screen and texture rows
                // 0x40+i to 0x41+i.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 0x9Eu;
                    c.A1 = c.S1 + 0x40u;
                    c.V0 = 0x19Fu;
                    psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.V0));
                    c.V0 = 0xA8u;
                    psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.V1));
                    psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.V1));
                    psMem.WriteU8(c.S0 + 0x4u, (byte)(c.A3));
                    psMem.WriteU8(c.S0 + 0x5u, (byte)(c.A3));
                    psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                    c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                    c.A2 = c.S1 + 0x41u;
                    psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.A0));
                    psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.A0));
                    c.A0 = psMem.ReadU32(c.S0 + 0x4u);
                    c.S1 = c.S1 + 0x1u;
                    psMem.WriteU8(c.S0 + 0x19u, (byte)(c.A1));
                    psMem.WriteU8(c.S0 + 0xDu, (byte)(c.A1));
                    c.A1 = psMem.ReadU32(c.S0 + 0x4u);
                    c.V0 = 0xC0u;
                    psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
                    c.V0 = 0xCu;
                    psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
                    c.V0 = (int)c.S1 < 0x28 ? 1u : 0u;
                    psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.T4));
                    psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.T3));
                    psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.T3));
                    psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.T2));
                    psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.T2));
                    psMem.WriteU8(c.S0 + 0xCu, (byte)(c.T1));
                    psMem.WriteU8(c.S0 + 0x24u, (byte)(c.T1));
                    psMem.WriteU8(c.S0 + 0x30u, (byte)(c.T0));
                    psMem.WriteU8(c.S0 + 0x18u, (byte)(c.T0));
                    psMem.WriteU8(c.S0 + 0x31u, (byte)(c.A2));
                    psMem.WriteU8(c.S0 + 0x25u, (byte)(c.A2));
                    psMem.WriteU32(c.S0 + 0x10u, c.V1);
                    psMem.WriteU32(c.S0 + 0x1Cu, c.A0);
                    psMem.WriteU32(c.S0 + 0x28u, c.A1);
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                    if (c.V0 == 0x0u) {
                        break;
                    }
                    c.V1 = c.S1 + 0x9Du;
                }
                c.V1 = c.S1 + 0x9Du;
                c.V0 = 0x20u;
                // Substep 0 waits on this countdown.
                psMem.WriteU32(c.S2 + 0x80u, c.V0);
            }
            // Substeps 0–4 jump through a word table at 0x801B6A7C; a substep of 5 or more goes
            // straight to the print.
            c.V1 = psMem.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V1 < 0x5u ? 1u : 0u;
            if (c.V0 == 0x0u) {
                c.V0 = c.V1 << 0x2;
                goto block_15;
            }
            c.V0 = c.V1 << 0x2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = psMem.ReadU32(c.At + 0x6A7Cu);
            uint target = c.V0;
            if (target <= 0x801CA66Cu) {
                if (target <= 0x801CA34Cu) {
                    if (target <= 0x801C9B04u) {
                        if (target == 0x801C9A1Cu) {
                            goto block_1;
                        }
                        if (target == 0x801C9A6Cu) {
                            goto block_2;
                        }
                        if (target == 0x801C9B04u) {
                            goto block_3;
                        }
                    } else {
                        if (target == 0x801C9B94u) {
                            goto block_4;
                        }
                        if (target == 0x801C9D0Cu) {
                            goto block_6;
                        }
                        if (target == 0x801CA34Cu) {
                            goto block_17;
                        }
                    }
                } else if (target <= 0x801CA48Cu) {
                    if (target == 0x801CA380u) {
                        goto block_18;
                    }
                    if (target == 0x801CA3C0u) {
                        goto block_19;
                    }
                    if (target == 0x801CA48Cu) {
                        goto block_20;
                    }
                } else {
                    if (target == 0x801CA4D8u) {
                        goto block_21;
                    }
                    if (target == 0x801CA628u) {
                        goto block_25;
                    }
                    if (target == 0x801CA66Cu) {
                        goto block_26;
                    }
                }
            } else if (target <= 0x801CA9D0u) {
                if (target <= 0x801CA8E0u) {
                    if (target == 0x801CA6C4u) {
                        goto block_28;
                    }
                    if (target == 0x801CA6F0u) {
                        goto block_29;
                    }
                    if (target == 0x801CA8E0u) {
                        goto block_30;
                    }
                } else {
                    if (target == 0x801CA940u) {
                        goto block_31;
                    }
                    if (target == 0x801CA968u) {
                        goto block_32;
                    }
                    if (target == 0x801CA9D0u) {
                        goto block_34;
                    }
                }
            } else if (target <= 0x801CAB50u) {
                if (target == 0x801CAA70u) {
                    goto block_36;
                }
                if (target == 0x801CAB14u) {
                    goto block_37;
                }
                if (target == 0x801CAB50u) {
                    goto block_38;
                }
            } else {
                if (target == 0x801CABE4u) {
                    goto block_39;
                }
                if (target == 0x801CACB8u) {
                    goto block_41;
                }
                if (target == 0x801CAD14u) {
                    goto block_43;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            block_1:
            c.V0 = psMem.ReadU32(c.S2 + 0x80u);
            if (c.V0 == 0x0u) {
                c.V0 = c.V0 - 0x1u;
            } else {
                c.V0 = c.V0 - 0x1u;
                psMem.WriteU32(c.S2 + 0x80u, c.V0);
                goto block_15;
            }
            // Collapses node 6 to a single point at x 0x80, y 0xB1, ready to be widened.
            c.S0 = psMem.ReadU32(c.S2 + 0x84u);
            c.V0 = 0x80u;
            psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
            c.V0 = 0xB1u;
            psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.V0));
            c.V0 = 0x15u;
            psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
            goto block_11;
            block_2:
            c.S0 = psMem.ReadU32(c.S2 + 0x84u);
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0xAu);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 0x9C ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.A0 = 0x0u;
            } else {
                c.A0 = 0x0u;
                c.A0 = 0x1u;
                c.V0 = psMem.ReadU16(c.S0 + 0x22u);
                c.V1 = c.V1 - 0x4u;
                psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.V1));
                psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.V1));
                c.V0 = c.V0 + 0x4u;
                psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V0));
            }
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x8u);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 0xD ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.V0 = c.A0 & 0xFFu;
            } else {
                c.V0 = c.A0 & 0xFFu;
                c.A0 = c.A0 | 0x1u;
                c.V0 = psMem.ReadU16(c.S0 + 0x14u);
                c.V1 = c.V1 - 0x8u;
                psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.V1));
                psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.V1));
                c.V0 = c.V0 + 0x8u;
                psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
                psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                c.V0 = c.A0 & 0xFFu;
            }
            // A0 is nonzero if either edge moved this frame; the substep advances only on a frame
            // where neither moved.
            if (c.V0 != 0x0u) {
                goto block_15;
            }
            c.V0 = psMem.ReadU16(c.S2 + 0x2Eu);
            // Clears the countdown and both fade levels before the fade-in.
            psMem.WriteU32(c.S2 + 0x80u, (uint)(0x0));
            psMem.WriteU16(c.S2 + 0x90u, (ushort)(0x0));
            psMem.WriteU16(c.S2 + 0x92u, (ushort)(0x0));
            goto block_12;
            block_3:
            c.V0 = psMem.ReadU16(c.S2 + 0x90u);
            c.V0 = c.V0 + 0x3u;
            psMem.WriteU16(c.S2 + 0x90u, (ushort)(c.V0));
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.S1 = 0x0u;
            } else {
                c.S1 = 0x0u;
                c.V0 = psMem.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 + 0x1u;
                psMem.WriteU16(c.S2 + 0x2Eu, (ushort)(c.V0));
            }
            // Writes the low byte of +0x90 into all twelve color bytes of nodes 4 and 5. The
            // second node's +0x32 is written at the bottom of the loop, only when it continues.
            c.S0 = psMem.ReadU32(c.S2 + 0x88u);
            c.V1 = 0x75u;
            psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = psMem.ReadU8(c.S2 + 0x90u);
                c.S1 = c.S1 + 0x1u;
                psMem.WriteU8(c.S0 + 0x2Au, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x29u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x28u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Du, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Cu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x12u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x11u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x10u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                c.V0 = (int)c.S1 < 0x2 ? 1u : 0u;
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    goto block_15;
                }
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
            }
            block_4:
            c.V0 = psMem.ReadU16(c.S2 + 0x90u);
            c.V0 = c.V0 - 0x2u;
            psMem.WriteU16(c.S2 + 0x90u, (ushort)(c.V0));
            c.V0 = c.V0 << 0x10;
            if ((int)c.V0 >= 0x0) {
                c.S1 = 0x0u;
            } else {
                c.S1 = 0x0u;
                psMem.WriteU16(c.S2 + 0x90u, (ushort)(0x0));
            }
            c.S0 = psMem.ReadU32(c.S2 + 0x88u);
            c.V1 = 0x35u;
            do {
                Interrupts.Poll(c, m);
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
                c.V0 = psMem.ReadU8(c.S2 + 0x90u);
                c.S1 = c.S1 + 0x1u;
                psMem.WriteU8(c.S0 + 0x2Au, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x29u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x28u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Du, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Cu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x12u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x11u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x10u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                c.V0 = (int)c.S1 < 0x2 ? 1u : 0u;
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
            } while (c.V0 != 0x0u);
            // While +0x90 is nonzero, +0x92 is its complement, so the two sum to 0x80 (+0x90 =
            // 0x41 gives +0x92 = 0x3F). After that +0x92 rises by 4 per frame.
            c.V0 = (uint)(short)psMem.ReadU16(c.S2 + 0x90u);
            if (c.V0 == 0x0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = 0x80u;
                c.V0 = c.V0 - c.V1;
                goto block_5;
            }
            c.V0 = psMem.ReadU16(c.S2 + 0x92u);
            c.V0 = c.V0 + 0x4u;
            block_5:
            psMem.WriteU16(c.S2 + 0x92u, (ushort)(c.V0));
            // +0x92 is capped at 0x80, and reaching it advances the substep.
            c.V0 = (uint)(short)psMem.ReadU16(c.S2 + 0x92u);
            c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.S1 = 0x0u;
            } else {
                c.S1 = 0x0u;
                c.V0 = psMem.ReadU16(c.S2 + 0x2Eu);
                c.V1 = 0x80u;
                psMem.WriteU16(c.S2 + 0x92u, (ushort)(c.V1));
                c.V0 = c.V0 + 0x1u;
                psMem.WriteU16(c.S2 + 0x2Eu, (ushort)(c.V0));
            }
            // The first two nodes of the chain take mode 0x35 and brightness +0x92. The loop
            // leaves S0 on node 2 for the next loop.
            c.S0 = psMem.ReadU32(c.S2 + 0x7Cu);
            c.V1 = 0x35u;
            do {
                Interrupts.Poll(c, m);
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
                c.V0 = psMem.ReadU8(c.S2 + 0x92u);
                c.S1 = c.S1 + 0x1u;
                psMem.WriteU8(c.S0 + 0x2Au, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x29u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x28u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Du, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Cu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x12u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x11u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x10u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                c.V0 = (int)c.S1 < 0x2 ? 1u : 0u;
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
            } while (c.V0 != 0x0u);
            // Nodes 2 and 3 take mode 0x15 with the same brightness.
            c.S1 = 0x0u;
            c.V1 = 0x15u;
            psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = psMem.ReadU8(c.S2 + 0x92u);
                c.S1 = c.S1 + 0x1u;
                psMem.WriteU8(c.S0 + 0x2Au, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x29u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x28u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Du, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x1Cu, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x12u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x11u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x10u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                c.V0 = (int)c.S1 < 0x2 ? 1u : 0u;
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    goto block_15;
                }
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
            }
            block_6:
            c.S0 = psMem.ReadU32(c.S2 + 0x88u);
            c.V0 = 0x8u;
            psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
            c.V0 = 0x40u;
            psMem.WriteU32(c.S2 + 0x80u, c.V0);
            c.V0 = 0x2u;
            psMem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0));
            c.V0 = 0x1u;
            psMem.WriteU16(c.S2 + 0x2Eu, (ushort)(0x0));
            c.At = 0x80040000u;
            // This is the byte tested at initialisation; once set, later instances of the banner
            // destroy themselves.
            psMem.WriteU8(c.At - 0x41D1u, (byte)(c.V0));
            goto block_15;
            block_7:
            c.V0 = psMem.ReadU32(c.S2 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            if (c.V0 != 0x0u) {
                psMem.WriteU32(c.S2 + 0x80u, c.V0);
                goto block_15;
            }
            psMem.WriteU32(c.S2 + 0x80u, c.V0);
            c.V0 = 0x3u;
            psMem.WriteU16(c.S2 + 0x2Eu, (ushort)(0x0));
            psMem.WriteU16(c.S2 + 0x2Cu, (ushort)(c.V0));
            goto block_15;
            block_8:
            c.V1 = psMem.ReadU16(c.S2 + 0x2Eu);
            if (c.V1 == c.A2) {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0x0u) {
                    if (c.V1 == 0x0u) {
                        c.S1 = 0x0u;
                        goto block_9;
                    }
                    c.S1 = 0x0u;
                    goto block_15;
                }
                if (c.V1 == c.A1) {
                    goto block_10;
                }
                if (c.V1 != c.A0) {
                    goto block_15;
                }
                goto block_13;
                block_9:
                c.S0 = psMem.ReadU32(c.S2 + 0x7Cu);
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                c.V1 = 0x15u;
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                do {
                    Interrupts.Poll(c, m);
                    psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
                    c.V0 = psMem.ReadU8(c.S2 + 0x92u);
                    c.S1 = c.S1 + 0x1u;
                    psMem.WriteU8(c.S0 + 0x2Au, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x29u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x28u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x1Eu, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x1Du, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x1Cu, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x12u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x11u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x10u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x6u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x5u, (byte)(c.V0));
                    psMem.WriteU8(c.S0 + 0x4u, (byte)(c.V0));
                    c.V0 = (int)c.S1 < 0x2 ? 1u : 0u;
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                } while (c.V0 != 0x0u);
                // Lowers +0x92 by 4. From 0x80 it turns negative on the 33rd frame, is clamped to
                // 0, and the substep advances.
                c.V0 = psMem.ReadU16(c.S2 + 0x92u);
                c.V0 = c.V0 - 0x4u;
                psMem.WriteU16(c.S2 + 0x92u, (ushort)(c.V0));
                c.V0 = c.V0 << 0x10;
                if ((int)c.V0 >= 0x0) {
                    goto block_15;
                }
                c.V0 = psMem.ReadU16(c.S2 + 0x2Eu);
                psMem.WriteU16(c.S2 + 0x92u, (ushort)(0x0));
                goto block_12;
            }
            // S1 starts at 1 and the test runs before the write, so nodes 0–3 all get mode 8.
            c.S0 = psMem.ReadU32(c.S2 + 0x7Cu);
            c.S1 = 0x0u;
            c.V1 = 0x8u;
            c.S1 = c.S1 + 0x1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.S1 < 0x4 ? 1u : 0u;
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    break;
                }
                c.S1 = c.S1 + 0x1u;
            }
            c.S1 = c.S1 + 0x1u;
            // The 80 strips are handled in four runs of 20. Each strip gets grey 0x80 in all four
            // color words, a random 0–3 at +0x1F, 0 at +0x2B and mode 0x35.
            c.S0 = psMem.ReadU32(c.S2 + 0x8Cu);
            c.S1 = 0x0u;
            c.S3 = 0x80u;
            c.S4 = 0x35u;
            c.A1 = c.S1 << 0x2;
            while (true) {
                Interrupts.Poll(c, m);
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.S3));
                // The three word copies take the whole word at +0x4, including byte +0x7. So the
                // byte writes to +0x13, +0x1F and +0x2B must come after the copies or they would
                // be overwritten.
                c.V0 = psMem.ReadU32(c.S0 + 0x4u);
                c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                c.A0 = psMem.ReadU32(c.S0 + 0x4u);
                c.S1 = c.S1 + 0x1u;
                psMem.WriteU32(c.S0 + 0x10u, c.V0);
                psMem.WriteU32(c.S0 + 0x1Cu, c.V1);
                psMem.WriteU32(c.S0 + 0x28u, c.A0);
                // In the first and third runs strip i gets 4·i at +0x13 (0, 4, … 76).
                psMem.WriteU8(c.S0 + 0x13u, (byte)(c.A1));
                c.RA = 0x801C9E98u;
                // S3 and S4 carry the constants across Random_cat because saved registers survive
                // a call and V0, A1 do not.
                Random_cat(c, m);
                c.V0 = c.V0 & 0x3u;
                psMem.WriteU8(c.S0 + 0x1Fu, (byte)(c.V0));
                c.V0 = (int)c.S1 < 0x14 ? 1u : 0u;
                psMem.WriteU8(c.S0 + 0x2Bu, (byte)(0x0));
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.S4));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    break;
                }
                c.A1 = c.S1 << 0x2;
            }
            c.A1 = c.S1 << 0x2;
            c.S1 = 0x0u;
            c.S3 = 0x80u;
            c.V0 = 0x14u;
            while (true) {
                Interrupts.Poll(c, m);
                // In the second and fourth runs strip i gets −4·(20−i) at +0x13. The first strip
                // gets −80, stored as byte 0xB0, and the last gets −4 (0xFC).
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 0x1u;
                c.V0 = c.V0 << 0x2;
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.S3));
                c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                c.A0 = psMem.ReadU32(c.S0 + 0x4u);
                c.A1 = psMem.ReadU32(c.S0 + 0x4u);
                c.V0 = 0x0u - c.V0;
                psMem.WriteU32(c.S0 + 0x10u, c.V1);
                psMem.WriteU32(c.S0 + 0x1Cu, c.A0);
                psMem.WriteU32(c.S0 + 0x28u, c.A1);
                psMem.WriteU8(c.S0 + 0x13u, (byte)(c.V0));
                c.RA = 0x801C9F00u;
                Random_cat(c, m);
                c.V0 = c.V0 & 0x3u;
                psMem.WriteU8(c.S0 + 0x1Fu, (byte)(c.V0));
                c.V0 = 0x35u;
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
                c.V0 = (int)c.S1 < 0x14 ? 1u : 0u;
                psMem.WriteU8(c.S0 + 0x2Bu, (byte)(0x0));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    break;
                }
                c.V0 = 0x14u;
            }
            c.V0 = 0x14u;
            c.S1 = 0x0u;
            c.S3 = 0x80u;
            c.S4 = 0x35u;
            c.A1 = c.S1 << 0x2;
            while (true) {
                Interrupts.Poll(c, m);
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.S3));
                c.V0 = psMem.ReadU32(c.S0 + 0x4u);
                c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                c.A0 = psMem.ReadU32(c.S0 + 0x4u);
                c.S1 = c.S1 + 0x1u;
                psMem.WriteU32(c.S0 + 0x10u, c.V0);
                psMem.WriteU32(c.S0 + 0x1Cu, c.V1);
                psMem.WriteU32(c.S0 + 0x28u, c.A0);
                psMem.WriteU8(c.S0 + 0x13u, (byte)(c.A1));
                c.RA = 0x801C9F64u;
                Random_cat(c, m);
                c.V0 = c.V0 & 0x3u;
                psMem.WriteU8(c.S0 + 0x1Fu, (byte)(c.V0));
                c.V0 = (int)c.S1 < 0x14 ? 1u : 0u;
                psMem.WriteU8(c.S0 + 0x2Bu, (byte)(0x0));
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.S4));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    break;
                }
                c.A1 = c.S1 << 0x2;
            }
            c.A1 = c.S1 << 0x2;
            c.S1 = 0x0u;
            c.S3 = 0x80u;
            c.V0 = 0x14u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 0x1u;
                c.V0 = c.V0 << 0x2;
                psMem.WriteU8(c.S0 + 0x4u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x5u, (byte)(c.S3));
                psMem.WriteU8(c.S0 + 0x6u, (byte)(c.S3));
                c.V1 = psMem.ReadU32(c.S0 + 0x4u);
                c.A0 = psMem.ReadU32(c.S0 + 0x4u);
                c.A1 = psMem.ReadU32(c.S0 + 0x4u);
                c.V0 = 0x0u - c.V0;
                psMem.WriteU32(c.S0 + 0x10u, c.V1);
                psMem.WriteU32(c.S0 + 0x1Cu, c.A0);
                psMem.WriteU32(c.S0 + 0x28u, c.A1);
                psMem.WriteU8(c.S0 + 0x13u, (byte)(c.V0));
                c.RA = 0x801C9FCCu;
                Random_cat(c, m);
                c.V0 = c.V0 & 0x3u;
                psMem.WriteU8(c.S0 + 0x1Fu, (byte)(c.V0));
                c.V0 = 0x35u;
                psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));
                c.V0 = (int)c.S1 < 0x14 ? 1u : 0u;
                psMem.WriteU8(c.S0 + 0x2Bu, (byte)(0x0));
                c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                if (c.V0 == 0x0u) {
                    break;
                }
                c.V0 = 0x14u;
            }
            c.V0 = 0x14u;
            c.V0 = psMem.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x70u;
            // Loads a 0x70-frame countdown for the dissolve substep, then advances the substep.
            psMem.WriteU32(c.S2 + 0x80u, c.V1);
            goto block_12;
            block_10:
            c.S0 = psMem.ReadU32(c.S2 + 0x8Cu);
            if (c.S0 != 0x0u) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801CA018u;
                    StageNamePopupDissolver_cat(c, m);
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                } while (c.S0 != 0x0u);
            }
            c.V0 = psMem.ReadU32(c.S2 + 0x80u);
            c.V0 = c.V0 - 0x1u;
            if (c.V0 != 0x0u) {
                psMem.WriteU32(c.S2 + 0x80u, c.V0);
                goto block_15;
            }
            psMem.WriteU32(c.S2 + 0x80u, c.V0);
            block_11:
            c.V0 = psMem.ReadU16(c.S2 + 0x2Eu);
            block_12:
            c.V0 = c.V0 + 0x1u;
            psMem.WriteU16(c.S2 + 0x2Eu, (ushort)(c.V0));
            goto block_15;
            block_13:
            c.S0 = psMem.ReadU32(c.S2 + 0x8Cu);
            if (c.S0 != 0x0u) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801CA068u;
                    StageNamePopupDissolver_cat(c, m);
                    c.S0 = psMem.ReadU32(c.S0 + 0x0u);
                } while (c.S0 != 0x0u);
            }
            c.S0 = psMem.ReadU32(c.S2 + 0x84u);
            c.V0 = psMem.ReadU16(c.S0 + 0xAu);
            c.V1 = psMem.ReadU16(c.S0 + 0x8u);
            c.V0 = c.V0 + 0x2u;
            psMem.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S0 + 0x22u);
            c.V1 = c.V1 - 0x2u;
            psMem.WriteU16(c.S0 + 0x8u, (ushort)(c.V1));
            c.V1 = psMem.ReadU16(c.S0 + 0x20u);
            c.A0 = (uint)(short)psMem.ReadU16(c.S0 + 0xAu);
            c.V0 = c.V0 - 0x2u;
            psMem.WriteU16(c.S0 + 0x22u, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S0 + 0x14u);
            c.V1 = c.V1 - 0x2u;
            psMem.WriteU16(c.S0 + 0x20u, (ushort)(c.V1));
            c.V1 = (uint)(short)psMem.ReadU16(c.S0 + 0x22u);
            c.V0 = c.V0 + 0x2u;
            psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S0 + 0x2Cu);
            // The entity is destroyed once the bottom edge is above the top. With edges at 0x99
            // and 0xC9 that is the 13th frame, when they reach 0xB3 and 0xAF.
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
            c.V0 = c.V0 + 0x2u;
            if (c.V1 == 0x0u) {
                psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                goto block_15;
            }
            psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
            block_14:
            c.A0 = c.S2;
            c.RA = 0x801CA0E8u;
            DestroyEntity_cat(c, m);
            goto block_16;
            block_15:
            c.A1 = psMem.ReadU16(c.S2 + 0x2Cu);
            c.A0 = 0x801B0000u;
            c.A0 = c.A0 + 0x6A5Cu;
            c.RA = 0x801CA104u;
            SoTN_main.FntPrint(c, m);
            c.A1 = psMem.ReadU16(c.S2 + 0x2Eu);
            c.A0 = 0x801B0000u;
            c.A0 = c.A0 + 0x6A6Cu;
            c.RA = 0x801CA118u;
            SoTN_main.FntPrint(c, m);
            block_16:
            c.RA = psMem.ReadU32(c.SP + 0xA4u);
            c.S4 = psMem.ReadU32(c.SP + 0xA0u);
            c.S3 = psMem.ReadU32(c.SP + 0x9Cu);
            c.S2 = psMem.ReadU32(c.SP + 0x98u);
            c.S1 = psMem.ReadU32(c.SP + 0x94u);
            c.S0 = psMem.ReadU32(c.SP + 0x90u);
            c.SP = c.SP + 0xA8u;
            return;
            block_17:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1200u;
            c.RA = 0x801CA35Cu;
            InitializeEntity_cat(c, m);
            c.A0 = 0x2Fu;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801CA36Cu;
            Dispatcher.Call(c, m, 0x801BDD90u);
            c.RA = 0x801CA374u;
            GetSideToPlayer_cat(c, m);
            // Facing is bit 0 of GetSideToPlayer_cat inverted, so +0x14 is 1 when that bit is
            // clear.
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            psMem.WriteU16(c.S1 + 0x14u, (ushort)(c.V0));
            block_18:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x22D4u;
            c.RA = 0x801CA390u;
            UnkCollisionFunc3_cat(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x22FCu;
            c.A1 = c.S1;
            c.RA = 0x801CA3A0u;
            AnimateEntity_cat(c, m);
            c.RA = 0x801CA3A8u;
            GetDistanceToPlayerX_cat(c, m);
            // Closer than 0x80 on X advances the step; otherwise it stays and only the table at
            // block_43 runs.
            c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
            if (c.V0 == 0x0u) {
                goto block_43;
            }
            c.V0 = psMem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            goto block_40;
            block_19:
            c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
            // Substep 0 loads a 0x40-frame delay in +0x82 before any distance test.
            if (c.V0 != 0x0u) {
                c.V1 = 0x40u;
            } else {
                c.V1 = 0x40u;
                c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
                psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V1));
                c.V0 = c.V0 + 0x1u;
                psMem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
            }
            c.RA = 0x801CA3E8u;
            GetSideToPlayer_cat(c, m);
            c.V0 = c.V0 & 0x1u;
            c.V1 = psMem.ReadU16(c.S1 + 0x14u);
            c.V0 = c.V0 ^ 0x1u;
            // If the player is now on the other side, step 3 is requested.
            if (c.V0 != c.V1) {
                c.A0 = 0x3u;
                c.RA = 0x801CA404u;
                SetStep_cat(c, m);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x22FCu;
            c.A1 = c.S1;
            c.RA = 0x801CA414u;
            AnimateEntity_cat(c, m);
            c.V0 = (uint)(short)psMem.ReadU16(c.S1 + 0x82u);
            // While the delay is nonzero it counts down and every distance test is skipped.
            if (c.V0 == 0x0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x1u;
                psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
                goto block_43;
            }
            c.RA = 0x801CA438u;
            GetDistanceToPlayerX_cat(c, m);
            // No SetStep_cat call here is followed by a jump, so when several tests pass the last
            // one wins. Closer than 0x40 overrides the 0xB0 result, and bit 1 of the side result
            // overrides that with step 6. A facing change set above survives only if none of these
            // fire.
            c.V0 = (int)c.V0 < 0xB0 ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.A0 = 0x4u;
                c.RA = 0x801CA44Cu;
                SetStep_cat(c, m);
            }
            c.RA = 0x801CA454u;
            GetDistanceToPlayerX_cat(c, m);
            c.V0 = (int)c.V0 < 0x40 ? 1u : 0u;
            if (c.V0 == 0x0u) {
                goto block_43;
            }
            c.A0 = 0x5u;
            c.RA = 0x801CA468u;
            SetStep_cat(c, m);
            c.RA = 0x801CA470u;
            GetSideToPlayer_cat(c, m);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 == 0x0u) {
                goto block_43;
            }
            c.A0 = 0x6u;
            c.RA = 0x801CA484u;
            SetStep_cat(c, m);
            goto block_43;
            block_20:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2330u;
            c.A1 = c.S1;
            c.RA = 0x801CA49Cu;
            AnimateEntity_cat(c, m);
            c.S0 = c.V0;
            // Bit 0x80 of the animation result while +0x50 is 3 turns the entity to face the
            // player again.
            c.V0 = c.V0 & 0x80u;
            if (c.V0 == 0x0u) {
                c.V0 = 0x3u;
            } else {
                c.V0 = 0x3u;
                c.V1 = psMem.ReadU16(c.S1 + 0x50u);
                if (c.V1 == c.V0) {
                    c.RA = 0x801CA4C4u;
                    GetSideToPlayer_cat(c, m);
                    c.V0 = c.V0 & 0x1u;
                    c.V0 = c.V0 ^ 0x1u;
                    psMem.WriteU16(c.S1 + 0x14u, (ushort)(c.V0));
                }
            }
            c.V0 = c.S0 & 0xFFu;
            goto block_24;
            block_21:
            c.V1 = psMem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0x0u) {
                    if (c.V1 != 0x0u) {
                        goto block_43;
                    }
                } else {
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) {
                        goto block_43;
                    }
                    goto block_23;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2308u;
                c.A1 = c.S1;
                c.RA = 0x801CA524u;
                AnimateEntity_cat(c, m);
                // A zero result from AnimateEntity_cat moves to substep 1.
                if (c.V0 == 0x0u) {
                    c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
                    c.V0 = c.V0 + 0x1u;
                    psMem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
                }
                // Puffs and sounds fire only on the frame where +0x56 is 9 and +0x52 is 0.
                c.V1 = (uint)(short)psMem.ReadU16(c.S1 + 0x56u);
                c.V0 = 0x9u;
                if (c.V1 != c.V0) {
                    goto block_43;
                }
                c.V0 = (uint)(short)psMem.ReadU16(c.S1 + 0x52u);
                if (c.V0 != 0x0u) {
                    goto block_43;
                }
                c.A0 = 0x765u;
                c.RA = 0x801CA564u;
                PlaySfxPositional_cat(c, m);
                c.A0 = 0x763u;
                c.RA = 0x801CA56Cu;
                PlaySfxPositional_cat(c, m);
                c.V0 = 0x1u;
                psMem.WriteU8(c.S0 + 0x80u, (byte)(c.V0));
                c.V0 = psMem.ReadU16(c.S1 + 0x14u);
                // The puff offsets are mirrored by facing: A3 is -4 and the last argument is 7
                // when +0x14 is set, otherwise 4 and -7.
                if (c.V0 == 0x0u) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A1 = 0x5u;
                    c.A2 = 0x3u;
                    c.A3 = 0xFFFFFFFCu;
                    c.V0 = 0x30u;
                    // EntityGreyPuffSpawner_cat takes seven arguments: A0–A3, then the words at
                    // SP+0x10, +0x14 and +0x18.
                    psMem.WriteU32(c.SP + 0x10u, c.V0);
                    c.V0 = 0x2u;
                    psMem.WriteU32(c.SP + 0x14u, c.V0);
                    c.V0 = 0x7u;
                    goto block_22;
                }
                c.A1 = 0x5u;
                c.A2 = 0x3u;
                c.A3 = 0x4u;
                c.V0 = 0x30u;
                psMem.WriteU32(c.SP + 0x10u, c.V0);
                c.V0 = 0x2u;
                psMem.WriteU32(c.SP + 0x14u, c.V0);
                c.V0 = 0xFFFFFFF9u;
                block_22:
                psMem.WriteU32(c.SP + 0x18u, c.V0);
                c.RA = 0x801CA5D0u;
                EntityGreyPuffSpawner_cat(c, m);
                goto block_43;
            }
            // The byte S0+0x80 was set to 1 when the puffs fired. Only while it is zero does this
            // play 0x765 and move to substep 2.
            c.V0 = psMem.ReadU8(c.S0 + 0x80u);
            if (c.V0 != 0x0u) {
                goto block_43;
            }
            c.A0 = 0x765u;
            c.RA = 0x801CA5F0u;
            PlaySfxPositional_cat(c, m);
            c.A0 = 0x2u;
            c.RA = 0x801CA5F8u;
            SetSubStep_cat(c, m);
            goto block_43;
            block_23:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2324u;
            c.A1 = c.S1;
            c.RA = 0x801CA610u;
            AnimateEntity_cat(c, m);
            block_24:
            if (c.V0 != 0x0u) {
                goto block_43;
            }
            c.A0 = 0x2u;
            c.RA = 0x801CA620u;
            SetStep_cat(c, m);
            goto block_43;
            block_25:
            c.V0 = psMem.ReadU16(c.S1 + 0x50u);
            // The word at S0+0x98 is cleared only while +0x50 is below 5; the next block uses 6.
            c.V0 = c.V0 < 0x5u ? 1u : 0u;
            if (c.V0 != 0x0u) {
                psMem.WriteU32(c.S0 + 0x98u, (uint)(0x0));
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x233Cu;
            c.A1 = c.S1;
            c.RA = 0x801CA650u;
            AnimateEntity_cat(c, m);
            if (c.V0 == 0x0u) {
                c.A0 = 0x2u;
                c.RA = 0x801CA660u;
                SetStep_cat(c, m);
            }
            // This compares the whole word at +0x50, so the sound plays only while the halfword at
            // +0x52 is zero as well.
            c.V1 = psMem.ReadU32(c.S1 + 0x50u);
            c.V0 = 0x3u;
            goto block_27;
            block_26:
            c.V0 = psMem.ReadU16(c.S1 + 0x50u);
            c.V0 = c.V0 < 0x6u ? 1u : 0u;
            if (c.V0 != 0x0u) {
                psMem.WriteU32(c.S0 + 0x98u, (uint)(0x0));
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x234Cu;
            c.A1 = c.S1;
            c.RA = 0x801CA694u;
            AnimateEntity_cat(c, m);
            if (c.V0 == 0x0u) {
                c.A0 = 0x2u;
                c.RA = 0x801CA6A4u;
                SetStep_cat(c, m);
            }
            c.V1 = psMem.ReadU32(c.S1 + 0x50u);
            c.V0 = 0x4u;
            block_27:
            if (c.V1 != c.V0) {
                goto block_43;
            }
            c.A0 = 0x66Eu;
            c.RA = 0x801CA6BCu;
            PlaySfxPositional_cat(c, m);
            goto block_43;
            block_28:
            c.V1 = psMem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V1 < 0x5u ? 1u : 0u;
            if (c.V0 == 0x0u) {
                c.V0 = c.V1 << 0x2;
                goto block_35;
            }
            c.V0 = c.V1 << 0x2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            // A second substep table at 0x801B6AE8 covers substeps 0–4; a value of 5 or more only
            // runs the cycling at block_35.
            c.V0 = psMem.ReadU32(c.At + 0x6AE8u);
            target = c.V0;
            if (target <= 0x801CA8E0u) {
                if (target == 0x801CA6F0u) {
                    goto block_29;
                }
                if (target == 0x801CA8E0u) {
                    goto block_30;
                }
            } else {
                if (target == 0x801CA940u) {
                    goto block_31;
                }
                if (target == 0x801CA968u) {
                    goto block_32;
                }
                if (target == 0x801CA9D0u) {
                    goto block_34;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            block_29:
            c.A0 = 0x4u;
            // Same allocator as the banner, asking for 2. An index of -1 destroys the entity, and
            // the first node's address is index·0x34 + 0x80086FEC.
            c.V0 = 0x80040000u;
            c.V0 = psMem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x2u;
            c.RA = 0x801CA708u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 0x10;
            c.A1 = (uint)((int)c.V0 >> 0x10);
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 0x1;
                goto block_42;
            }
            c.V0 = c.A1 << 0x1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = psMem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x800000u;
            psMem.WriteU32(c.S1 + 0x64u, c.A1);
            psMem.WriteU32(c.S1 + 0x7Cu, c.S0);
            c.V0 = c.V0 | c.V1;
            psMem.WriteU32(c.S1 + 0x34u, c.V0);
            c.RA = 0x801CA758u;
            UnkPolyFunc2_cat(c, m);
            c.V0 = 0x1Au;
            psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0));
            c.V0 = 0x235u;
            psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.V0));
            c.V0 = 0x3Fu;
            psMem.WriteU8(c.S0 + 0x30u, (byte)(c.V0));
            psMem.WriteU8(c.S0 + 0x18u, (byte)(c.V0));
            c.V0 = 0xC0u;
            psMem.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
            psMem.WriteU8(c.S0 + 0xDu, (byte)(c.V0));
            c.V0 = 0xFFu;
            psMem.WriteU8(c.S0 + 0x24u, (byte)(0x0));
            psMem.WriteU8(c.S0 + 0xCu, (byte)(0x0));
            psMem.WriteU8(c.S0 + 0x31u, (byte)(c.V0));
            psMem.WriteU8(c.S0 + 0x25u, (byte)(c.V0));
            // +0x26 is the entity's +0x24 minus 1.
            c.V0 = psMem.ReadU16(c.S1 + 0x24u);
            c.V1 = 0x406u;
            psMem.WriteU16(c.S0 + 0x32u, (ushort)(c.V1));
            // The second node is reached through the first node's link. Its +0x1C/+0x1E halfwords
            // start at 0 and are grown by the later substeps.
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = c.V0 - 0x1u;
            psMem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S1 + 0x2u);
            psMem.WriteU16(c.V1 + 0x14u, (ushort)(c.V0));
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = psMem.ReadU16(c.S1 + 0x6u);
            // S4 runs 5 down to 0 and S2 runs 0x14 down to 0 in steps of 4, so six table entries
            // are used, last first.
            c.S4 = 0x5u;
            psMem.WriteU16(c.V1 + 0xAu, (ushort)(c.V0));
            c.V0 = psMem.ReadU32(c.S0 + 0x0u);
            c.S5 = 0x80080000u;
            c.S5 = c.S5 - 0x27A8u;
            psMem.WriteU16(c.V0 + 0x1Cu, (ushort)(0x0));
            c.V0 = psMem.ReadU32(c.S0 + 0x0u);
            c.S2 = 0x14u;
            psMem.WriteU16(c.V0 + 0x1Eu, (ushort)(0x0));
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = 0x40u;
            psMem.WriteU8(c.V1 + 0x2Au, (byte)(c.V0));
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780u;
                c.RA = 0x801CA7FCu;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0u) {
                    c.A0 = 0x2Eu;
                } else {
                    c.A0 = 0x2Eu;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CA814u;
                    Dispatcher.Call(c, m, 0x801BDD90u);
                    c.At = 0x80180000u;
                    c.At = c.At + c.S2;
                    // Each entry is two halfwords at 0x801822E4 + S2. The X offset is the first
                    // plus 0x10, negated when +0x14 is set; the Y offset is the second plus 0x14.
                    // An entry of 8 with +0x14 set moves the child −0x18 in X.
                    c.S3 = psMem.ReadU16(c.At + 0x22E4u);
                    c.At = 0x80180000u;
                    c.At = c.At + c.S2;
                    c.S6 = psMem.ReadU16(c.At + 0x22E6u);
                    c.V0 = psMem.ReadU16(c.S1 + 0x14u);
                    c.V1 = c.S3 + 0x10u;
                    c.S3 = c.V1;
                    if (c.V0 == 0x0u) {
                        c.A0 = c.S6 + 0x14u;
                    } else {
                        c.A0 = c.S6 + 0x14u;
                        c.S3 = 0x0u - c.V1;
                    }
                    c.V0 = psMem.ReadU16(c.S0 + 0x2u);
                    c.V1 = psMem.ReadU16(c.S0 + 0x6u);
                    // Each child gets its pass number 5–0 at +0x30, the spawner at +0xA4, 0x11 at
                    // +0x2C, flag 0x2000 in +0x34 and the spawner's facing.
                    psMem.WriteU16(c.S0 + 0x30u, (ushort)(c.S4));
                    c.V0 = c.S3 + c.V0;
                    c.S3 = c.V0;
                    c.V1 = c.V1 + c.A0;
                    c.S6 = c.V1;
                    psMem.WriteU16(c.S0 + 0x2u, (ushort)(c.S3));
                    psMem.WriteU16(c.S0 + 0x6u, (ushort)(c.V1));
                    c.A0 = psMem.ReadU16(c.S1 + 0x14u);
                    c.V1 = psMem.ReadU32(c.S0 + 0x34u);
                    c.V0 = 0x11u;
                    psMem.WriteU32(c.S0 + 0xA4u, c.S1);
                    psMem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                    c.V1 = c.V1 | 0x2000u;
                    psMem.WriteU32(c.S0 + 0x34u, c.V1);
                    psMem.WriteU16(c.S0 + 0x14u, (ushort)(c.A0));
                }
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780u;
                c.RA = 0x801CA894u;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                // A second allocation is made from the same range, built with
                // CreateEntityFromCurrentEntity_cat(6, …) and placed at the same position.
                if (c.S0 == 0x0u) {
                    c.S2 = c.S2 - 0x4u;
                } else {
                    c.S2 = c.S2 - 0x4u;
                    c.A0 = 0x6u;
                    c.A1 = c.S0;
                    c.RA = 0x801CA8ACu;
                    CreateEntityFromCurrentEntity_cat(c, m);
                    psMem.WriteU16(c.S0 + 0x2u, (ushort)(c.S3));
                    psMem.WriteU16(c.S0 + 0x6u, (ushort)(c.S6));
                }
                c.S4 = c.S4 - 0x1u;
                if ((int)c.S4 < 0x0) {
                    break;
                }
                c.A0 = 0x764u;
            }
            c.A0 = 0x764u;
            // +0x56 is cleared before the sounds, and the code goes straight into substep 1.
            psMem.WriteU16(c.S1 + 0x56u, (ushort)(0x0));
            c.RA = 0x801CA8C8u;
            PlaySfxPositional_cat(c, m);
            c.A0 = 0x6C2u;
            c.RA = 0x801CA8D0u;
            PlaySfxPositional_cat(c, m);
            c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            psMem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
            block_30:
            c.S0 = psMem.ReadU32(c.S1 + 0x7Cu);
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = psMem.ReadU16(c.V1 + 0x1Cu);
            c.V0 = c.V0 + 0x3u;
            psMem.WriteU16(c.V1 + 0x1Cu, (ushort)(c.V0));
            c.V0 = psMem.ReadU32(c.S0 + 0x0u);
            c.V1 = psMem.ReadU16(c.V0 + 0x1Cu);
            c.A0 = c.S0;
            psMem.WriteU16(c.V0 + 0x1Eu, (ushort)(c.V1));
            c.RA = 0x801CA918u;
            UnkPrimHelper_cat(c, m);
            c.V0 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)(short)psMem.ReadU16(c.V0 + 0x1Cu);
            c.V0 = (int)c.V0 < 0x61 ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.V1 = 0x60u;
                goto block_35;
            }
            c.V1 = 0x60u;
            c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
            psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V1));
            goto block_33;
            block_31:
            c.V0 = psMem.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 - 0x1u;
            psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            c.V0 = c.V0 << 0x10;
            if (c.V0 != 0x0u) {
                c.V1 = 0x20u;
                goto block_35;
            }
            c.V1 = 0x20u;
            c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
            psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V1));
            goto block_33;
            block_32:
            c.S0 = psMem.ReadU32(c.S1 + 0x7Cu);
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = psMem.ReadU16(c.V1 + 0x1Cu);
            c.V0 = c.V0 - 0x1u;
            psMem.WriteU16(c.V1 + 0x1Cu, (ushort)(c.V0));
            c.V0 = psMem.ReadU32(c.S0 + 0x0u);
            c.V1 = psMem.ReadU16(c.V0 + 0x1Cu);
            c.A0 = c.S0;
            psMem.WriteU16(c.V0 + 0x1Eu, (ushort)(c.V1));
            c.RA = 0x801CA9A0u;
            UnkPrimHelper_cat(c, m);
            c.V0 = psMem.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 - 0x1u;
            psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            c.V0 = c.V0 << 0x10;
            if (c.V0 != 0x0u) {
                goto block_35;
            }
            c.V0 = psMem.ReadU16(c.S1 + 0x2Eu);
            block_33:
            c.V0 = c.V0 + 0x1u;
            psMem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
            goto block_35;
            block_34:
            c.S0 = psMem.ReadU32(c.S1 + 0x7Cu);
            c.A0 = c.S0;
            c.RA = 0x801CA9DCu;
            UnkPrimHelper_cat(c, m);
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = psMem.ReadU16(c.V1 + 0x1Cu);
            c.V0 = c.V0 - 0x4u;
            psMem.WriteU16(c.V1 + 0x1Cu, (ushort)(c.V0));
            c.V1 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = psMem.ReadU16(c.V1 + 0x1Eu);
            c.V0 = c.V0 + 0x4u;
            psMem.WriteU16(c.V1 + 0x1Eu, (ushort)(c.V0));
            c.V0 = psMem.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)(short)psMem.ReadU16(c.V0 + 0x1Cu);
            if ((int)c.V0 < 0x0) {
                goto block_42;
            }
            block_35:
            c.V0 = 0x80040000u;
            c.V0 = psMem.ReadU32(c.V0 - 0x3668u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u) {
                goto block_43;
            }
            c.S0 = psMem.ReadU32(c.S1 + 0x7Cu);
            c.V0 = psMem.ReadU16(c.S0 + 0xEu);
            c.V0 = c.V0 - 0x1u;
            psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S0 + 0xEu);
            c.V0 = c.V0 < 0x231u ? 1u : 0u;
            if (c.V0 == 0x0u) {
                c.V0 = 0x235u;
                goto block_43;
            }
            c.V0 = 0x235u;
            psMem.WriteU16(c.S0 + 0xEu, (ushort)(c.V0));
            goto block_43;
            block_36:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1200u;
            c.RA = 0x801CAA80u;
            InitializeEntity_cat(c, m);
            // Clears bits 29 and 9 and sets bits 21 and 13 in the flags at +0x34.
            c.A3 = 0xDFFF0000u;
            c.A3 = c.A3 | 0xFDFFu;
            c.A2 = 0x200000u;
            c.A2 = c.A2 | 0x2000u;
            c.A0 = psMem.ReadU32(c.S1 + 0xA4u);
            c.V0 = 0x100u;
            psMem.WriteU16(c.S1 + 0x1Au, (ushort)(c.V0));
            psMem.WriteU16(c.S1 + 0x1Cu, (ushort)(c.V0));
            c.V0 = psMem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x80u;
            psMem.WriteU8(c.S1 + 0x6Cu, (byte)(c.V1));
            c.V1 = psMem.ReadU16(c.S1 + 0x30u);
            c.A1 = c.S1;
            psMem.WriteU16(c.S1 + 0x3Cu, (ushort)(0x0));
            c.V0 = c.V0 & c.A3;
            c.V0 = c.V0 | c.A2;
            psMem.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = psMem.ReadU8(c.S1 + 0x19u);
            c.V1 = c.V1 + 0x11u;
            psMem.WriteU16(c.S1 + 0x56u, (ushort)(c.V1));
            c.V0 = c.V0 | 0xFu;
            psMem.WriteU8(c.S1 + 0x19u, (byte)(c.V0));
            c.RA = 0x801CAADCu;
            // The angle is taken from the spawner at +0xA4 to this entity and kept at +0x81.
            GetAngleBetweenEntitiesShifted_cat(c, m);
            psMem.WriteU8(c.S1 + 0x81u, (byte)(c.V0));
            c.RA = 0x801CAAE4u;
            // Random_cat & 3, plus 1, shifted left 20 and divided by 32 gives 0x8000–0x20000 for
            // +0xA8. +0xAC is a further 32nd, 0x400–0x1000.
            Random_cat(c, m);
            c.V0 = c.V0 & 0x3u;
            c.V0 = c.V0 + 0x1u;
            c.V0 = c.V0 << 0x14;
            // Adding 0x1F before the arithmetic shift rounds a negative value toward zero, like a
            // signed C division by 32.
            if ((int)c.V0 < 0x0) {
                c.V0 = c.V0 + 0x1Fu;
            }
            c.V0 = (uint)((int)c.V0 >> 0x5);
            if ((int)c.V0 >= 0x0) {
                psMem.WriteU32(c.S1 + 0xA8u, c.V0);
            } else {
                psMem.WriteU32(c.S1 + 0xA8u, c.V0);
                c.V0 = c.V0 + 0x1Fu;
            }
            c.V0 = (uint)((int)c.V0 >> 0x5);
            psMem.WriteU32(c.S1 + 0xACu, c.V0);
            block_37:
            c.A1 = psMem.ReadU32(c.S1 + 0xA8u);
            c.A0 = psMem.ReadU8(c.S1 + 0x81u);
            c.A1 = (uint)((int)c.A1 >> 0xC);
            c.RA = 0x801CAB24u;
            SetEntityVelocityFromAngle_cat(c, m);
            c.RA = 0x801CAB2Cu;
            MoveEntity_cat(c, m);
            c.V0 = psMem.ReadU32(c.S1 + 0xA8u);
            c.V1 = psMem.ReadU32(c.S1 + 0xACu);
            c.V0 = c.V0 - c.V1;
            // +0xAC is always +0xA8 divided by 32, so this countdown always lasts 33 calls
            // whatever Random_cat gave; only the speed differs. With +0xA8 = 0x10000 the speed
            // starts at 16 and drops by half a unit per call.
            if ((int)c.V0 >= 0x0) {
                psMem.WriteU32(c.S1 + 0xA8u, c.V0);
                goto block_43;
            }
            psMem.WriteU32(c.S1 + 0xA8u, c.V0);
            c.V0 = psMem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            goto block_40;
            block_38:
            c.S0 = psMem.ReadU32(c.S1 + 0xA4u);
            c.V1 = psMem.ReadU16(c.S1 + 0x2u);
            c.V0 = psMem.ReadU16(c.S0 + 0x2u);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            long productX = (long)(int)c.V0 * (long)(int)c.V0;
            c.LO = (uint)productX;
            c.HI = (uint)(productX >> 32);
            c.V0 = psMem.ReadU16(c.S0 + 0x6u);
            c.V1 = psMem.ReadU16(c.S1 + 0x6u);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.LO;
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            long productY = (long)(int)c.V0 * (long)(int)c.V0;
            c.LO = (uint)productY;
            c.HI = (uint)(productY >> 32);
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.RA = 0x801CAB9Cu;
            SoTN_main.SquareRoot0(c, m);
            c.A0 = c.S1;
            c.A1 = c.S0;
            c.S0 = c.V0;
            c.RA = 0x801CABACu;
            GetAngleBetweenEntitiesShifted_cat(c, m);
            // Adding 7 before the shift divides toward zero by 8; a root of 50 gives speed 6.
            if ((int)c.S0 >= 0x0) {
                c.A0 = c.V0 & 0xFFu;
            } else {
                c.A0 = c.V0 & 0xFFu;
                c.S0 = c.S0 + 0x7u;
            }
            c.A1 = (uint)((int)c.S0 >> 0x3);
            c.RA = 0x801CABC0u;
            SetEntityVelocityFromAngle_cat(c, m);
            c.RA = 0x801CABC8u;
            Random_cat(c, m);
            // +0x82 gets 0x40 plus four times a random 0–15, i.e. 0x40–0x7C frames.
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 0x2;
            c.V1 = psMem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 0x40u;
            psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            c.V1 = c.V1 + 0x1u;
            psMem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V1));
            block_39:
            c.RA = 0x801CABECu;
            MoveEntity_cat(c, m);
            c.V0 = psMem.ReadU16(c.S1 + 0x30u);
            // Odd children at +0x30 turn +0x1E by -4 per frame and even ones by +4.
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0x0u) {
                c.V0 = psMem.ReadU16(c.S1 + 0x1Eu);
                c.V0 = c.V0 - 0x4u;
            } else {
                c.V0 = psMem.ReadU16(c.S1 + 0x1Eu);
                c.V0 = c.V0 + 0x4u;
            }
            psMem.WriteU16(c.S1 + 0x1Eu, (ushort)(c.V0));
            c.V0 = psMem.ReadU8(c.S1 + 0x6Cu);
            c.V1 = psMem.ReadU16(c.S1 + 0x1Au);
            c.A0 = psMem.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V1 - 0x1u;
            c.A0 = c.A0 - 0x1u;
            psMem.WriteU16(c.S1 + 0x82u, (ushort)(c.A0));
            c.A0 = c.A0 << 0x10;
            psMem.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0));
            psMem.WriteU16(c.S1 + 0x1Au, (ushort)(c.V1));
            // Each frame +0x6C and the scale fall by 1. When +0x82 reaches 0 a follower is
            // spawned.
            if (c.A0 != 0x0u) {
                psMem.WriteU16(c.S1 + 0x1Cu, (ushort)(c.V1));
                goto block_43;
            }
            psMem.WriteU16(c.S1 + 0x1Cu, (ushort)(c.V1));
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801CAC5Cu;
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            // If no slot is free the entity destroys itself.
            if (c.S0 == 0x0u) {
                c.A0 = 0x6u;
                goto block_42;
            }
            c.A0 = 0x6u;
            c.A1 = c.S0;
            c.RA = 0x801CAC70u;
            CreateEntityFromCurrentEntity_cat(c, m);
            // The two read-modify-writes together set bits 0x0B in the follower's +0x19.
            c.V0 = psMem.ReadU8(c.S0 + 0x19u);
            c.V0 = c.V0 | 0x3u;
            psMem.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
            c.A0 = psMem.ReadU16(c.S1 + 0x1Au);
            c.V1 = psMem.ReadU8(c.S0 + 0x19u);
            c.V0 = 0x30u;
            psMem.WriteU8(c.S0 + 0x6Cu, (byte)(c.V0));
            c.V1 = c.V1 | 0x8u;
            psMem.WriteU16(c.S0 + 0x1Cu, (ushort)(c.A0));
            psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.A0));
            psMem.WriteU8(c.S0 + 0x19u, (byte)(c.V1));
            c.V0 = psMem.ReadU16(c.S1 + 0x2Cu);
            // +0xA4 now points at the follower instead of the spawner. The next step moves the
            // follower with this entity.
            psMem.WriteU32(c.S1 + 0xA4u, c.S0);
            psMem.WriteU16(c.S1 + 0x56u, (ushort)(0x0));
            c.V0 = c.V0 + 0x1u;
            block_40:
            psMem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
            goto block_43;
            block_41:
            c.RA = 0x801CACC0u;
            MoveEntity_cat(c, m);
            c.S0 = psMem.ReadU32(c.S1 + 0xA4u);
            c.V0 = psMem.ReadU16(c.S1 + 0x2u);
            psMem.WriteU16(c.S0 + 0x2u, (ushort)(c.V0));
            c.V0 = psMem.ReadU8(c.S0 + 0x6Cu);
            c.A0 = psMem.ReadU16(c.S1 + 0x6u);
            c.V0 = c.V0 - 0x1u;
            psMem.WriteU8(c.S0 + 0x6Cu, (byte)(c.V0));
            c.V0 = psMem.ReadU16(c.S0 + 0x1Cu);
            c.V1 = psMem.ReadU8(c.S0 + 0x6Cu);
            psMem.WriteU16(c.S0 + 0x6u, (ushort)(c.A0));
            c.V0 = c.V0 - 0x4u;
            psMem.WriteU16(c.S0 + 0x1Cu, (ushort)(c.V0));
            // From 0x30 the follower's +0x6C reaches 0 after 48 frames; then the follower and this
            // entity are both destroyed.
            if (c.V1 != 0x0u) {
                psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0));
                goto block_43;
            }
            psMem.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0));
            c.A0 = c.S0;
            c.RA = 0x801CAD04u;
            DestroyEntity_cat(c, m);
            block_42:
            c.A0 = c.S1;
            c.RA = 0x801CAD0Cu;
            DestroyEntity_cat(c, m);
            goto block_46;
            block_43:
            c.V1 = psMem.ReadU8(c.S1 + 0x56u);
            c.V0 = c.V1 < 0x8u ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.S0 = 0x0u;
            } else {
                c.S0 = 0x0u;
                c.V0 = 0xEu;
                if (c.V1 != c.V0) {
                    goto block_44;
                }
            }
            c.V1 = c.S0 & 0xFFu;
            goto block_45;
            block_44:
            c.S0 = 0x1u;
            c.V1 = c.S0 & 0xFFu;
            block_45:
            c.V1 = c.V1 << 0x2;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = psMem.ReadU16(c.At + 0x2360u);
            psMem.WriteU16(c.S1 + 0x10u, (ushort)(c.V0));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = psMem.ReadU16(c.At + 0x2362u);
            psMem.WriteU16(c.S1 + 0x12u, (ushort)(c.V0));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = psMem.ReadU8(c.At + 0x2368u);
            psMem.WriteU8(c.S1 + 0x46u, (byte)(c.V0));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = psMem.ReadU8(c.At + 0x236Au);
            psMem.WriteU8(c.S1 + 0x47u, (byte)(c.V0));
            block_46:
            c.RA = psMem.ReadU32(c.SP + 0x44u);
            c.S6 = psMem.ReadU32(c.SP + 0x40u);
            c.S5 = psMem.ReadU32(c.SP + 0x3Cu);
            c.S4 = psMem.ReadU32(c.SP + 0x38u);
            c.S3 = psMem.ReadU32(c.SP + 0x34u);
            c.S2 = psMem.ReadU32(c.SP + 0x30u);
            c.S1 = psMem.ReadU32(c.SP + 0x2Cu);
            c.S0 = psMem.ReadU32(c.SP + 0x28u);
            c.SP = c.SP + 0x48u;
        }
#endif
    }
}
