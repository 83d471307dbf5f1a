/*
 * Runs one update of the entity whose record arrives in A0, choosing its work from the halfword
 * step at offset 0x2C. On step 0 it initialises the entity and gets an index from a routine called
 * through a pointer. It turns that index into the head of a linked list of 52-byte nodes and fills
 * the nodes with constant byte and halfword fields. It then calls StainedGlassBlendPalette. On
 * step 1 it sets the projection and, for eight 16-byte table rows, builds a rotate-translate
 * transform on the GTE, projects vertices and writes the screen coordinates into successive nodes.
 * Step 1 walks the list from the head that step 0 stored at entity offset 0x7C, so that head must
 * already be set when step 1 runs.
 */
using System.Runtime.CompilerServices;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
#pragma warning disable 107
#pragma warning disable 649

namespace Recompiled {
    public static partial class SoTN_dai{
        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStainedGlassBackground(CpuContext c, IMemory m) {
            // The memory object must be a PSMemory; any other IMemory makes this cast throw
            // InvalidCastException before any register or memory is touched.
            PSMemory mem = (PSMemory) m;
            // Opens a 152-byte stack frame. RA, FP and S0–S7 are saved at 0x70–0x94 and reloaded
            // from the same slots at the end, so the caller gets them back unchanged. The rest of
            // the frame holds call arguments, the matrix, the translation and the projected
            // points.
            c.SP = c.SP - 152u;
            mem.WriteU32(c.SP + 0x78, c.S2);
            // S2 holds the entity pointer for the whole method, because A0 is reused for call
            // arguments.
            c.S2 = c.A0;
            c.V0 = 24u;
            mem.WriteU32(c.SP + 0x94, c.RA);
            mem.WriteU32(c.SP + 0x90, c.FP);
            mem.WriteU32(c.SP + 0x8C, c.S7);
            mem.WriteU32(c.SP + 0x88, c.S6);
            mem.WriteU32(c.SP + 0x84, c.S5);
            mem.WriteU32(c.SP + 0x80, c.S4);
            mem.WriteU32(c.SP + 0x7C, c.S3);
            mem.WriteU32(c.SP + 0x74, c.S1);
            mem.WriteU32(c.SP + 0x70, c.S0);
            // Stores 24 into three consecutive bytes at each of two fixed global addresses on
            // every call, whatever the step. At is reloaded before each store but always holds the
            // same base.
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 13531u, (byte)c.V0);
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 13530u, (byte)c.V0);
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 13529u, (byte)c.V0);
            c.At = 0x80050000u;
            mem.WriteU8(c.At + 17177u, (byte)c.V0);
            c.At = 0x80050000u;
            mem.WriteU8(c.At + 17178u, (byte)c.V0);
            c.At = 0x80050000u;
            mem.WriteU8(c.At + 17179u, (byte)c.V0);
            // The halfword at entity offset 0x2C picks the work: 0 runs the set-up below, 1 runs
            // the projection branch, and any other value does nothing beyond the global stores
            // above.
            c.V1 = mem.ReadU16(c.S2 + 0x2C);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                // A0 carries the fixed address 0x80180968 rather than the entity, which stays in
                // S2.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x968u;
                // RA is loaded with a fixed constant before every call. It was saved at entry and
                // is reloaded from the frame before returning, so these overwrites never reach the
                // caller.
                c.RA = 2149425136u;
                InitializeEntity_dai(c, m);
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                // 0x80040000 + 0xFFFFC7B8 wraps in 32-bit unsigned arithmetic to 0x8003C7B8. The
                // word read there is a routine address, called through Dispatcher.Call with A0 = 4
                // and A1 = 19.
                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B8);
                c.A1 = 19u;
                c.RA = 2149425160u;
                Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the returned V0 count. The shift pair sign-extends them,
                // so 0x0000FFFF becomes -1 while 0x00000003 stays 3.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 takes the short path: the entity goes in A0 to the routine at the
                // fixed address, and the fields at 0x34, 0x64 and 0x7C are left alone.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;
                    c.RA = 2149425820u;
                    Dispatcher.Call(c, m, 2149356448u);
                } else {
                    // Multiplies the index by 52 with shifts and adds: ((i*2 + i)*4 + i)*4 = 52*i.
                    // Index 2 gives 104, so the head becomes 0x80086FEC + 104 = 0x80087054.
                    // Fifty-two bytes is one node, which fits the highest field written below, the
                    // halfword at 0x32.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S2 + 0x34);
                    c.V1 = 0x800000u;
                    // The index is kept at entity offset 0x64 and the head address at 0x7C; the
                    // code below and step 1 both re-read the head from 0x7C.
                    mem.WriteU32(c.S2 + 0x64, c.A0);
                    mem.WriteU32(c.S2 + 0x7C, c.S0);
                    // Sets bit 0x800000 in the entity word at 0x34. The store is made in both arms
                    // of the null test, so the flag is set even when the head is zero.
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0u) {
                        mem.WriteU32(c.S2 + 0x34, c.V0);
                    } else {
                        mem.WriteU32(c.S2 + 0x34, c.V0);
                        c.T2 = 15u;
                        c.T1 = 35u;
                        c.T0 = 92u;
                        c.A3 = 1u;
                        c.A2 = 62u;
                        c.A1 = 128u;
                        c.T3 = 84u;
                        // Walks the whole list, following the next pointer in each node's first
                        // word until it reads 0. Every node gets the same constants: 15 at
                        // halfwords 0xE and 0x1A, 35 at bytes 0xC/0x24, 92 at 0x18/0x30, 1 at
                        // 0xD/0x19, 62 at 0x25/0x31, 84 at halfword 0x26 and 0 at 0x32.
                        do {
                            Interrupts.Poll(c, m);
                            mem.WriteU8(c.S0 + 0x6, (byte)c.A1);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.A1);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.A1);
                            // The three reads come after all three byte stores. Each copy written
                            // to 0x10, 0x1C and 0x28 therefore carries 128, 128, 128 plus whatever
                            // byte 7 already held, so the four words match.
                            c.V0 = mem.ReadU32(c.S0 + 0x4);
                            c.V1 = mem.ReadU32(c.S0 + 0x4);
                            c.A0 = mem.ReadU32(c.S0 + 0x4);
                            mem.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
                            mem.WriteU16(c.S0 + 0xE, (ushort)c.T2);
                            mem.WriteU8(c.S0 + 0x24, (byte)c.T1);
                            mem.WriteU8(c.S0 + 0xC, (byte)c.T1);
                            mem.WriteU8(c.S0 + 0x30, (byte)c.T0);
                            mem.WriteU8(c.S0 + 0x18, (byte)c.T0);
                            mem.WriteU8(c.S0 + 0x19, (byte)c.A3);
                            mem.WriteU8(c.S0 + 0xD, (byte)c.A3);
                            mem.WriteU8(c.S0 + 0x31, (byte)c.A2);
                            mem.WriteU8(c.S0 + 0x25, (byte)c.A2);
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.T3);
                            mem.WriteU16(c.S0 + 0x32, (ushort)0);
                            mem.WriteU32(c.S0 + 0x10, c.V0);
                            mem.WriteU32(c.S0 + 0x1C, c.V1);
                            mem.WriteU32(c.S0 + 0x28, c.A0);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                        } while (c.S0 != 0u);
                    }
                    // Restarts from the head and overrides fields of the first four nodes. S1
                    // starts at 1 and the test S1 < 4 is taken before the stores, so the body runs
                    // for S1 = 1, 2, 3 and 4. When S1 is 4 the flag is 0, but the fourth node is
                    // still written and passed before the loop stops.
                    c.S0 = mem.ReadU32(c.S2 + 0x7C);
                    c.S1 = 0u;
                    c.T0 = 5u;
                    c.A2 = 129u;
                    c.A1 = 174u;
                    c.A0 = 1u;
                    c.V1 = 126u;
                    c.A3 = 80u;
                    c.S1 = c.S1 + 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                        mem.WriteU16(c.S0 + 0xE, (ushort)c.T0);
                        mem.WriteU8(c.S0 + 0x24, (byte)c.A2);
                        mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                        mem.WriteU8(c.S0 + 0x30, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x18, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x19, (byte)c.A0);
                        mem.WriteU8(c.S0 + 0xD, (byte)c.A0);
                        mem.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        mem.WriteU8(c.S0 + 0x25, (byte)c.V1);
                        mem.WriteU16(c.S0 + 0x26, (ushort)c.A3);
                        c.S0 = mem.ReadU32(c.S0 + 0x0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S1 = c.S1 + 1u;
                    }
                    c.S1 = c.S1 + 1u;
                    c.V0 = 32u;
                    c.A0 = 48u;
                    c.A1 = 64u;
                    c.T0 = 351u;
                    c.V1 = 24u;
                    // Rewinds to the head again and fills the first five nodes by hand, overriding
                    // what the loops wrote. These stores follow next pointers with no null check,
                    // so the list needs at least five nodes.
                    c.S0 = mem.ReadU32(c.S2 + 0x7C);
                    c.A3 = 81u;
                    // First node: bytes 4–6 become 32, the triples at 0x10 and 0x28 become 48, and
                    // the triple at 0x1C becomes 64.
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x1E, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x1D, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x1C, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x2A, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.A0);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    c.A2 = 8u;
                    // Second node: halfword 0xE becomes 351, all twelve bytes of the four triples
                    // become 24, 0x26 becomes 81 and 0x32 becomes 8.
                    mem.WriteU16(c.S0 + 0xE, (ushort)c.T0);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1E, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1C, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x2A, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V1);
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A2);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    c.V0 = 80u;
                    // Third node takes the first node's pattern with other values: 80 at 4–6, 48
                    // at 0x10 and 0x28, and 160 at 0x1C.
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    c.V0 = 160u;
                    mem.WriteU8(c.S0 + 0x12, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x2A, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.A0);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    // Fourth node repeats the second node's values; the triple bytes are stored in
                    // a different order but end up the same.
                    mem.WriteU16(c.S0 + 0xE, (ushort)c.T0);
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1C, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1E, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x2A, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V1);
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.A2);
                    c.S0 = mem.ReadU32(c.S0 + 0x0);
                    c.V0 = 3u;
                    // Fifth node: byte 7 becomes 3 and bytes 4–6 become 174, 24 and 72. That whole
                    // word, byte 7 included, is then copied to 0x10.
                    mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
                    c.V0 = 72u;
                    mem.WriteU8(c.S0 + 0x4, (byte)c.A1);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                    c.A0 = mem.ReadU32(c.S0 + 0x4);
                    c.V0 = 200u;
                    mem.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                    c.V0 = 104u;
                    mem.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                    mem.WriteU32(c.S0 + 0x10, c.A0);
                    mem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.S0 + 0x28);
                    c.V0 = 82u;
                    // On the fifth node 0x26 becomes 82 and 0x32 becomes 6; S0 is not advanced
                    // past it.
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 6u;
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    mem.WriteU32(c.S0 + 0x1C, c.V1);
                    // Builds a block on the stack: halfwords 0, 256, 16 and 1 at SP+72..78, and
                    // three bytes of 24 at SP+80..82. StainedGlassBlendPalette gets A0 = SP+72, A1
                    // = 15, A2 = 517, A3 = 16. SP+80 goes as a fifth argument in the stack slot at
                    // SP+16, after the four argument registers.
                    c.A0 = c.SP + 72u;
                    c.A1 = 15u;
                    c.V0 = 256u;
                    mem.WriteU16(c.SP + 74u, (ushort)c.V0);
                    c.V0 = 16u;
                    mem.WriteU16(c.SP + 76u, (ushort)c.V0);
                    c.V0 = 1u;
                    mem.WriteU16(c.SP + 78u, (ushort)c.V0);
                    c.V0 = 24u;
                    mem.WriteU8(c.SP + 80u, (byte)c.V0);
                    mem.WriteU8(c.SP + 81u, (byte)c.V0);
                    mem.WriteU8(c.SP + 82u, (byte)c.V0);
                    c.V0 = c.SP + 80u;
                    c.A2 = 517u;
                    c.A3 = 16u;
                    mem.WriteU16(c.SP + 72u, (ushort)0);
                    mem.WriteU32(c.SP + 16u, c.V0);
                    c.RA = 2149425900u;
                    StainedGlassBlendPalette(c, m);
                }
            } else {
                c.V0 = 1u;
                // Step 1 branch; any other nonzero step falls straight through to the register
                // restore.
                if (c.V1 == c.V0) {
                    // Fixes the projection before any GTE work: a screen distance of 1024 and a
                    // screen offset of 128, 160. The translation built below subtracts the same
                    // 128 and 160 and adds 1024 to Z.
                    c.A0 = 1024u;
                    c.RA = 2149425916u;
                    SoTN_main.SetGeomScreen(c, m);
                    c.A0 = 128u;
                    c.A1 = 160u;
                    c.RA = 2149425928u;
                    SoTN_main.SetGeomOffset(c, m);
                    // Register roles for the loop: S0 walks the node list from the head at entity
                    // 0x7C, and S4 steps through 16-byte table rows starting at 0x801826EC. S1
                    // counts rows 0..7, S6 is the scratch at SP+40 that RotMatrix fills, S5 is the
                    // projected-point buffer at SP+88, S3 starts at 517 and FP masks the high
                    // halfword.
                    c.S0 = mem.ReadU32(c.S2 + 0x7C);
                    c.S4 = 0x80180000u;
                    c.S4 = c.S4 + 0x26ECu;
                    c.S1 = 0u;
                    c.S6 = c.SP + 40u;
                    c.S5 = c.SP + 88u;
                    c.S7 = 4u;
                    c.T2 = 21u;
                    c.FP = 0xFFFF0000u;
                    c.S3 = 517u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x277Cu;
                        c.A1 = c.S6;
                        // T2 holds 21 across rows, but temporaries are not kept across calls, so
                        // it is parked at SP+0x68 around RotMatrix and reloaded afterwards.
                        mem.WriteU32(c.SP + 0x68, c.T2);
                        c.RA = 2149425988u;
                        // RotMatrix reads the same angle address, 0x8018277C, on every row and
                        // writes into S6.
                        SoTN_main.RotMatrix(c, m);
                        // Copies one 16-byte table row to SP+0x18 and adjusts its first three
                        // words into the translation. X = row X - 128 + the signed halfword at
                        // entity 0x2, Y = row Y - 160 + the signed halfword at entity 0x6, and Z =
                        // row Z + 1024. With row X = 200 and entity halfword 10, X becomes 82.
                        c.V0 = mem.ReadU32(c.S4 + 0x0);
                        c.V1 = mem.ReadU32(c.S4 + 0x4);
                        c.A0 = mem.ReadU32(c.S4 + 0x8);
                        c.A1 = mem.ReadU32(c.S4 + 0xC);
                        mem.WriteU32(c.SP + 0x18, c.V0);
                        mem.WriteU32(c.SP + 0x1C, c.V1);
                        mem.WriteU32(c.SP + 0x20, c.A0);
                        mem.WriteU32(c.SP + 0x24, c.A1);
                        c.V0 = mem.ReadU32(c.SP + 0x18);
                        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x2);
                        c.V0 = c.V0 - 128u;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = mem.ReadU32(c.SP + 0x1C);
                        mem.WriteU32(c.SP + 0x18, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x20);
                        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
                        c.V0 = c.V0 + 1024u;
                        c.V1 = c.V1 - 160u;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU32(c.SP + 0x20, c.V0);
                        mem.WriteU32(c.SP + 0x1C, c.V1);
                        // Loads the five matrix words from S6 into GTE control registers 0–4 and
                        // the three translation words from SP+0x18 into control registers 5–7
                        // before any projection.
                        c.T4 = mem.ReadU32(c.S6 + 0x0);
                        c.T5 = mem.ReadU32(c.S6 + 0x4);
                        ZalriVel.Runtime.Gte.WriteControl(0, c.T4, 2149426080u);
                        ZalriVel.Runtime.Gte.WriteControl(1, c.T5, 2149426084u);
                        c.T4 = mem.ReadU32(c.S6 + 0x8);
                        c.T5 = mem.ReadU32(c.S6 + 0xC);
                        c.T6 = mem.ReadU32(c.S6 + 0x10);
                        ZalriVel.Runtime.Gte.WriteControl(2, c.T4, 2149426100u);
                        ZalriVel.Runtime.Gte.WriteControl(3, c.T5, 2149426104u);
                        ZalriVel.Runtime.Gte.WriteControl(4, c.T6, 2149426108u);
                        c.V0 = c.SP + 24u;
                        c.T4 = mem.ReadU32(c.V0 + 0x0);
                        c.T5 = mem.ReadU32(c.V0 + 0x4);
                        c.T6 = mem.ReadU32(c.V0 + 0x8);
                        ZalriVel.Runtime.Gte.WriteControl(5, c.T4, 2149426128u);
                        ZalriVel.Runtime.Gte.WriteControl(6, c.T5, 2149426132u);
                        ZalriVel.Runtime.Gte.WriteControl(7, c.T6, 2149426136u);
                        c.T2 = mem.ReadU32(c.SP + 0x68);
                        // Row 0 projects a single vertex, the two words at 0x801826E4, with RTPS
                        // and stores the resulting screen XY word at SP+88; rows 1–7 take the else
                        // path.
                        if (c.S1 == 0u) {
                            c.T9 = 0x80180000u;
                            c.T9 = c.T9 + 0x26E4u;
                            ZalriVel.Runtime.Gte.Write(0, mem.ReadU32(c.T9));
                            ZalriVel.Runtime.Gte.Write(1, mem.ReadU32(c.T9 + 4u));
                            ZalriVel.Runtime.Gte.Rtps(12, false);
                            mem.WriteU32(c.S5 + 0x0, ZalriVel.Runtime.Gte.Read(14));
                            // Across the four nodes that follow, 0x32 alternates between S7 = 4
                            // and T2 = 21.
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.S7);
                            // X is read unsigned and Y sign-extended from the projected word.
                            // Nodes one to four all take Y-62 at 0xA/0x16 and Y+62 at 0x22/0x2E.
                            // At 0x8/0x20 the first two nodes take X-45 and the next two X+45,
                            // with X itself at 0x14/0x2C. For a point (128, 100) that gives X
                            // values 83 or 173 against 128, and Y values 38 and 162.
                            c.V1 = mem.ReadU16(c.SP + 0x58);
                            c.A2 = (uint)(short)mem.ReadU16(c.SP + 0x5A);
                            c.V0 = c.V1 - 45u;
                            c.A0 = c.A2 - 62u;
                            c.A1 = c.A2 + 62u;
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.A1);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.T2);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                            c.V0 = c.V1 + 45u;
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.S7);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.V0 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0xA, (ushort)c.A0);
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.A1);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.T2);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                            // Fifth node: X-8 at 0x8 and X+8 at 0x14, the entity's 0x2 halfword
                            // minus and plus 24 at 0x20 and 0x2C, Y+56 at 0xA/0x16, and the
                            // entity's 0x6 halfword plus 194 at 0x22/0x2E. With X = 128, Y = 100
                            // and entity halfwords 10 and 20, these are 120, 136, 0xFFF2 (-14),
                            // 34, 156 and 214.
                            c.V1 = c.V1 + 8u;
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            c.V0 = mem.ReadU16(c.S2 + 0x2);
                            c.V0 = c.V0 - 24u;
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S2 + 0x2);
                            c.A2 = c.A2 + 56u;
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                            mem.WriteU16(c.S0 + 0xA, (ushort)c.A2);
                            c.V0 = c.V0 + 24u;
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S2 + 0x6);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.S7);
                            c.V0 = c.V0 + 194u;
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                        } else {
                            // Rows 1–7 project three vertices at once with RTPT, from the 8-byte
                            // entries at 0x801826C4, 0x801826CC and 0x801826D4. The three screen
                            // XY words land at SP+88, SP+92 and SP+96.
                            c.T7 = 0x80180000u;
                            c.T7 = c.T7 + 0x26C4u;
                            c.T8 = 0x80180000u;
                            c.T8 = c.T8 + 0x26CCu;
                            c.T9 = 0x80180000u;
                            c.T9 = c.T9 + 0x26D4u;
                            ZalriVel.Runtime.Gte.Write(0, mem.ReadU32(c.T7));
                            ZalriVel.Runtime.Gte.Write(1, mem.ReadU32(c.T7 + 4u));
                            ZalriVel.Runtime.Gte.Write(2, mem.ReadU32(c.T8));
                            ZalriVel.Runtime.Gte.Write(3, mem.ReadU32(c.T8 + 4u));
                            ZalriVel.Runtime.Gte.Write(4, mem.ReadU32(c.T9));
                            ZalriVel.Runtime.Gte.Write(5, mem.ReadU32(c.T9 + 4u));
                            ZalriVel.Runtime.Gte.Rtpt(12, false);
                            c.V0 = c.SP + 92u;
                            c.V1 = c.SP + 96u;
                            mem.WriteU32(c.S5 + 0x0, ZalriVel.Runtime.Gte.Read(12));
                            mem.WriteU32(c.V0 + 0x0, ZalriVel.Runtime.Gte.Read(13));
                            mem.WriteU32(c.V1 + 0x0, ZalriVel.Runtime.Gte.Read(14));
                            // The signed Y half of the third projected point decides whether this
                            // row writes anything. If it is negative the row writes no nodes and
                            // S0 stays put, so the next row fills the same nodes.
                            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x62);
                            if ((int)c.V0 >= 0) {
                                c.T7 = 0x80180000u;
                                c.T7 = c.T7 + 0x26DCu;
                                // Projects a fourth vertex from 0x801826DC and stores its XY at
                                // SP+100, giving four points p0..p3 at SP+0x58, 0x5C, 0x60 and
                                // 0x64.
                                ZalriVel.Runtime.Gte.Write(0, mem.ReadU32(c.T7));
                                ZalriVel.Runtime.Gte.Write(1, mem.ReadU32(c.T7 + 4u));
                                ZalriVel.Runtime.Gte.Rtps(12, false);
                                c.V0 = c.SP + 100u;
                                mem.WriteU32(c.V0 + 0x0, ZalriVel.Runtime.Gte.Read(14));
                                c.T0 = mem.ReadU32(c.SP + 0x58);
                                c.T1 = mem.ReadU32(c.SP + 0x5C);
                                // Two nodes are written per row, and both get 0 at 0x32 and S3 at
                                // 0xE. Because S3 also grows after row 0 and after skipped rows,
                                // row r uses 517 + 2r: 519 on row 1 up to 531 on row 7.
                                mem.WriteU16(c.S0 + 0xE, (ushort)c.S3);
                                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                                c.V1 = (uint)(short)mem.ReadU16(c.SP + 0x5C);
                                c.A2 = mem.ReadU32(c.SP + 0x60);
                                c.A3 = mem.ReadU32(c.SP + 0x64);
                                c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x64);
                                // Builds packed midpoints. The high halfword comes from the
                                // whole-word sum halved (the sign bit is added first so the
                                // arithmetic shift rounds toward zero), then masked by FP. The low
                                // halfword is the two sign-extended X halves summed and shifted
                                // right by one. For p0 = (100, 50) and p1 = (140, 70), the result
                                // is X 120, Y 60.
                                c.A1 = c.T0 + c.T1;
                                c.V0 = c.A1 >> 31;
                                c.A1 = c.A1 + c.V0;
                                c.A1 = (uint)((int)c.A1 >> 1);
                                c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x58);
                                c.A1 = c.A1 & c.FP;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.A1 = c.A1 | c.V0;
                                c.V1 = c.A2 + c.A3;
                                c.V0 = c.V1 >> 31;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = (uint)((int)c.V1 >> 1);
                                c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x60);
                                c.V1 = c.V1 & c.FP;
                                // First node: p0 at 0x8, the p0–p1 midpoint at 0x14, p2 at 0x20
                                // and the p2–p3 midpoint at 0x2C. The second node uses p1 and p3
                                // in place of p0 and p2, so the two nodes meet along the midpoint
                                // edge.
                                mem.WriteU32(c.S0 + 0x8, c.T0);
                                mem.WriteU32(c.S0 + 0x14, c.A1);
                                mem.WriteU32(c.S0 + 0x20, c.A2);
                                c.V0 = c.V0 + c.A0;
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 | c.V0;
                                mem.WriteU32(c.S0 + 0x2C, c.V1);
                                c.S0 = mem.ReadU32(c.S0 + 0x0);
                                mem.WriteU16(c.S0 + 0xE, (ushort)c.S3);
                                mem.WriteU32(c.S0 + 0x8, c.T1);
                                mem.WriteU32(c.S0 + 0x14, c.A1);
                                mem.WriteU32(c.S0 + 0x20, c.A3);
                                mem.WriteU32(c.S0 + 0x2C, c.V1);
                                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                                c.S0 = mem.ReadU32(c.S0 + 0x0);
                            }
                        }
                        // S3 and S1 advance on every row, whichever branch ran, and the loop ends
                        // after row 7. S4 moves to the next row before looping and once more after
                        // the last row.
                        c.S3 = c.S3 + 2u;
                        c.S1 = c.S1 + 1u;
                        c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S4 = c.S4 + 16u;
                    }
                    c.S4 = c.S4 + 16u;
                    // Every node left after the ones written above gets 8 at 0x32; if S0 is
                    // already 0, nothing is written.
                    if (c.S0 == 0u) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        do {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0 + 0x0);
                        } while (c.S0 != 0u);
                    }
                }
            }
            // Reloads the registers saved at entry from the same frame slots and releases the 152
            // bytes, leaving SP as the caller had it.
            c.RA = mem.ReadU32(c.SP + 0x94);
            c.FP = mem.ReadU32(c.SP + 0x90);
            c.S7 = mem.ReadU32(c.SP + 0x8C);
            c.S6 = mem.ReadU32(c.SP + 0x88);
            c.S5 = mem.ReadU32(c.SP + 0x84);
            c.S4 = mem.ReadU32(c.SP + 0x80);
            c.S3 = mem.ReadU32(c.SP + 0x7C);
            c.S2 = mem.ReadU32(c.SP + 0x78);
            c.S1 = mem.ReadU32(c.SP + 0x74);
            c.S0 = mem.ReadU32(c.SP + 0x70);
            c.SP = c.SP + 152u;
        }
    }
}
