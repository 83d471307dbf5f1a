/*
 * Two routines that run on a MIPS register context (CpuContext) over PlayStation memory.
 * BO5_EntityClouds is an entity update. On first use it obtains a linked list of 0x34-byte nodes
 * through a routine reached by a function pointer. On every call it advances scroll counters in
 * the entity, builds template blocks at 0x1F800000, projects quads through the GTE for three
 * layers of eight rows, copies each visible block into the next list node and marks the nodes left
 * over. BO5_StainedGlassBlendPalette blends a 16-entry 15-bit palette toward a target colour over
 * several steps, storing each step in the next palette slot and uploading it with LoadImage. Both
 * keep callee-saved registers in a stack frame and restore them at their single exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// S1 holds the entity pointer passed in A0 for the whole routine, and T5 follows the node
        /// list that receives finished blocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_EntityClouds(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // Reserves 0x38 bytes and saves RA, FP and S0–S7 into them; the block at
            // BO5_EntityClouds_Return reads the same offsets back, so the two sets must stay
            // paired.
            c.SP -= 0x38u;
            ps.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x34u, c.RA);
            ps.WriteU32(c.SP + 0x30u, c.FP);
            ps.WriteU32(c.SP + 0x2Cu, c.S7);
            ps.WriteU32(c.SP + 0x28u, c.S6);
            ps.WriteU32(c.SP + 0x24u, c.S5);
            ps.WriteU32(c.SP + 0x20u, c.S4);
            ps.WriteU32(c.SP + 0x1Cu, c.S3);
            ps.WriteU32(c.SP + 0x18u, c.S2);
            ps.WriteU32(c.SP + 0x10u, c.S0);

            // A zero halfword at entity+0x2C takes the setup path; any nonzero value goes straight
            // to the per-call work.
            c.V0 = ps.ReadU16(c.S1 + 0x2Cu);
            if (c.V0 != 0)
            {
                // S2 = 0x1F800000 is the matrix buffer later passed to RotMatrix and SetRotMatrix,
                // so every path must set it.
                c.S2 = 0x1F800000u;
            }
            else
            {
                c.S2 = 0x1F800000u;

                c.A0 = 0x80180000u + 0x0484u;
                c.RA = 0x801B2D64u;
                BO5_InitializeEntity(c, m);

                // Calls the routine whose address is stored at 0x8003C7E0, with A0 = 4 and A1 =
                // 0x60; its V0 result is used as a signed 16-bit index.
                c.A0 = 0x00000004u;
                c.V0 = 0x80040000u - 0x3820u;
                c.V0 = ps.ReadU32(c.V0);
                c.A1 = 0x00000060u;
                c.RA = 0x801B2D7Cu;
                Dispatcher.Call(c, m, c.V0);

                // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so
                // 0xFFFF becomes -1.
                c.V0 = c.V0 << 0x10;
                c.A0 = (uint)((int)c.V0 >> 16);

                c.V0 = 0xFFFFFFFFu;
                // A result of -1 destroys the entity and returns without touching any list.
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 0x01;
                }
                else
                {
                    c.V0 = c.A0 << 0x01;

                    c.A0 = c.S1;
                    c.RA = 0x801B2D98u;
                    DestroyEntity_bo5(c, m);

                    goto BO5_EntityClouds_Return;
                }

                // V0 already holds index*2, and these steps make index*0x34. For index 2: 4+2 = 6,
                // *4 = 24, +2 = 26, *4 = 104 = 0x68, so T5 = 0x80086FEC + 0x68 = 0x80087054, the
                // head node.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;

                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;

                c.T5 = c.V0 + c.V1;

                c.V0 = ps.ReadU32(c.S1 + 0x34u);
                c.V1 = 0x00800000u;

                // The index goes to +0x64 and the head node to +0x7C; the layer pass reads +0x7C
                // back as the first node to fill.
                ps.WriteU32(c.S1 + 0x64u, c.A0);
                ps.WriteU32(c.S1 + 0x7Cu, c.T5);

                // Bit 0x00800000 is ORed into the flag word at +0x34 on both branches.
                c.V0 = c.V0 | c.V1;

                if (c.T5 == 0x00000000u)
                {
                    ps.WriteU32(c.S1 + 0x34u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S1 + 0x34u, c.V0);

                    c.A0 = 0x0000000Fu;
                    c.V1 = 0x000000C0u;
                    c.V0 = 0x00000008u;

                    // Walks the list through the link word at +0; each node gets 0xF at +0x1A,
                    // 0xC0 at +0x0E and 8 at +0x32, until a zero link ends the walk.
                    do
                    {
                        Interrupts.Poll(c, m);

                        ps.WriteU16(c.T5 + 0x1Au, (ushort)c.A0);
                        ps.WriteU16(c.T5 + 0x0Eu, (ushort)c.V1);
                        ps.WriteU16(c.T5 + 0x32u, (ushort)c.V0);

                        c.T5 = ps.ReadU32(c.T5);

                        if (c.T5 == 0x00000000u) break;
                    }
                    while (true);
                }

                c.S2 = 0x1F800000u;
            }

            // T0 walks an 8-byte-per-entry table at 0x801818EC, A3 points 6 bytes into the current
            // entry, and A2 starts at 0x1F800050 and moves 0x34 per block.
            c.T0 = 0x80180000u + 0x18ECu;
            c.T9 = 0x00000000u;
            c.T2 = 0x0000000Fu;
            c.T1 = 0x000000C0u;

            c.A3 = c.T0 + 6;

            c.A2 = 0x1F800000u;
            c.A2 = c.A2 | 0x50u;

            c.V1 = 0x00010000u;
            c.A1 = 0x00050000u;

            // These words change on every call: +0x84 gains 0x10000, +0x8C gains 0x20000, +0x88
            // and +0x98 gain 0x50000, +0x90 gains 0x30000, and +0x94 is written back unchanged.
            // The layer loop reads only their upper halfwords, so those move by 1, 2, 5, 3 and 0
            // per call.
            c.V0 = ps.ReadU32(c.S1 + 0x84u);
            c.A0 = ps.ReadU32(c.S1 + 0x94u);

            c.V0 = c.V0 + c.V1;

            ps.WriteU32(c.S1 + 0x84u, c.V0);

            c.V0 = ps.ReadU32(c.S1 + 0x8Cu);
            c.V1 = 0x00020000u;

            ps.WriteU32(c.S1 + 0x94u, c.A0);

            c.A0 = 0x00030000u;

            c.V0 = c.V0 + c.V1;

            ps.WriteU32(c.S1 + 0x8Cu, c.V0);

            c.V0 = ps.ReadU32(c.S1 + 0x88u);
            c.V1 = ps.ReadU32(c.S1 + 0x98u);

            c.V0 = c.V0 + c.A1;

            ps.WriteU32(c.S1 + 0x88u, c.V0);

            c.V0 = ps.ReadU32(c.S1 + 0x90u);
            c.V1 = c.V1 + c.A1;

            ps.WriteU32(c.S1 + 0x98u, c.V1);

            c.V1 = 0x00000028u;
            c.V0 = c.V0 + c.A0;
            c.A0 = 0x00000030u;

            ps.WriteU32(c.S1 + 0x90u, c.V0);

            c.V0 = 0x00000040u;

            // The bytes 0x30, 0x28 and 0x40 are stored at 0x8003CB25..27 and again at
            // 0x80054319..1B.
            c.At = 0x80040000u;
            ps.WriteU8(c.At - 0x34DB, (byte)c.A0);

            c.At = 0x80040000u;
            ps.WriteU8(c.At - 0x34DA, (byte)c.V1);

            c.At = 0x80040000u;
            ps.WriteU8(c.At - 0x34D9, (byte)c.V0);

            c.At = 0x80050000u;
            ps.WriteU8(c.At + 0x4319, (byte)c.A0);

            c.At = 0x80050000u;
            ps.WriteU8(c.At + 0x431A, (byte)c.V1);

            c.At = 0x80050000u;
            ps.WriteU8(c.At + 0x431B, (byte)c.V0);

            // Fills seven 0x34-byte template blocks starting at 0x1F800020, with A2 sitting 0x30
            // into the current block. Each block gets 0xC0 at +0x0E, 0xF at +0x1A, and its table
            // entry's four halfwords at +0x0C, +0x18, +0x24 and +0x30. These are the same offsets
            // the list nodes use, since whole blocks are copied into nodes later.
            BO5_EntityClouds_Loop:

            Interrupts.Poll(c, m);

            ps.WriteU16(c.A2 - 0x16, (ushort)c.T2);
            ps.WriteU16(c.A2 - 0x22, (ushort)c.T1);

            c.V0 = ps.ReadU16(c.T0);

            ps.WriteU16(c.A2 - 0x24, (ushort)c.V0);

            c.V0 = ps.ReadU16(c.A3 - 0x04);
            c.T0 = c.T0 + 8;

            ps.WriteU16(c.A2 - 0x18, (ushort)c.V0);

            c.V0 = ps.ReadU16(c.A3 - 0x02);
            c.T9 = c.T9 + 1;

            ps.WriteU16(c.A2 - 0x0C, (ushort)c.V0);

            c.V0 = ps.ReadU16(c.A3);
            c.A3 = c.A3 + 8;

            ps.WriteU16(c.A2, (ushort)c.V0);

            // T9 counts blocks 0..6, so the loop ends after the seventh.
            c.V0 = ((int)c.T9 < 7) ? 1u : 0u;

            if (c.V0 == 0)
            {
                goto BO5_EntityClouds_Loop_End;
            }

            c.A2 = c.A2 + 0x34u;
            goto BO5_EntityClouds_Loop;

            BO5_EntityClouds_Loop_End:

            c.A2 = c.A2 + 0x34u;

            // Copies 32 bytes from 0x80181924 to 0x1F8001E0 as four pairs of left/right word
            // accesses, which work at any alignment. These are the quad's vertices: the words at
            // +0..+0x14 feed RTPT and the words at +0x18/+0x1C feed RTPS.
            c.S5 = 0x1F800000u;
            c.S5 = c.S5 | 0x1E0u;

            c.A1 = 0x80180000u + 0x1924u;

            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0);

            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4);

            ps.WriteWordLeft(c.S5 + 3, c.V0);
            ps.WriteWordRight(c.S5 + 0, c.V0);

            ps.WriteWordLeft(c.S5 + 7, c.V1);
            ps.WriteWordRight(c.S5 + 4, c.V1);

            c.A1 = 0x80180000u + 0x1924u;
            c.A1 = c.A1 + 8;

            c.A0 = 0x1F800000u;
            c.A0 = c.A0 | 0x1E8u;

            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0);

            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4);

            ps.WriteWordLeft(c.A0 + 3, c.V0);
            ps.WriteWordRight(c.A0 + 0, c.V0);

            ps.WriteWordLeft(c.A0 + 7, c.V1);
            ps.WriteWordRight(c.A0 + 4, c.V1);

            c.A1 = 0x80180000u + 0x1924u;
            c.A1 = c.A1 + 0x10;

            c.A0 = 0x1F800000u;
            c.A0 = c.A0 | 0x1F0u;

            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0);

            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4);

            ps.WriteWordLeft(c.A0 + 3, c.V0);
            ps.WriteWordRight(c.A0 + 0, c.V0);

            ps.WriteWordLeft(c.A0 + 7, c.V1);
            ps.WriteWordRight(c.A0 + 4, c.V1);

            c.A1 = 0x80180000u + 0x1924u;
            c.A1 = c.A1 + 0x18;

            c.A0 = 0x1F800000u;
            c.A0 = c.A0 | 0x1F8u;

            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0);

            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4);

            ps.WriteWordLeft(c.A0 + 3, c.V0);
            ps.WriteWordRight(c.A0 + 0, c.V0);

            ps.WriteWordLeft(c.A0 + 7, c.V1);
            ps.WriteWordRight(c.A0 + 4, c.V1);

            // S0 = 0x1F8002C0 holds two words that are rebuilt for each row. Byte 3 of each is
            // fixed at 4 here, and bytes 0–2 and 4–6 are written in the row loop.
            c.S0 = 0x1F800000u;
            c.S0 = c.S0 | 0x2C0u;

            c.V0 = 0x00000004u;

            c.At = 0x1F800000u;
            ps.WriteU8(c.At + 0x2C3, (byte)c.V0);

            c.At = 0x1F800000u;
            ps.WriteU8(c.At + 0x2C7, (byte)c.V0);

            // Sets projection distance 0x100 and screen offset (0x80, 0xA0), builds a rotation
            // matrix from the angle vector at 0x80181A04+0x18 (0x80181A1C) into 0x1F800000, and
            // loads that matrix into the GTE.
            c.A0 = 0x00000100u;
            c.RA = 0x801B2FDCu;
            SoTN_main.SetGeomScreen(c, m);

            c.A0 = 0x00000080u;
            c.A1 = 0x000000A0u;
            c.RA = 0x801B2FE8u;
            SoTN_main.SetGeomOffset(c, m);

            c.A0 = 0x80180000u + 0x1A1Cu;
            c.A1 = c.S2;
            c.RA = 0x801B2FF8u;
            SoTN_main.RotMatrix(c, m);

            c.A0 = c.S2;
            c.RA = 0x801B3000u;
            SoTN_main.SetRotMatrix(c, m);

            // S4 walks three 8-byte layer records at 0x80181A04. Word +0 points to an 8x8 byte
            // grid, signed halfword +4 is the Y translation, and halfword +6 is copied to each
            // block's +0x26. S2 starts at entity+0x86 and moves 8 per layer, so the layers read
            // +0x86/+0x8A, +0x8E/+0x92 and +0x96/+0x9A.
            c.S4 = 0x80180000u + 0x1A04u;
            c.S2 = c.S1 + 0x86;

            c.T9 = 0x00000000u;
            c.S7 = 0x00080000u;
            c.S6 = 0x00000008u;
            c.S3 = c.S4 + 0x04;

            c.T5 = ps.ReadU32(c.S1 + 0x7Cu);

            BO5_EntityClouds_Loop2:

            Interrupts.Poll(c, m);

            // T7 is the entity halfword at +2 plus the layer's horizontal counter, reduced mod
            // 2048 with the sign of the sum; the +0x7FF bias makes the shift truncate toward zero.
            // Sum 5000 gives 5000 - 2*2048 = 904, and sum -100 gives (1947>>11) = 0, so T7 stays
            // -100.
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x02);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x00);

            c.T7 = c.V1 + c.V0;

            if ((int)c.T7 >= 0)
            {
                c.V0 = c.T7;
            }
            else
            {
                c.V0 = c.T7;
                c.V0 = (uint)(c.T7 + 0x7FF);
            }

            c.V0 = (uint)((int)c.V0 >> 0x0B);
            c.V0 = c.V0 << 0x0B;
            c.T7 = c.T7 - c.V0;

            c.T0 = (uint)(short)ps.ReadU16(c.S3 + 0x00);
            c.FP = ps.ReadU16(c.S3 + 0x02);

            // GTE control register 6 (TRY) gets the layer's Y translation.
            Gte.WriteControl(6, c.T0, 0x801B3050u);

            c.T8 = 0x00000000u;

            BO5_EntityClouds_Loop3:

            Interrupts.Poll(c, m);

            // T2 is the layer's depth counter at S2+4. Its low byte d0 sets translation Z = T8*256
            // + 0x1C0 - d0, and the grid row is (T8 + counter>>8) mod 8, so the rows shift by one
            // each time the counter passes a multiple of 256.
            c.T2 = ps.ReadU16(c.S2 + 0x04);

            c.V0 = (uint)(c.T8 << 0x08);
            c.T0 = (uint)(c.V0 + 0x1C0u);

            c.V1 = (uint)((int)c.T2 >= 0 ? c.T2 : c.T2 + 0xFF);
            c.V1 = (uint)((int)c.V1 >> 0x08);

            c.V0 = c.V1 << 0x08;
            c.V0 = c.T2 - c.V0;

            c.T0 = c.T0 - c.V0;

            Gte.WriteControl(7, c.T0, 0x801B3080u);

            c.V1 = c.T8 + c.V1;

            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = (uint)(c.V1 + 7);
            }

            c.T2 = (uint)((int)c.V0 >> 0x03);
            c.V0 = c.T2 << 0x03;
            c.T2 = c.V1 - c.V0;

            // T0 becomes d = T8*256 - d0, and the shade bytes fall linearly with d: byte 0 =
            // (0x80000-160d)>>12, byte 1 = (0x80000-176d)>>12, byte 2 = (0x80000-128d)>>12. Bytes
            // 4–6 are 10, 11 and 8 lower. At d = 0 they are 0x80,0x80,0x80 and 0x76,0x75,0x78; at
            // d = 256 byte 0 drops to 0x76.
            c.T0 = c.T0 - 0x1C0u;

            c.V0 = c.T0 << 0x02;
            c.V0 = c.V0 + c.T0;
            c.V0 = c.V0 << 0x05;

            c.T1 = c.S7 - c.V0;
            c.A0 = 0xFFFF0000u;
            c.A0 = c.A0 | 0x6000u;

            c.A3 = (uint)((int)c.T1 >> 0x0C);
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T0 << 0x01;
            c.V0 = c.V0 + c.T0;
            c.V0 = c.V0 << 0x02;
            c.V0 = c.V0 - c.T0;
            c.V0 = c.V0 << 0x04;

            c.T1 = c.S7 - c.V0;

            c.V1 = 0xFFFF0000u;
            c.V1 = c.V1 | 0x5000u;

            c.A1 = (uint)((int)c.T1 >> 0x0C);
            c.V1 = c.T1 + c.V1;
            c.V0 = c.T0 << 0x07;

            c.T1 = c.S7 - c.V0;
            c.T6 = c.T7;
            c.T3 = 0x00000000u;
            // T3 is the slot cursor within the row, T4 = -1 starts the walk leftward, and T6 is
            // the X translation, which starts at T7.
            c.T4 = 0xFFFFFFFFu;

            c.A0 = (uint)((int)c.A0 >> 0x0C);
            c.V1 = (uint)((int)c.V1 >> 0x0C);
            c.A2 = ps.ReadU32(c.S4 + 0x00);

            c.V0 = (uint)((int)c.T1 >> 0x0C);

            ps.WriteU8(c.S0 + 0x02, (byte)c.V0);

            c.V0 = 0xFFFF8000u;
            c.V0 = c.T1 + c.V0;

            c.V0 = (uint)((int)c.V0 >> 0x0C);

            ps.WriteU8(c.S0 + 0x06, (byte)c.V0);

            c.V0 = c.T2 << 0x03;

            ps.WriteU8(c.S0 + 0x0u, (byte)c.A3);
            ps.WriteU8(c.S0 + 0x4u, (byte)c.A0);
            ps.WriteU8(c.S0 + 0x1u, (byte)c.A1);
            ps.WriteU8(c.S0 + 0x5u, (byte)c.V1);

            // T2 now points at the chosen 8-byte row of the layer's grid.
            c.T2 = c.V0 + c.A2;

            // Each step moves T3 by T4 (wrapped with &7) and T6 by T4*256. Walking left visits
            // slot 7 at T7-256, then slot 6 at T7-512, and so on; walking right visits slot 0 at
            // T7, then slot 1 at T7+256. A full row spans 2048, the same period T7 was reduced by.
            // A zero grid byte is an empty slot and is skipped.
            BO5_EntityClouds_Loop4:

            Interrupts.Poll(c, m);

            c.T3 = c.T3 + c.T4;

            BO5_EntityClouds_Loop5:

            Interrupts.Poll(c, m);

            c.T3 = c.T3 & 7;
            c.V0 = c.T2 + c.T3;

            c.T0 = ps.ReadU8(c.V0);

            c.V0 = c.T4 << 0x08;

            if (c.T0 == 0x00000000u)
            {
                c.T6 = c.T6 + c.V0;

                goto BO5_EntityClouds_Loop4;
            }

            c.T6 = c.T6 + c.V0;

            Gte.WriteControl(5, c.T6, 0x801B3158u);

            // RTPS projects the fourth vertex first and its screen XY (data register 14) is saved,
            // because the later RTPT fills registers 12–14 with the other three vertices.
            c.V0 = c.S5 + 0x18;

            uint gv0 = ps.ReadU32(c.V0);
            Gte.Write(0, gv0);

            uint gv1 = ps.ReadU32(c.V0 + 4);
            Gte.Write(1, gv1);

            Gte.Rtps(12, false);

            c.V1 = 0x1F800000u;
            c.V1 = c.V1 | 0x20u;

            // A0 = byte*0x34 and V1 = 0x1F800020 + A0, the template block the grid byte names. Its
            // +0x32 is set to 4 here and to 8 (S6) when the block is culled.
            c.V0 = c.T0 << 0x01;
            c.V0 = c.V0 + c.T0;
            c.V0 = c.V0 << 0x02;
            c.V0 = c.V0 + c.T0;

            c.A0 = c.V0 << 0x02;
            c.V0 = 0x00000004u;

            c.V1 = c.A0 + c.V1;

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            ps.WriteU16(c.At + 0x52, (ushort)c.V0);

            c.V0 = c.V1 + 0x2C;

            uint rt2 = Gte.Read(14);
            ps.WriteU32(c.V0, rt2);

            uint gv0b = ps.ReadU32(c.S5 + 0);
            Gte.Write(0, gv0b);

            uint gv1b = ps.ReadU32(c.S5 + 4);
            Gte.Write(1, gv1b);

            uint gv2b = ps.ReadU32(c.S5 + 8);
            Gte.Write(2, gv2b);

            uint gv3b = ps.ReadU32(c.S5 + 12);
            Gte.Write(3, gv3b);

            uint gv4b = ps.ReadU32(c.S5 + 16);
            Gte.Write(4, gv4b);

            uint gv5b = ps.ReadU32(c.S5 + 20);
            Gte.Write(5, gv5b);

            Gte.Rtpt(12, false);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            // A negative screen Y at +0x2E ends this row. A negative X at +0x2C while walking left
            // turns the walk right: T4 becomes 1, T6 = T7-256 and T3 = 7, so the next step lands
            // on slot 0 at offset T7. While walking right, a negative X just steps on.
            c.V0 = (uint)(short)ps.ReadU16(c.At + 0x4E);

            if ((int)c.V0 < 0)
            {
                c.At = 0x1F800000u;
                c.At = c.A0 + c.At;

                ps.WriteU16(c.At + 0x52, (ushort)c.S6);

                goto BO5_EntityClouds_set2;
            }

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            c.V0 = (uint)(short)ps.ReadU16(c.At + 0x4C);

            if ((int)c.V0 < 0)
            {
                c.At = 0x1F800000u;
                c.At = c.A0 + c.At;

                ps.WriteU16(c.At + 0x52, (ushort)c.S6);

                if ((int)c.T4 < 0)
                {
                    goto BO5_EntityClouds_set1;
                }

                c.T3 = c.T3 + c.T4;

                goto BO5_EntityClouds_Loop5;

                BO5_EntityClouds_set1:

                c.T3 = c.T3 + c.T4;
                c.T4 = c.T4 + 2;

                c.T6 = c.T7 - 0x00000100u;

                c.T3 = 0x00000007u;

                goto BO5_EntityClouds_Loop4;
            }

            // The first S0 word goes to +0x04 and +0x10 and the second to +0x1C and +0x28. The
            // layer halfword goes to +0x26, and the three RTPT screen positions go to +0x08, +0x14
            // and +0x20.
            c.V0 = ps.ReadU32(c.S0 + 0x00);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            ps.WriteU32(c.At + 0x30, c.V0);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            ps.WriteU32(c.At + 0x24, c.V0);

            c.V0 = ps.ReadU32(c.S0 + 0x04);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            ps.WriteU16(c.At + 0x46, (ushort)c.FP);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            ps.WriteU32(c.At + 0x48, c.V0);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            ps.WriteU32(c.At + 0x3C, c.V0);

            uint rt3 = Gte.Read(12);
            ps.WriteU32(c.V1 + 0x08, rt3);

            uint rt4 = Gte.Read(13);
            ps.WriteU32(c.V1 + 0x14, rt4);

            uint rt5 = Gte.Read(14);
            ps.WriteU32(c.V1 + 0x20, rt5);

            c.At = 0x1F800000u;
            c.At = c.A0 + c.At;

            // A signed X above 0x100 at +0x20 culls the block. Walking right this ends the row;
            // walking left the walk continues left.
            c.V0 = (uint)(short)ps.ReadU16(c.At + 0x40);

            c.V0 = ((int)c.V0 < 0x101) ? 1u : 0u;

            if (c.V0 != 0)
            {
                c.A3 = c.T5;
            }
            else
            {
                c.A3 = c.T5;

                c.At = 0x1F800000u;
                c.At = c.A0 + c.At;

                ps.WriteU16(c.At + 0x52, (ushort)c.S6);

                if ((int)c.T4 > 0)
                {
                    c.T3 = c.T3 + c.T4;

                    goto BO5_EntityClouds_set2;
                }

                c.T3 = c.T3 + c.T4;

                goto BO5_EntityClouds_Loop5;
            }

            // Saves the node's link word first. The block is then copied in three 16-byte passes
            // plus one word (0x34 bytes), and the link is written back over the copied first word.
            // When the list has no next node, the routine returns at once and any remaining slots
            // and layers are left unprocessed.
            c.T0 = ps.ReadU32(c.T5);

            c.A2 = c.V1;
            c.T1 = c.A2 + 0x30;

            BO5_EntityClouds_Copy:

            Interrupts.Poll(c, m);

            c.V0 = ps.ReadU32(c.A2 + 0x00);
            c.V1 = ps.ReadU32(c.A2 + 0x04);
            c.A0 = ps.ReadU32(c.A2 + 0x08);
            c.A1 = ps.ReadU32(c.A2 + 0x0C);

            ps.WriteU32(c.A3 + 0x00, c.V0);
            ps.WriteU32(c.A3 + 0x04, c.V1);
            ps.WriteU32(c.A3 + 0x08, c.A0);
            ps.WriteU32(c.A3 + 0x0C, c.A1);

            c.A2 = c.A2 + 0x10;

            if (c.A2 == c.T1)
            {
                goto BO5_EntityClouds_Copy_End;
            }

            c.A3 = c.A3 + 0x10;

            goto BO5_EntityClouds_Copy;

            BO5_EntityClouds_Copy_End:

            c.A3 = c.A3 + 0x10;

            c.V0 = ps.ReadU32(c.A2 + 0x00);

            ps.WriteU32(c.A3 + 0x00, c.V0);

            ps.WriteU32(c.T5 + 0x00, c.T0);

            c.T5 = c.T0;

            if (c.T5 == 0x00000000u)
            {
                c.T3 = c.T3 + c.T4;

                goto BO5_EntityClouds_Return;
            }

            c.T3 = c.T3 + c.T4;

            goto BO5_EntityClouds_Loop5;

            // Next row. After eight rows, S2, S3 and S4 each advance 8 bytes and the next of the
            // three layers begins.
            BO5_EntityClouds_set2:

            c.T8 = c.T8 + 1;

            if ((int)c.T8 < 0x00000008u)
            {
                goto BO5_EntityClouds_Loop3;
            }

            c.T9 = c.T9 + 1;
            c.S3 = c.S3 + 8;
            c.S4 = c.S4 + 8;

            c.V0 = ((int)c.T9 < 3) ? 1u : 0u;

            if (c.V0 != 0)
            {
                c.S2 = c.S2 + 8;

                goto BO5_EntityClouds_Loop2;
            }

            // Nodes left unfilled this call get 8 at +0x32, the value a culled block carries; the
            // rest of their contents are not touched.
            c.S2 = c.S2 + 8;

            if (c.T5 == 0)
            {
                c.V0 = 0x00000008u;
                goto BO5_EntityClouds_Return;
            }

            c.V0 = 0x00000008u;

            do
            {
                Interrupts.Poll(c, m);

                ps.WriteU16(c.T5 + 0x32, (ushort)c.V0);

                c.T5 = ps.ReadU32(c.T5);

                if (c.T5 == 0) break;
            }
            while (true);

            BO5_EntityClouds_Return:

            c.RA = ps.ReadU32(c.SP + 0x34);
            c.FP = ps.ReadU32(c.SP + 0x30);
            c.S7 = ps.ReadU32(c.SP + 0x2C);
            c.S6 = ps.ReadU32(c.SP + 0x28);
            c.S5 = ps.ReadU32(c.SP + 0x24);
            c.S4 = ps.ReadU32(c.SP + 0x20);
            c.S3 = ps.ReadU32(c.SP + 0x1C);
            c.S2 = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }

        /// <summary>
        /// A1 is the source palette index and A2 the first destination index. A3 is the step count.
        /// The fifth argument, read at SP+0x78 past the 0x68-byte frame, points to three 8-bit
        /// target channels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_StainedGlassBlendPalette(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = c.SP - 0x68;

            ps.WriteU32(c.SP + 0x40, c.S0);

            c.S0 = ps.ReadU32(c.SP + 0x78);

            ps.WriteU32(c.SP + 0x4C, c.S3);

            c.S3 = c.A3;

            ps.WriteU32(c.SP + 0x48, c.S2);

            c.S2 = c.A2;

            ps.WriteU32(c.SP + 0x60, c.RA);
            ps.WriteU32(c.SP + 0x5C, c.S7);
            ps.WriteU32(c.SP + 0x58, c.S6);
            ps.WriteU32(c.SP + 0x54, c.S5);
            ps.WriteU32(c.SP + 0x50, c.S4);
            ps.WriteU32(c.SP + 0x44, c.S1);

            // SP+0x30..0x37 is the LoadImage rectangle, with width 16 and height 1; x and y are
            // set at each step before the upload.
            c.V1 = ps.ReadU16(c.A0);

            c.V0 = 0x00000010u;

            ps.WriteU16(c.SP + 0x34, (ushort)c.V0);

            c.V0 = 0x00000001u;

            c.S1 = 0x00000000u;
            // A1 becomes the source palette index * 32, the byte size of 16 two-byte entries.
            c.A1 = c.A1 & 65535;

            c.A1 = c.A1 << 0x05;

            ps.WriteU16(c.SP + 0x36, (ushort)c.V0);
            ps.WriteU16(c.SP + 0x30, (ushort)c.V1);

            // The target channels are shifted right 3 to 5-bit values and written back in place,
            // so the caller's bytes change: (0xF8, 0x80, 0x08) becomes (31, 16, 1).
            c.V0 = ps.ReadU8(c.S0 + 0x00);
            c.V1 = ps.ReadU8(c.S0 + 0x02);

            c.V0 = c.V0 >> 0x03;

            ps.WriteU8(c.S0 + 0x00, (byte)c.V0);

            c.V0 = ps.ReadU8(c.S0 + 0x01);
            c.V1 = c.V1 >> 0x03;

            ps.WriteU8(c.S0 + 0x02, (byte)c.V1);

            c.V0 = c.V0 >> 0x03;

            ps.WriteU8(c.S0 + 0x01, (byte)c.V0);

            // Palettes start at 0x8006CBCC, and S6 is the source palette. With S3 <= 0 nothing is
            // blended or uploaded.
            c.V0 = 0x80070000u;
            c.V0 = (uint)((int)c.V0 - 0x00003434);

            if ((int)c.S3 <= 0)
            {
                c.S6 = c.A1 + c.V0;
            }
            else
            {
                c.S6 = c.A1 + c.V0;
                c.S5 = c.SP + 0x10;
                c.S7 = 0x00001000u;
                c.S4 = c.V0;

                BO5_StainedGlassBlendPalette_Loop:

                Interrupts.Poll(c, m);

                // T4 = (step<<12)/S3 is the target weight in 1/4096 units, and T5 = 4096 - T4 is
                // the source weight. Step 0 gives a plain copy, and the last step gives (S3-1)/S3,
                // so the target itself is never reached. For S3 = 4 and step 1: T4 = 1024, T5 =
                // 3072. S3 is positive in this branch, so the quotient is ordinary signed
                // division.
                c.V0 = (uint)(c.S1 << 0x0C);

                if (c.S3 != 0)
                {
                    if (c.V0 == 0x80000000u && c.S3 == 0xFFFFFFFFu)
                    {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S3);
                        c.HI = (uint)((int)c.V0 % (int)c.S3);
                    }
                }

                if (c.S3 == 0)
                {
                    Bios.Break(c, m);
                }

                {
                    c.At = 0xFFFFFFFFu;
                    if (c.S3 != c.At)
                    {
                        c.At = 0x80000000u;
                    }
                    else
                    {
                        c.At = 0x80000000u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                }

                c.T4 = c.LO;
                c.T7 = 0x00000000u;

                c.V0 = (uint)(c.S2 & 65535);
                c.T6 = c.V0 << 0x05;
                c.T3 = c.S5;
                c.T2 = c.S6;
                c.T5 = c.S7 - c.T4;

                BO5_StainedGlassBlendPalette_LoopInner:

                Interrupts.Poll(c, m);

                // An entry whose low 15 bits are zero is copied to the upload buffer unchanged and
                // is not stored to the destination palette in memory.
                c.T1 = ps.ReadU16(c.T2);
                c.V0 = c.T1 & 0x7FFFu;

                if (c.V0 == 0)
                {
                    c.A1 = c.T1 & 0x1Fu;

                    ps.WriteU16(c.T3, (ushort)c.T1);

                    goto BO5_StainedGlassBlendPalette_Continue;
                }

                // Each 5-bit channel (red bits 0–4, green 5–9, blue 10–14) becomes (source*T5 +
                // target*T4)>>12. With T5 = 3072 and T4 = 1024, red 31 blended toward 0 gives
                // 95232>>12 = 23. Bit 15 is carried over unchanged.
                c.A1 = c.T1 & 0x1Fu;

                {
                    long sum = (long)(int)c.A1 * (long)(int)c.T5;
                    c.LO = (uint)sum;
                    c.HI = (uint)(sum >> 32);
                }

                c.A1 = c.LO;
                c.V0 = ps.ReadU8(c.S0 + 0x00);

                {
                    long sum = (long)(int)c.V0 * (long)(int)c.T4;
                    c.LO = (uint)sum;
                    c.HI = (uint)(sum >> 32);
                }

                c.V1 = ps.ReadU16(c.T2);
                c.A3 = c.LO;
                c.V0 = c.V1 >> 0x05;

                c.A0 = c.V0 & 0x1Fu;

                {
                    long sum = (long)(int)c.A0 * (long)(int)c.T5;
                    c.LO = (uint)sum;
                    c.HI = (uint)(sum >> 32);
                }

                c.A0 = c.LO;
                c.V0 = ps.ReadU8(c.S0 + 0x01);

                {
                    long sum = (long)(int)c.V0 * (long)(int)c.T4;
                    c.LO = (uint)sum;
                    c.HI = (uint)(sum >> 32);
                }

                c.A2 = c.LO;
                c.V1 = c.V1 >> 0x0A;

                c.T0 = c.V1 & 0x1Fu;

                {
                    long sum = (long)(int)c.T0 * (long)(int)c.T5;
                    c.LO = (uint)sum;
                    c.HI = (uint)(sum >> 32);
                }

                c.V1 = c.LO;
                c.V0 = ps.ReadU8(c.S0 + 0x02);

                {
                    long sum = (long)(int)c.V0 * (long)(int)c.T4;
                    c.LO = (uint)sum;
                    c.HI = (uint)(sum >> 32);
                }

                c.A1 = c.A1 + c.A3;
                c.A1 = c.A1 >> 0x0C;

                c.A0 = c.A0 + c.A2;
                c.A0 = c.A0 >> 0x0C;

                c.V0 = c.LO;
                c.V1 = c.V1 + c.V0;
                c.T0 = c.V1 >> 0x0C;

                c.V0 = c.T1 & 0x8000u;
                c.V0 = c.V0 | c.A1;
                c.V1 = c.A0 << 0x05;
                c.V0 = c.V0 | c.V1;
                c.V1 = c.T0 << 0x0A;
                c.V0 = c.V0 | c.V1;

                // The blended entry goes both to the upload buffer at SP+0x10 and to the
                // destination palette, at base + index*32 + 2*entry.
                c.V1 = c.T6 + c.S4;

                ps.WriteU16(c.T3, (ushort)c.V0);
                ps.WriteU16(c.V1, (ushort)c.V0);

                BO5_StainedGlassBlendPalette_Continue:

                c.T6 = c.T6 + 2;
                c.T3 = c.T3 + 2;
                c.T7 = c.T7 + 1;

                c.V0 = ((int)c.T7 < 0x00000010u) ? 1u : 0u;

                if (c.V0 == 0)
                {
                    goto BO5_StainedGlassBlendPalette_LoopInnerEnd;
                }

                c.T2 = c.T2 + 2;

                goto BO5_StainedGlassBlendPalette_LoopInner;

                BO5_StainedGlassBlendPalette_LoopInnerEnd:

                c.T2 = c.T2 + 2;

                // Destination index p picks the VRAM spot. With q = (p-0x200)/16 truncated, y =
                // 0xF0 + q and x = 0x100 + 16*((p-0x200) - 16q). For p = 0x213: q = 1, y = 241, x
                // = 256 + 48 = 304. Below 0x200 the +15 bias keeps the shift truncating toward
                // zero.
                c.V1 = (uint)(c.S2 & 65535);

                c.A0 = c.V1 - 0x00000200u;

                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.V1 - 0x000001F1u;
                }

                c.V0 = (uint)((int)c.V0 >> 0x04);
                c.V1 = c.V0 + 0x000000F0u;

                c.V0 = c.V0 << 0x04;
                c.V0 = c.A0 - c.V0;
                c.V0 = c.V0 << 0x04;
                c.V0 = c.V0 + 0x00000100u;

                c.A0 = c.SP + 0x30;
                c.A1 = c.SP + 0x10;

                ps.WriteU16(c.SP + 0x32, (ushort)c.V1);
                ps.WriteU16(c.SP + 0x30, (ushort)c.V0);

                // LoadImage copies the 16 blended entries from SP+0x10 into the 16x1 rectangle.
                c.RA = 0x801B3580u;
                SoTN_main.LoadImage(c, m);

                // S1 runs from 0 to S3-1, and S2 moves to the next destination index each step, so
                // S3 consecutive palettes are written.
                c.S1 = c.S1 + 1;
                c.V0 = ((int)c.S1 < (int)c.S3) ? 1u : 0u;

                if (c.V0 == 0)
                {
                    goto BO5_StainedGlassBlendPalette_End;
                }

                c.S2 = c.S2 + 1;

                goto BO5_StainedGlassBlendPalette_Loop;

                BO5_StainedGlassBlendPalette_End:

                c.S2 = c.S2 + 1;
            }

            // Restores the saved registers and releases the 0x68-byte frame.
            c.RA = ps.ReadU32(c.SP + 0x60);
            c.S7 = ps.ReadU32(c.SP + 0x5C);
            c.S6 = ps.ReadU32(c.SP + 0x58);
            c.S5 = ps.ReadU32(c.SP + 0x54);
            c.S4 = ps.ReadU32(c.SP + 0x50);
            c.S3 = ps.ReadU32(c.SP + 0x4C);
            c.S2 = ps.ReadU32(c.SP + 0x48);
            c.S1 = ps.ReadU32(c.SP + 0x44);
            c.S0 = ps.ReadU32(c.SP + 0x40);
            c.SP = c.SP + 0x68;
        }
    }
}
