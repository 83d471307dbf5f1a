/*
 * Per-frame update of one entity whose pointer arrives in A0, with the step halfword at +0x2C
 * choosing the work. Step 0 sets the position and takes a node-list head at a base plus 52 ×
 * index. Steps 0 and 1 fill a 16×16 ring-vertex table at 0x801B3634 and a 16-byte ring table at
 * 0x801B3E34. Step 2 prepares the list's first two nodes around SetDrawEnv. Step 3 animates the
 * angles and projects the rings into quads in the remaining nodes each frame. The tables are
 * written in steps 0–1 and read in step 3, and the scratchpad at 0x1F800000 carries per-ring
 * colours from step 3's colour loop to its quad loop; every path leaves through one epilogue that
 * restores the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo6 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0D68_rbo6(CpuContext c, IMemory m) {
            PSMemory psMem = (PSMemory)m;
            // Reserves a 0x100-byte frame: callee-saved registers go to 0xD8–0xFC, and the lower
            // part holds the angle vector (0x10), translation vector (0x18), matrix (0x28),
            // environment block (0x48), temporaries at 0xB0–0xB8 and loop state at 0xC0, 0xC8 and
            // 0xD0.
            c.SP -= 0x100u;
            psMem.WriteU32(c.SP + 0xE4, c.S3);
            // S3 keeps the entity pointer for the whole call; every "+offset" field named below is
            // relative to it.
            c.S3 = c.A0;
            psMem.WriteU32(c.SP + 0xFC, c.RA);
            psMem.WriteU32(c.SP + 0xF8, c.FP);
            psMem.WriteU32(c.SP + 0xF4, c.S7);
            psMem.WriteU32(c.SP + 0xF0, c.S6);
            psMem.WriteU32(c.SP + 0xEC, c.S5);
            psMem.WriteU32(c.SP + 0xE8, c.S4);
            psMem.WriteU32(c.SP + 0xE0, c.S2);
            psMem.WriteU32(c.SP + 0xDC, c.S1);
            psMem.WriteU32(c.SP + 0xD8, c.S0);
            // Step 1 and step 2 jump ahead, step 3 goes to the per-frame animation, 0 falls
            // through to initialisation, and any other value (4 and up, since it is read unsigned)
            // returns at once.
            c.V1 = psMem.ReadU16(c.S3 + 0x2C);
            c.V0 = 1u;
            if (c.V1 == c.V0) goto L_801B0E30_rbo6;
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B0DC0_rbo6;
            c.V0 = 2u;
            if (c.V1 == c.V0) goto L_801B0E40_rbo6;
            c.V0 = 3u;
            if (c.V1 != c.V0) goto L_801B173C_rbo6;
            goto L_801B15D0_rbo6;
        L_801B0DC0_rbo6:
            if (c.V1 != 0) goto L_801B173C_rbo6;
            // Step 0: initialises the entity with the data at 0x80180000+1272, sets +0x2 and +0x6
            // (later passed to SetGeomOffset) to 0x80 and 0x1A0, and clears the byte at +0x6C that
            // step 3 uses as the colour scale.
            c.A0 = (2149056512u /* 0x80180000 */) + 1272u;
            c.RA = (2149256684u /* 0x801B0DEC */);
            SoTN_rbo6.RBO6_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 0x80u;
            psMem.WriteU16(c.S3 + 0x2, (ushort)(c.V0));
            c.V0 = 0x1A0u;
            psMem.WriteU16(c.S3 + 0x6, (ushort)(c.V0));
            psMem.WriteU8(c.S3 + 0x6C, (byte)(0));
            // Calls through the pointer stored at 0x80040000-0x3820 with A0 = 4 and A1 = 0x110;
            // the low 16 bits of the result, sign-extended, form an index, and -1 sends the entity
            // to the destroy path.
            c.V0 = (2147745792u /* 0x80040000 */);
            c.V0 = psMem.ReadU32(c.V0 - 0x3820u);
            c.A1 = 0x110u;
            c.RA = (2149256728u /* 0x801B0E18 */);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) goto L_801B0E80_rbo6;
            c.V0 = c.A0 << 1;
            goto L_801B12F0_rbo6;
        L_801B0E30_rbo6:
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            goto L_801B0F48_rbo6;
        L_801B0E40_rbo6:
            c.V0 = 3u;
            goto L_801B10F4_rbo6;
        L_801B0E80_rbo6:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = (2148007936u /* 0x80080000 */);
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = psMem.ReadU32(c.S3 + 0x34);
            c.V1 = 8388608u;
            psMem.WriteU32(c.S3 + 0x64, c.A0);
            psMem.WriteU32(c.S3 + 0x7C, c.S0);
            // Bit 0x800000 is OR-ed into the flags word at +0x34 on both paths; the list walk
            // below runs only when the head is non-null.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) goto L_801B0F10_rbo6;
            psMem.WriteU32(c.S3 + 0x34, c.V0);
            c.V0 = 8u;
        // Marks each node with 8 at +0x32, following the next pointer at offset 0 until it reads
        // zero; step 3 resets unused nodes to this same 8.
        L_801B0F00_rbo6:
            Interrupts.Poll(c, m);
            psMem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_801B0F00_rbo6;
            goto L_801B0F14_rbo6;
        L_801B0F10_rbo6:
            psMem.WriteU32(c.S3 + 0x34, c.V0);
        L_801B0F14_rbo6:
            c.V0 = 0x5F0u;
            psMem.WriteU16(c.S3 + 0x9C, (ushort)(c.V0));
            c.V0 = 0xB0u;
            psMem.WriteU16(c.S3 + 0x9E, (ushort)(c.V0));
            c.V0 = 0xD0u;
            psMem.WriteU16(c.S3 + 0xA0, (ushort)(0));
            psMem.WriteU16(c.S3 + 0xAE, (ushort)(c.V0));
        L_801B0F48_rbo6:
            c.S7 = 0x60u;
            c.S5 = 0x10u;
            c.S6 = 0u;
            c.S4 = 0u;
            psMem.WriteU16(c.SP + 0xC0, (ushort)(0));
            psMem.WriteU32(c.SP + 0xC8, 0u);
        L_801B0F68_rbo6:
            Interrupts.Poll(c, m);
            // The depth for ring k is SquareRoot0(k*0x120) shifted left by 2; it is parked at
            // SP+0xD0 and reloaded after each trig call.
            c.A0 = psMem.ReadU32(c.SP + 0xC8);
            c.FP = 0u;
            c.RA = (2149256892u /* 0x801B0EBC */);
            SoTN_main.SquareRoot0(c, m);
            c.A2 = c.V0 << 2;
            c.T3 = psMem.ReadU16(c.SP + 0xC0);
            // S1 is the byte offset into the 8-byte-per-point table, and S2 is the point angle,
            // starting at the ring's start angle sign-extended from 16 bits.
            c.S1 = c.S6 << 3;
            c.V0 = c.T3 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
        L_801B0F90_rbo6:
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            psMem.WriteU32(c.SP + 0xD0, c.A2);
            c.RA = (2149256924u /* 0x801B0EDC */);
            SoTN_main.rcos(c, m);
            // x = radius*rcos(angle) >> 12 and y = radius*rsin(angle) >> 12 in 4096-per-unit fixed
            // point; radius 96 at angle 0 gives x = 96*4096 >> 12 = 96 and y = 0. Only LO of each
            // 64-bit product is used.
            long cosProduct = (long)(int)c.S7 * (long)(int)c.V0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.A0 = c.S2;
            c.S0 = c.LO;
            c.S0 = (uint)((int)c.S0 >> 12);
            c.RA = (2149256944u /* 0x801B0EF0 */);
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.S7 * (long)(int)c.V0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.S6 = c.S6 + 1;
            c.A2 = psMem.ReadU32(c.SP + 0xD0);
            // Adding 0x100 per point carries 16 points through 0x1000, one full turn on the
            // 4096-unit angle scale of rcos/rsin.
            c.S2 = c.S2 + 0x100;
            // The depth is stored as a word and read back as its low halfword, so only 16 bits
            // reach the table.
            psMem.WriteU32(c.SP + 0xB8, c.A2);
            c.V0 = psMem.ReadU16(c.SP + 0xB8);
            c.FP = c.FP + 1;
            // Point entries are x at +0, y at +2 and z at +4 from 0x801B3634, spaced eight bytes
            // apart; the 256 entries end exactly at 0x801B3E34, where the ring byte table starts.
            c.At = 2149253120u /* 0x801B0000 */;
            c.At = c.At + c.S1;
            psMem.WriteU16(c.At + 0x3634, (ushort)(c.S0));
            c.At = 2149253120u /* 0x801B0000 */;
            c.At = c.At + c.S1;
            psMem.WriteU16(c.At + 0x3638, (ushort)(c.V0));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.At = 2149253120u /* 0x801B0000 */;
            c.At = c.At + c.S1;
            psMem.WriteU16(c.At + 0x3636, (ushort)(c.V0));
            c.V0 = ((int)c.FP < 0x10) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B1050_rbo6;
            c.S1 = c.S1 + 8;
            goto L_801B0F90_rbo6;
        L_801B1050_rbo6:
            c.S1 = c.S1 + 8;
            // Per ring, the radius grows by 28 and the start angle by 0x80, half a point spacing,
            // so alternate rings are staggered. The ring byte S5 is stored at 0x801B3E34 + ring.
            c.S7 = c.S7 + 0x1C;
            c.At = 2149253120u /* 0x801B0000 */;
            c.At = c.At + c.S4;
            psMem.WriteU8(c.At + 0x3E34, (byte)(c.S5));
            // S5 runs 0x10, 0x38, 0x60, 0x88; the next step gives 0xB0, which fails the < 0xA1
            // test and is clamped to 0xA0, so rings 4–15 all store 0xA0.
            c.S5 = c.S5 + 0x28;
            c.V0 = c.S5 & 0xFF;
            c.T3 = psMem.ReadU16(c.SP + 0xC0);
            c.V0 = (c.V0 < 0xA1) ? 1u : 0u;
            c.T3 = c.T3 + 0x80;
            psMem.WriteU16(c.SP + 0xC0, (ushort)(c.T3));
            if (c.V0 != 0) goto L_801B10B0_rbo6;
            c.S5 = 0xA0u;
        L_801B10B0_rbo6:
            c.S4 = c.S4 + 1;
            c.T3 = psMem.ReadU32(c.SP + 0xC8);
            c.V0 = ((int)c.S4 < 0x10) ? 1u : 0u;
            c.T3 = c.T3 + 0x120u;
            if (c.V0 == 0) goto L_801B10E8_rbo6;
            psMem.WriteU32(c.SP + 0xC8, c.T3);
            goto L_801B0F68_rbo6;
        // After all 16 rings the step advances; steps 0 and 1 both run this build, so the tables
        // are written twice before step 2.
        L_801B10E8_rbo6:
            psMem.WriteU32(c.SP + 0xC8, c.T3);
            goto L_801B17C0_rbo6;
        L_801B10F4_rbo6:
            c.S0 = psMem.ReadU32(c.S3 + 0x7C);
            c.A1 = 0x16u;
            if (c.S0 == 0) goto L_801B11A4_rbo6;
            c.A0 = 0x19Eu;
            c.V0 = 0x40u;
            c.V1 = 0x80u;
        L_801B112C_rbo6:
            Interrupts.Poll(c, m);
            psMem.WriteU16(c.S0 + 0x1A, (ushort)(c.A1));
            psMem.WriteU16(c.S0 + 0xE, (ushort)(c.A0));
            psMem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
            psMem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
            psMem.WriteU8(c.S0 + 0x30, (byte)(c.V1));
            psMem.WriteU8(c.S0 + 0x18, (byte)(c.V1));
            psMem.WriteU8(c.S0 + 0x19, (byte)(0));
            psMem.WriteU8(c.S0 + 0xD, (byte)(0));
            psMem.WriteU8(c.S0 + 0x31, (byte)(c.V0));
            psMem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
            psMem.WriteU16(c.S0 + 0x26, (ushort)(c.V1));
            psMem.WriteU16(c.S0 + 0x32, (ushort)(0));
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_801B112C_rbo6;
            goto L_801B11A4_rbo6;
        L_801B11A4_rbo6:
            c.A3 = c.SP + 0x48;
            c.V0 = (2147942400u /* 0x80070000 */);
            c.V0 = psMem.ReadU32(c.V0 - 0x3C84u);
            c.S0 = psMem.ReadU32(c.S3 + 0x7C);
            c.A2 = c.V0 + 4;
            c.T0 = c.V0 + 0x54;
        L_801B11D4_rbo6:
            Interrupts.Poll(c, m);
            c.V0 = psMem.ReadU32(c.A2 + 0x0);
            c.V1 = psMem.ReadU32(c.A2 + 0x4);
            c.A0 = psMem.ReadU32(c.A2 + 0x8);
            c.A1 = psMem.ReadU32(c.A2 + 0xC);
            psMem.WriteU32(c.A3 + 0x0, c.V0);
            psMem.WriteU32(c.A3 + 0x4, c.V1);
            psMem.WriteU32(c.A3 + 0x8, c.A0);
            psMem.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            c.A3 = c.A3 + 0x10;
            if (c.A2 != c.T0) goto L_801B11D4_rbo6;
            c.V0 = psMem.ReadU32(c.A2 + 0x0);
            c.V1 = psMem.ReadU32(c.A2 + 0x4);
            c.A0 = psMem.ReadU32(c.A2 + 0x8);
            psMem.WriteU32(c.A3 + 0x0, c.V0);
            psMem.WriteU32(c.A3 + 0x4, c.V1);
            psMem.WriteU32(c.A3 + 0x8, c.A0);
            // S2 keeps the address of a function pointer that is called first with the list head
            // and then with the second node; a zero result either time destroys the entity.
            c.S2 = (2147745792u /* 0x80040000 */);
            c.S2 = c.S2 - 0x3804;
            c.V0 = psMem.ReadU32(c.S2 + 0x0);
            c.A0 = c.S0;
            c.RA = (2149257316u /* 0x801B1064 */);
            Dispatcher.Call(c, m, c.V0);
            c.A2 = c.V0;
            c.S1 = 7u;
            if (c.A2 == 0) goto L_801B12F0_rbo6;
            // Patches the copied block before SetDrawEnv reads it with the returned pointer. It
            // zeroes byte 0x16, bytes 0x18–0x1B and the halfwords at 0 and 8, and writes the
            // rectangle (0,0,64,64) built at SP+0xA8 into bytes 0x0C–0x13.
            c.V0 = 0x40u;
            psMem.WriteU8(c.S0 + 7, (byte)(c.S1));
            psMem.WriteU8(c.SP + 0x60, (byte)(0));
            psMem.WriteU8(c.SP + 0x61, (byte)(0));
            psMem.WriteU8(c.SP + 0x62, (byte)(0));
            psMem.WriteU8(c.SP + 0x63, (byte)(0));
            psMem.WriteU8(c.SP + 0x5E, (byte)(0));
            psMem.WriteU16(c.SP + 0x48, (ushort)(0));
            psMem.WriteU16(c.SP + 0x50, (ushort)(0));
            psMem.WriteU16(c.SP + 0xA8, (ushort)(0));
            psMem.WriteU16(c.SP + 0xAA, (ushort)(0));
            psMem.WriteU16(c.SP + 0xAC, (ushort)(c.V0));
            psMem.WriteU16(c.SP + 0xAE, (ushort)(c.V0));
            // Unaligned left/right word pairs move the 8-byte rectangle from SP+0xA8 to SP+0x54 as
            // two words.
            c.V0 = psMem.ReadWordLeft(c.V0, c.SP + 0xAB);
            c.V0 = psMem.ReadWordRight(c.V0, c.SP + 0xA8);
            c.V1 = psMem.ReadWordLeft(c.V1, c.SP + 0xAF);
            c.V1 = psMem.ReadWordRight(c.V1, c.SP + 0xAC);
            psMem.WriteWordLeft(c.SP + 0x57, c.V0);
            psMem.WriteWordRight(c.SP + 0x54, c.V0);
            psMem.WriteWordLeft(c.SP + 0x5B, c.V1);
            psMem.WriteWordRight(c.SP + 0x58, c.V1);
            c.A0 = c.A2;
            c.A1 = c.SP + 0x48;
            c.RA = (2149257424u /* 0x801B10D0 */);
            SoTN_main.SetDrawEnv(c, m);
            // The first node gets 2 at +0x26 and 0x1000 at +0x32; if the second call succeeds, the
            // second node gets 0x59 at +0x26, 7 at byte +7 and 0x800 at +0x32.
            c.V0 = 2u;
            psMem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            c.V0 = 0x1000u;
            psMem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            c.V0 = psMem.ReadU32(c.S2 + 0x0);
            c.A0 = c.S0;
            c.RA = (2149257460u /* 0x801B10F4 */);
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) goto L_801B12E8_rbo6;
            c.V0 = 0x59u;
            goto L_801B1300_rbo6;
        L_801B12E8_rbo6:
            c.V0 = 0x59u;
        L_801B12F0_rbo6:
            c.A0 = c.S3;
            c.RA = (2149257476u /* 0x801B1104 */);
            DestroyEntity_rbo6(c, m);
            goto L_801B173C_rbo6;
        L_801B1300_rbo6:
            psMem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            c.V0 = 0x800u;
            psMem.WriteU8(c.S0 + 7, (byte)(c.S1));
            psMem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
        L_801B17C0_rbo6:
            c.V0 = psMem.ReadU16(c.S3 + 0x2C);
            c.V0 = c.V0 + 1;
            psMem.WriteU16(c.S3 + 0x2C, (ushort)(c.V0));
            goto L_801B173C_rbo6;
        L_801B15D0_rbo6:
            c.V0 = (2149253120u /* 0x801B0000 */);
            c.V0 = psMem.ReadU32(c.V0 + 0x3FFC);
            c.V0 = c.V0 & 0x20;
            if (c.V0 == 0) goto L_801B15F0_rbo6;
            c.V0 = psMem.ReadU8(c.S3 + 0x6C);
            c.V0 = (c.V0 < 0x80) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B15F0_rbo6;
            c.V0 = psMem.ReadU8(c.S3 + 0x6C);
            c.V0 = c.V0 + 1;
            psMem.WriteU8(c.S3 + 0x6C, (byte)(c.V0));
        L_801B15F0_rbo6:
            c.V1 = psMem.ReadU16(c.S3 + 0x2E);
            c.V0 = 1u;
            if (c.V1 == 0) goto L_801B1600_rbo6;
            if (c.V1 != c.V0) goto L_801B1340_rbo6;
            goto L_801B1620_rbo6;
        L_801B1600_rbo6:
            c.V1 = 0xFFFF0000u;
            c.V0 = psMem.ReadU32(c.S3 + 0x4);
            c.V1 = c.V1 | 0x4000;
            c.V0 = c.V0 + c.V1;
            psMem.WriteU32(c.S3 + 0x4, c.V0);
            c.V0 = (uint)(short)psMem.ReadU16(c.S3 + 0x6);
            c.V0 = ((int)c.V0 < 0xA0) ? 1u : 0u;
            c.V1 = 0xA0u;
            if (c.V0 == 0) goto L_801B1340_rbo6;
            c.V0 = psMem.ReadU16(c.S3 + 0x2E);
            psMem.WriteU16(c.S3 + 0x6, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            psMem.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
            goto L_801B1340_rbo6;
        L_801B1620_rbo6:
            c.V0 = psMem.ReadU16(c.S3 + 0xA4);
            c.V1 = psMem.ReadU16(c.S3 + 0xAA);
            c.V0 = c.V0 + 0x10;
            psMem.WriteU16(c.S3 + 0xA4, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S3 + 0xA6);
            c.A0 = (uint)(short)psMem.ReadU16(c.S3 + 0xA4);
            c.V0 = c.V0 + 8;
            psMem.WriteU16(c.S3 + 0xA6, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S3 + 0xA8);
            c.V1 = c.V1 + 2;
            psMem.WriteU16(c.S3 + 0xAA, (ushort)(c.V1));
            c.V0 = c.V0 + 0x20;
            psMem.WriteU16(c.S3 + 0xA8, (ushort)(c.V0));
            c.RA = (2149257728u /* 0x801B1200 */);
            SoTN_main.rsin(c, m);
            // X angle = 0x5F0 + (rsin*64 >> 12), so it stays within ±64 of 0x5F0; the Y angle
            // below is 0xB0 + (rsin*128 >> 12), within ±128.
            c.V0 = c.V0 << 6;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A0 = (uint)(short)psMem.ReadU16(c.S3 + 0xA6);
            c.V0 = c.V0 + 0x5F0;
            psMem.WriteU16(c.S3 + 0x9C, (ushort)(c.V0));
            c.RA = (2149257752u /* 0x801B1218 */);
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 7;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A0 = (uint)(short)psMem.ReadU16(c.S3 + 0xA8);
            c.V0 = c.V0 + 0xB0;
            psMem.WriteU16(c.S3 + 0x9E, (ushort)(c.V0));
            c.RA = (2149257776u /* 0x801B1230 */);
            SoTN_main.rsin(c, m);
            c.A0 = (uint)(short)psMem.ReadU16(c.S3 + 0xAA);
            // The shift is logical, but only the low 16 bits are stored and they equal an
            // arithmetic shift, so +0xA0 gets rsin/256, in ±16.
            c.V0 = c.V0 >> 8;
            psMem.WriteU16(c.S3 + 0xA0, (ushort)(c.V0));
            c.RA = (2149257792u /* 0x801B1240 */);
            SoTN_main.rsin(c, m);
            // Depth offset = 0xD0 + (rsin*24 >> 12), where 24 comes from tripling then shifting
            // left by 3; it stays within ±24 of 0xD0.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.V1 + 0xD0;
            psMem.WriteU16(c.S3 + 0xAE, (ushort)(c.V1));
        L_801B1340_rbo6:
            c.S0 = psMem.ReadU32(c.S3 + 0x7C);
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            c.A1 = psMem.ReadU8(c.S0 + 0xD);
            c.A0 = psMem.ReadU8(c.S0 + 0x25);
            c.A1 = c.A1 + 2;
            c.A2 = c.A0 + 2;
            c.A0 = c.A2;
            // The two values climb by 2 with the upper kept 0x40 above the lower. When +0xD is
            // 0xBE they become 0xC0 and 0x100; 0x100 masks to 0, which is below 0xC0, so A1 =
            // 0x100 and A0 = 0x140, stored as bytes 0x00 and 0x40, restarting the cycle.
            c.V0 = c.A0 & 0xFF;
            c.V1 = c.A1 & 0xFF;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B1394_rbo6;
            c.A1 = c.A0;
            c.A0 = c.A2 + 0x40;
        L_801B1394_rbo6:
            if (c.S0 == 0) goto L_801B13C4_rbo6;
        L_801B1398_rbo6:
            Interrupts.Poll(c, m);
            // Writes the pair to every node from the third on: +0xD and +0x19 take the lower
            // value, +0x25 and +0x31 the upper.
            psMem.WriteU8(c.S0 + 0x19, (byte)(c.A1));
            psMem.WriteU8(c.S0 + 0xD, (byte)(c.A1));
            psMem.WriteU8(c.S0 + 0x31, (byte)(c.A0));
            psMem.WriteU8(c.S0 + 0x25, (byte)(c.A0));
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_801B1398_rbo6;
            goto L_801B13C4_rbo6;
        L_801B13C4_rbo6:
            c.V0 = psMem.ReadU16(c.S3 + 0x80);
            c.A0 = 0xC0u;
            c.V0 = c.V0 - 4;
            psMem.WriteU16(c.S3 + 0x80, (ushort)(c.V0));
            c.RA = (2149257948u /* 0x801B12DC */);
            // GTE setup: projection distance 0xC0, screen offset from +0x2 and +0x6, black far
            // colour, and fog near 0x128 with screen distance 0xC0.
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)psMem.ReadU16(c.S3 + 0x2);
            c.A1 = (uint)(short)psMem.ReadU16(c.S3 + 0x6);
            c.FP = 0u;
            c.RA = (2149257964u /* 0x801B12EC */);
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = 0u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.RA = (2149257980u /* 0x801B12FC */);
            SoTN_main.SetFarColor(c, m);
            c.A0 = 0x128u;
            c.A1 = 0xC0u;
            c.RA = (2149257992u /* 0x801B1308 */);
            SoTN_main.SetFogNear(c, m);
            // Angles (+0x9C, +0x9E, +0x80 plus +0xA0) give the rotation matrix at SP+0x28; the
            // translation (0, 0, 0xC0 plus +0xAE) is then added to the same matrix before it is
            // loaded.
            psMem.WriteU16(c.SP + 0x10, (ushort)(0));
            psMem.WriteU16(c.SP + 0x12, (ushort)(0));
            c.V1 = psMem.ReadU16(c.S3 + 0x80);
            psMem.WriteU16(c.SP + 0x14, (ushort)(c.V1));
            c.V0 = psMem.ReadU16(c.S3 + 0x9C);
            c.A0 = c.SP + 0x10;
            psMem.WriteU16(c.SP + 0x10, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S3 + 0x9E);
            c.S0 = c.SP + 0x28;
            psMem.WriteU16(c.SP + 0x12, (ushort)(c.V0));
            c.V0 = psMem.ReadU16(c.S3 + 0xA0);
            c.A1 = c.S0;
            c.V1 = c.V1 + c.V0;
            psMem.WriteU16(c.SP + 0x14, (ushort)(c.V1));
            c.RA = (2149258056u /* 0x801B1348 */);
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = (2149258064u /* 0x801B1350 */);
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.V0 = 0xC0u;
            psMem.WriteU32(c.SP + 0x18, 0u);
            psMem.WriteU32(c.SP + 0x1C, 0u);
            psMem.WriteU32(c.SP + 0x20, c.V0);
            c.V0 = (uint)(short)psMem.ReadU16(c.S3 + 0xAE);
            c.A1 = c.SP + 0x18;
            c.V0 = c.V0 + 0xC0u;
            psMem.WriteU32(c.SP + 0x20, c.V0);
            c.RA = (2149258104u /* 0x801B1378 */);
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = (2149258112u /* 0x801B1380 */);
            SoTN_main.SetTransMatrix(c, m);
            // Colour loop over the 16 rings: writes four bytes per ring to the scratchpad at
            // 0x1F800000, from the ring byte b and the scale s at +0x6C.
            c.A3 = 528482304u /* 0x1F800000 */;
            c.T0 = 4u;
            c.A0 = 528482304u /* 0x1F800000 */;
            c.A0 = c.A0 | 3u;
            c.A1 = 2149253120u /* 0x801B0000 */;
            c.A1 = c.A1 + 0x3E34;
            c.A2 = psMem.ReadU8(c.S3 + 0x6C);
        L_801B14E8_rbo6:
            Interrupts.Poll(c, m);
            // The divisor d is 1 for even rings and 3 for odd ones, so the divide-by-zero and
            // overflow break paths are not reached here.
            c.V0 = c.FP & 1;
            c.V0 = c.V0 << 1;
            c.V1 = psMem.ReadU8(c.A1 + 0x0);
            c.S6 = c.V0 + 1;
            if (c.S6 != 0) {
                if (c.V1 == 2147483648u && c.S6 == 0xFFFFFFFFu) { c.LO = 2147483648u; c.HI = 0u; }
                else { c.LO = (uint)((int)c.V1 / (int)c.S6); c.HI = (uint)((int)c.V1 % (int)c.S6); }
            }
            if (c.S6 == 0) { Bios.Break(c, m); }
            c.At = 0xFFFFFFFFu;
            if (c.S6 != c.At) goto L_801B14B0_rbo6;
            c.At = 2147483648u;
            if (c.V1 == c.At) { Bios.Break(c, m); }
        L_801B14B0_rbo6:
            c.At = 2147483648u;
            c.V1 = c.LO;
            // Byte 2 = (b/d)*s/128, rounded toward zero (adding 0x7F before the shift handles
            // negatives); bytes 0 and 1 = ((b>>1)/d)*s >> 7; byte 3 = 4. With b = 0x10 and s =
            // 0x80, an even ring gives 8, 8, 16 and an odd ring gives 2, 2, 5.
            long firstScaled = (long)(int)c.V1 * (long)(int)c.A2;
            c.LO = (uint)firstScaled;
            c.HI = (uint)(firstScaled >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) goto L_801B14E0_rbo6;
            c.V0 = c.V0 + 0x7F;
        L_801B14E0_rbo6:
            c.V0 = (uint)((int)c.V0 >> 7);
            psMem.WriteU8(c.A0 - 1, (byte)(c.V0));
            c.V0 = psMem.ReadU8(c.A1 + 0x0);
            c.V0 = c.V0 >> 1;
            if (c.S6 != 0) {
                if (c.V0 == 2147483648u && c.S6 == 0xFFFFFFFFu) { c.LO = 2147483648u; c.HI = 0u; }
                else { c.LO = (uint)((int)c.V0 / (int)c.S6); c.HI = (uint)((int)c.V0 % (int)c.S6); }
            }
            if (c.S6 == 0) { Bios.Break(c, m); }
            c.At = 0xFFFFFFFFu;
            if (c.S6 != c.At) goto L_801B1538_rbo6;
            c.At = 2147483648u;
            if (c.V0 == c.At) { Bios.Break(c, m); }
        L_801B1538_rbo6:
            c.At = 2147483648u;
            c.V0 = c.LO;
            long secondScaled = (long)(int)c.V0 * (long)(int)c.A2;
            c.LO = (uint)secondScaled;
            c.HI = (uint)(secondScaled >> 32);
            c.V0 = c.LO;
            c.A1 = c.A1 + 1;
            if ((int)c.V0 >= 0) goto L_801B1574_rbo6;
            c.V0 = c.V0 + 0x7F;
        L_801B1574_rbo6:
            c.V0 = c.V0 >> 7;
            c.FP = c.FP + 1;
            psMem.WriteU8(c.A0 - 2, (byte)(c.V0));
            psMem.WriteU8(c.A3 + 0x0, (byte)(c.V0));
            psMem.WriteU8(c.A0 + 0x0, (byte)(c.T0));
            c.A0 = c.A0 + 4;
            c.V0 = ((int)c.FP < 0x10) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B15B4_rbo6;
            c.A3 = c.A3 + 4;
            goto L_801B14E8_rbo6;
        L_801B15B4_rbo6:
            c.A3 = c.A3 + 4;
            c.FP = 0u;
            // Quad loop: 15 ring pairs × 16 points. T0 is the vertex table and T2 the same table
            // one ring (16×8 = 0x80 bytes) further on. A2 and A1 are the scratchpad colours of
            // this ring and the next, and S0 is the third node.
            c.T0 = (2149253120u /* 0x801B0000 */);
            c.T0 = c.T0 + 0x3634;
            c.T2 = c.T0 + 0x80;
            c.S0 = psMem.ReadU32(c.S3 + 0x7C);
            c.T1 = 4u;
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            c.A3 = 528482304u /* 0x1F800000 */;
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            c.V0 = 0x80u;
            psMem.WriteU8(c.SP + 0xB0, (byte)(c.V0));
            psMem.WriteU8(c.SP + 0xB1, (byte)(c.V0));
            psMem.WriteU8(c.SP + 0xB2, (byte)(c.V0));
            c.V0 = 4u;
            psMem.WriteU8(c.SP + 0xB3, (byte)(c.V0));
        L_801B1608_rbo6:
            Interrupts.Poll(c, m);
            c.S4 = 0;
            c.S6 = c.FP << 4;
            c.A2 = c.A3;
            c.A1 = c.A3 + 4;
            c.V0 = c.S6 + c.S4;
        L_801B1630_rbo6:
            Interrupts.Poll(c, m);
            // The neighbour index wraps with & 0xF, so point 15 pairs with point 0 and each ring
            // closes on itself.
            c.V1 = c.S4 + 1;
            c.V1 = c.V1 & 0xF;
            c.V1 = c.S6 + c.V1;
            c.A0 = c.V0 << 3;
            c.V0 = c.A0 + c.T0;
            // Each vertex goes through RTPS (GTE registers 0/1 in, SXY2 from register 14 out) and
            // each colour through DPCS (register 6 in, RGB2 from register 22 out). Colours land at
            // +4, +0x10, +0x1C and +0x28, screen XY words at +8, +0x14, +0x20 and +0x2C.
            Gte.Write(0, psMem.ReadU32(c.V0 + 0x0));
            Gte.Write(1, psMem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(14));
            Gte.Write(6, psMem.ReadU32(c.A2 + 0x0));
            Gte.Dpcs(12, false);
            c.V0 = c.S0 + 4;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(22));
            c.V1 = c.V1 << 3;
            c.V0 = c.V1 + c.T0;
            // Byte +7, the top byte of the first colour word, is set to 4 after that colour is
            // stored.
            psMem.WriteU8(c.S0 + 7, (byte)(c.T1));
            Gte.Write(0, psMem.ReadU32(c.V0 + 0x0));
            Gte.Write(1, psMem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(14));
            Gte.Write(6, psMem.ReadU32(c.A2 + 0x0));
            Gte.Dpcs(12, false);
            // Rejects the quad when both first-ring points have screen Y below 0; a rejected quad
            // skips to the counter without advancing S0, so the same node is reused.
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0xA);
            if ((int)c.V0 >= 0) goto L_801B16E0_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x16);
            if ((int)c.V0 >= 0) goto L_801B16E0_rbo6;
            c.V0 = c.S0 + 0x10;
            goto L_801B17A4_rbo6;
        L_801B16E0_rbo6:
            c.V0 = c.S0 + 0x10;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(22));
            c.V0 = c.A0 + c.T2;
            Gte.Write(0, psMem.ReadU32(c.V0 + 0x0));
            Gte.Write(1, psMem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            // This test reads the same two Y values again and rejects the quad when both are 257
            // or more.
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0xA);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B1718_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x16);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B1718_rbo6;
            c.V0 = c.S0 + 0x20;
            goto L_801B17A4_rbo6;
        L_801B1718_rbo6:
            c.V0 = c.S0 + 0x20;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(14));
            Gte.Write(6, psMem.ReadU32(c.A1 + 0x0));
            Gte.Dpcs(12, false);
            c.V0 = c.S0 + 0x1C;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(22));
            c.V0 = c.V1 + c.T2;
            Gte.Write(0, psMem.ReadU32(c.V0 + 0x0));
            Gte.Write(1, psMem.ReadU32(c.V0 + 4));
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2C;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(14));
            Gte.Write(6, psMem.ReadU32(c.A1 + 0x0));
            Gte.Dpcs(12, false);
            // Rejects the quad when all four screen X values are 257 or more, then when all four
            // are negative.
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x8);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B1768_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x14);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B1768_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x20);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B1768_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x2C);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0) goto L_801B1768_rbo6;
            c.V0 = c.S0 + 0x28;
            goto L_801B17A4_rbo6;
        L_801B1768_rbo6:
            c.V0 = c.S0 + 0x28;
            psMem.WriteU32(c.V0 + 0x0, Gte.Read(22));
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x8);
            if ((int)c.V0 >= 0) goto L_801B1780_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x14);
            if ((int)c.V0 >= 0) goto L_801B1780_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x20);
            if ((int)c.V0 >= 0) goto L_801B1780_rbo6;
            c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 0x2C);
            if ((int)c.V0 >= 0) goto L_801B1780_rbo6;
            c.V0 = c.SP + 0xB8;
            goto L_801B17A4_rbo6;
        L_801B1780_rbo6:
            c.V0 = c.SP + 0xB8;
            // Register 19 is SZ3, the depth of the last vertex projected (the next ring's
            // neighbour). With z = SZ3 >> 2, +0x26 gets 0x58 - z when z < 85 and 3 otherwise; the
            // two agree at 85 (88 - 85 = 3). SZ3 = 200 gives z = 50 and a value of 38.
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 2);
            psMem.WriteU32(c.V0 + 0x0, c.T4);
            c.V0 = psMem.ReadU32(c.SP + 0xB8);
            c.V0 = ((int)c.V0 < 85) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B1798_rbo6;
            c.V0 = 0x58u;
            c.V1 = psMem.ReadU16(c.SP + 0xB8);
            c.V0 = c.V0 - c.V1;
            goto L_801B179C_rbo6;
        L_801B1798_rbo6:
            c.V0 = 3u;
        L_801B179C_rbo6:
            psMem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
            // An accepted quad gets 4 at +0x32, and S0 moves to the next node.
            psMem.WriteU16(c.S0 + 0x32, (ushort)(c.T1));
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
        L_801B17A4_rbo6:
            c.S4 = c.S4 + 1;
            c.V0 = ((int)c.S4 < 0x10) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B17B8_rbo6;
            c.V0 = c.S6 + c.S4;
            goto L_801B1630_rbo6;
        L_801B17B8_rbo6:
            c.V0 = c.S6 + c.S4;
            c.FP = c.FP + 1;
            c.V0 = ((int)c.FP < 0xF) ? 1u : 0u;
            if (c.V0 == 0) goto L_801B17D0_rbo6;
            c.A3 = c.A3 + 4;
            goto L_801B1608_rbo6;
        L_801B17D0_rbo6:
            c.A3 = c.A3 + 4;
            // Nodes left over this frame get 8 at +0x32, the mark step 0 gave every node.
            c.V0 = 8u;
            if (c.S0 == 0) goto L_801B173C_rbo6;
        L_801B17E0_rbo6:
            Interrupts.Poll(c, m);
            psMem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
            c.S0 = psMem.ReadU32(c.S0 + 0x0);
            if (c.S0 != 0) goto L_801B17E0_rbo6;
        L_801B173C_rbo6:
            c.RA = psMem.ReadU32(c.SP + 0xFC);
            c.FP = psMem.ReadU32(c.SP + 0xF8);
            c.S7 = psMem.ReadU32(c.SP + 0xF4);
            c.S6 = psMem.ReadU32(c.SP + 0xF0);
            c.S5 = psMem.ReadU32(c.SP + 0xEC);
            c.S4 = psMem.ReadU32(c.SP + 0xE8);
            c.S3 = psMem.ReadU32(c.SP + 0xE4);
            c.S2 = psMem.ReadU32(c.SP + 0xE0);
            c.S1 = psMem.ReadU32(c.SP + 0xDC);
            c.S0 = psMem.ReadU32(c.SP + 0xD8);
            c.SP = c.SP + 0x100u;
            return;
        }
    }
}
