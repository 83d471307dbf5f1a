/*
 * Three per-frame routines for one stage's entities run on an emulated MIPS context: each saves
 * the registers it uses on the memory-backed stack, takes arguments in A0–A3 plus stack slots, and
 * reads results from V0. func_801C2A10 updates the entity passed in A0 through a step-driven state
 * machine. It allocates a primitive, moves toward or away from the player, draws a rotating quad
 * through func_801C27E0, and finally spawns six child entities. func_801C27E0 takes no entity
 * argument; it works on the entity whose pointer is stored at 0x8006C3B8, so that pointer must
 * refer to the caller's entity for the caller's primitive to be drawn. func_801C2EF8 updates each
 * spawned child from the per-child values the parent wrote into it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Projects a four-vertex quad for the entity at 0x8006C3B8, driven by a phase byte at
        /// +0x88. Phase 0 sets up colours and zeroes the scale, phase 1 grows the scale (+0x8C) and
        /// spin angle (+0x8E), and any other value redraws with the stored values. Scale 4096 is
        /// 1.0 in the GTE's 4.12 fixed point, so growth from 0 reaches full size after 8 phase-1
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C27E0(CpuContext c, IMemory m) {
            var ram = (PSMemory)m;
            // The entity pointer is read again after each call below rather than kept in a
            // register, because A3, V0 and V1 are not preserved across calls.
            c.A3 = 0x80070000;
            c.A3 = ram.ReadU32(c.A3 - 0x3C48);
            // The 128-byte frame holds outgoing stack arguments from +0x10, the local GTE vectors
            // and matrix, and the saved RA, S1 and S0 at the top.
            c.SP = (uint)((int)c.SP - 0x80);
            ram.WriteU32(c.SP + 0x78, c.RA);
            ram.WriteU32(c.SP + 0x74, c.S1);
            ram.WriteU32(c.SP + 0x70, c.S0);
            c.A1 = 0x801B0000;
            c.A1 = (uint)((int)c.A1 + 316);
            // Each left/right load pair copies 8 bytes from 0x801B013C into SP+0x60 whatever their
            // alignment; this copy is the vector passed to RotMatrix.
            c.V0 = ram.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = ram.ReadWordRight(c.V0, c.A1);
            c.V1 = ram.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = ram.ReadWordRight(c.V1, c.A1 + 4);
            ram.WriteWordLeft(c.SP + 0x63, c.V0);
            ram.WriteWordRight(c.SP + 0x60, c.V0);
            ram.WriteWordLeft(c.SP + 0x67, c.V1);
            ram.WriteWordRight(c.SP + 0x64, c.V1);
            // Phase 0 falls into the setup block, phase 1 jumps to the growth step, and any other
            // value goes straight to drawing.
            c.V1 = ram.ReadU8(c.A3 + 0x88);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            // The primitive pointer comes from +0x7C. Its colour bytes +4..+6 become 0xC0, and the
            // resulting word, including byte +7, is copied to +0x10, +0x1C and +0x28 so all four
            // corners share it.
            c.A2 = ram.ReadU32(c.A3 + 0x7C);
            c.V0 = 0xC0;
            // The scale starts at 0 and this pass skips the growth step, so the first draw after
            // setup uses a zero X/Y scale.
            ram.WriteU16(c.A3 + 0x8C, (ushort)(0));
            ram.WriteU8(c.A2 + 0x6, (byte)(c.V0));
            ram.WriteU8(c.A2 + 0x5, (byte)(c.V0));
            ram.WriteU8(c.A2 + 0x4, (byte)(c.V0));
            c.V1 = ram.ReadU32(c.A2 + 0x4);
            c.A0 = ram.ReadU32(c.A2 + 0x4);
            c.A1 = ram.ReadU32(c.A2 + 0x4);
            c.V0 = 0x37;
            ram.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
            ram.WriteU32(c.A2 + 0x10, c.V1);
            ram.WriteU32(c.A2 + 0x1C, c.A0);
            ram.WriteU32(c.A2 + 0x28, c.A1);
            // Setting the phase to 1 makes every later call take the growth path until something
            // clears +0x88.
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48);
            c.V0 = 1;
            ram.WriteU8(c.V1 + 0x88, (byte)(c.V0));
            goto L1;
        // The angle gains 256 per call (4096 is one turn for the GTE rotation functions, so 16
        // calls per turn) and the scale gains 512; both are stored back as 16-bit values.
        L0:
            c.V0 = ram.ReadU16(c.A3 + 0x8E);
            c.V1 = ram.ReadU16(c.A3 + 0x8C);
            c.V0 = (uint)((int)c.V0 + 256);
            c.V1 = (uint)((int)c.V1 + 512);
            ram.WriteU16(c.A3 + 0x8E, (ushort)(c.V0));
            ram.WriteU16(c.A3 + 0x8C, (ushort)(c.V1));
        L1:
            c.A0 = 0x200;
            c.RA = 0x801C28AC;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            // The screen offset follows the entity. X from +2 is moved 10 toward the facing side
            // and Y from +6 is reduced by 2; for example, X 100 with facing set gives 110.
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 0x2);
            c.V1 = ram.ReadU16(c.V0 + 0x14);
            c.A1 = (uint)(short)ram.ReadU16(c.V0 + 0x6);
            if (c.V1 != 0) {
                c.A0 = (uint)((int)c.A0 + 10);
            } else {
                c.A0 = (uint)((int)c.A0 - 10);
            }
            c.A1 = (uint)((int)c.A1 - 2);
            c.RA = 0x801C28E0;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            // This builds an angle vector at SP+0x28: X is 0, Y is -736 (0xFFFFFD20 truncated)
            // when facing is nonzero and +736 otherwise, and Z is the spin angle from +0x8E.
            ram.WriteU16(c.SP + 0x28, (ushort)(0));
            c.V0 = ram.ReadU16(c.V0 + 0x14);
            if (c.V0 != 0) {
                c.V0 = 0xFFFFFD20;
            } else {
                c.V0 = 0xFFFFFD20;
                c.V0 = 0x2E0;
            }
            ram.WriteU16(c.SP + 0x2A, (ushort)(c.V0));
            c.A0 = (uint)((int)c.SP + 0x60);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.S0 = (uint)((int)c.SP + 0x40);
            c.V0 = ram.ReadU16(c.V0 + 0x8E);
            c.A1 = c.S0;
            ram.WriteU16(c.SP + 0x2C, (ushort)(c.V0));
            c.RA = 0x801C2924;
            // RotMatrix fills the matrix at SP+0x40 from the vector at SP+0x60, then RotMatrixZ
            // and RotMatrixY apply the spin and the facing angle to that same matrix, so this
            // order sets the final orientation.
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)ram.ReadU16(c.SP + 0x2C);
            c.A1 = c.S0;
            c.RA = 0x801C2930;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = (uint)(short)ram.ReadU16(c.SP + 0x2A);
            c.A1 = c.S0;
            c.RA = 0x801C293C;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = c.S0;
            // The translation (0, 0, 512) comes from the long vector at SP+0x30, and that slot is
            // then reused for the scale vector.
            c.S1 = (uint)((int)c.SP + 0x30);
            c.A1 = c.S1;
            c.V0 = 0x200;
            ram.WriteU32(c.SP + 0x30, 0);
            ram.WriteU32(c.SP + 0x34, 0);
            ram.WriteU32(c.SP + 0x38, c.V0);
            c.RA = 0x801C295C;
            SoTN_main.TransMatrix(c, m);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48);
            c.A0 = c.S0;
            // The scale vector is (+0x8C, +0x8C, 4096), so only X and Y grow; for example, after
            // setup and 4 growth calls it is 2048, half size.
            c.V0 = (uint)(short)ram.ReadU16(c.V1 + 0x8C);
            c.A1 = c.S1;
            ram.WriteU32(c.SP + 0x30, c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.V1 + 0x8C);
            c.V0 = 0x1000;
            ram.WriteU32(c.SP + 0x38, c.V0);
            ram.WriteU32(c.SP + 0x34, c.V1);
            c.RA = 0x801C2988;
            SoTN_main.ScaleMatrix(c, m);
            // The matrix must be loaded into the GTE rotation and translation registers before
            // RotTransPers4 runs.
            c.A0 = c.S0;
            c.RA = 0x801C2990;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801C2998;
            SoTN_main.SetTransMatrix(c, m);
            // RotTransPers4 takes the four vertex addresses 0x80182790, 0x80182798, 0x801827A0 and
            // 0x801827A8 in A0–A3. On the stack it gets the four screen-position outputs in the
            // primitive at +8, +20, +32 and +44, which are 12 bytes apart, followed by the depth
            // and flag outputs at SP+0x68 and SP+0x6C.
            c.A0 = 0x80180000;
            c.A0 = (uint)((int)c.A0 + 10128);
            c.A1 = 0x80180000;
            c.A1 = (uint)((int)c.A1 + 10136);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.A3 = 0x80180000;
            c.A3 = (uint)((int)c.A3 + 10152);
            c.A2 = ram.ReadU32(c.V0 + 0x7C);
            c.V0 = (uint)((int)c.SP + 0x68);
            ram.WriteU32(c.SP + 0x20, c.V0);
            c.V0 = (uint)((int)c.SP + 0x6C);
            ram.WriteU32(c.SP + 0x24, c.V0);
            c.V0 = (uint)((int)c.A2 + 8);
            ram.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = (uint)((int)c.A2 + 20);
            ram.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = (uint)((int)c.A2 + 32);
            ram.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = (uint)((int)c.A2 + 44);
            c.A2 = 0x80180000;
            c.A2 = (uint)((int)c.A2 + 10144);
            ram.WriteU32(c.SP + 0x1C, c.V0);
            c.RA = 0x801C29F8;
            SoTN_main.RotTransPers4(c, m);
            c.RA = ram.ReadU32(c.SP + 0x78);
            c.S1 = ram.ReadU32(c.SP + 0x74);
            c.S0 = ram.ReadU32(c.SP + 0x70);
            c.SP = (uint)((int)c.SP + 128);
        }

        /// <summary>
        /// Updates the entity passed in A0, which stays in S1. The halfword step at +0x2C picks a
        /// handler from the jump table at 0x801B0144. Handlers set the next step either by writing
        /// +0x2C directly or by passing a number in A0 to 0x801B7F08. Every label in the switch
        /// ends at L13, which restores RA and S0–S5 and releases the 48-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2A10(CpuContext c, IMemory m) {
            var ram = (PSMemory)m;
            c.SP = (uint)((int)c.SP - 0x30);
            ram.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 0x28, c.RA);
            ram.WriteU32(c.SP + 0x24, c.S5);
            ram.WriteU32(c.SP + 0x20, c.S4);
            ram.WriteU32(c.SP + 0x1C, c.S3);
            ram.WriteU32(c.SP + 0x18, c.S2);
            ram.WriteU32(c.SP + 0x10, c.S0);
            // When flag 0x100 of the word at +0x34 is set, 8 is passed to 0x801B7F08, and the step
            // is read only after that call.
            c.V0 = ram.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.A0 = 8;
                c.RA = 0x801C2A50;
                Dispatcher.Call(c, ram, 0x801B7F08);
            }
            // The step is zero-extended before the signed compare, so only 0–8 index the table and
            // larger values skip to the exit. Entries are 4 bytes apart; for example, step 3 reads
            // 0x801B0150.
            c.V1 = ram.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At += c.V0;
                c.V0 = ram.ReadU32(c.At + 0x144);
                switch (c.V0) {
                case 0x801C2A7C:  goto L0;
                case 0x801C2B50:  goto L1;
                case 0x801C2B78:  goto L2;
                case 0x801C2BC0:  goto L3;
                case 0x801C2C28:  goto L4;
                case 0x801C2CA0:  goto L6;
                case 0x801C2CE4:  goto L7;
                case 0x801C2DE0:  goto L10;
                case 0x801C2ED0:  goto L13;
                }
                // A table value outside the listed targets is run through the dispatcher, and this
                // method returns right after it.
                Dispatcher.Call(c, ram, c.V0);
                return;
            L0:
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 2456);
                c.RA = 0x801C2A8C;
                RNO3_InitializeEntity(c, ram);
                c.A0 = 4;
                c.V0 = 0x50;
                ram.WriteU8(c.S1 + 0x81, (byte)(c.V0));
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x801C2AAC;
                Dispatcher.Call(c, ram, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // An index of -1 skips all setup and passes the entity to 0x801B72C8 at L12.
                if (c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    goto L12;
                }
                // The index becomes an address as ((i*2+i)*4+i)*4 = 52*i added to 0x80086FEC; for
                // example, index 3 gives 0x80087088.
                c.V0 = c.A1 << 1;
                c.V0 = (uint)((int)c.V0 + (int)c.A1);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 + (int)c.A1);
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = (uint)((int)c.V1 + 28652);
                c.S0 = (uint)((int)c.V0 + (int)c.V1);
                c.A0 = c.S0;
                c.V0 = ram.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                // The index is kept at +0x64 and the address at +0x7C, where func_801C27E0 and the
                // dimming step read it; bit 0x800000 is ORed into the flags.
                ram.WriteU32(c.S1 + 0x64, c.A1);
                ram.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S1 + 0x34, c.V0);
                c.RA = 0x801C2AFC;
                RNO3_UnkPolyFunc2(c, ram);
                // After RNO3_UnkPolyFunc2, fixed values go into the primitive, +0x32 is set to 8,
                // and +0x26 is set to one more than the entity's +0x24.
                c.V0 = 0x12;
                ram.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
                c.V0 = 0x216;
                ram.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
                c.V0 = 0xC0;
                ram.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                ram.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                c.V0 = 0xFF;
                ram.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                ram.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                c.V0 = 0x40;
                ram.WriteU8(c.S0 + 0x19, (byte)(0));
                ram.WriteU8(c.S0 + 0xD, (byte)(0));
                ram.WriteU8(c.S0 + 0x31, (byte)(c.V0));
                ram.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                c.V0 = ram.ReadU16(c.S1 + 0x24);
                c.V1 = 8;
                ram.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
                c.V0 = (uint)((int)c.V0 + 1);
                ram.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                goto L13;
            L1:
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 9780);
                c.RA = 0x801C2B60;
                Dispatcher.Call(c, ram, 0x801B76D8);
                if (c.V0 == 0) {
                    goto L13;
                }
                c.A0 = 2;
                c.RA = 0x801C2B70;
                Dispatcher.Call(c, ram, 0x801B7F08);
                goto L13;
            L2:
                c.RA = 0x801C2B80;
                // Facing becomes the inverted low bit of RNO3_GetSideToPlayer's result, and the
                // animation at 0x80182684 advances. Once the player's X distance falls below 112,
                // 4 is passed to 0x801B7F08.
                RNO3_GetSideToPlayer(c, ram);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ram.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 9860);
                c.A1 = c.S1;
                c.RA = 0x801C2B9C;
                RNO3_AnimateEntity(c, ram);
                c.RA = 0x801C2BA4;
                RNO3_GetDistanceToPlayerX(c, ram);
                c.V0 = (uint)((int)(int)c.V0 < 112 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L13;
                }
                c.A0 = 4;
                c.RA = 0x801C2BB8;
                Dispatcher.Call(c, ram, 0x801B7F08);
                goto L13;
            L3:
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 9804);
                c.A1 = c.S1;
                c.RA = 0x801C2BD0;
                RNO3_AnimateEntity(c, ram);
                if (c.V0 == 0) {
                    c.RA = 0x801C2BE0;
                    RNO3_GetSideToPlayer(c, ram);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    ram.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                c.V0 = ram.ReadU8(c.S1 + 0x14);
                ram.WriteU8(c.S1 + 0x80, (byte)(c.V0));
                c.V0 = ram.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                ram.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C2C14;
                RNO3_GetDistanceToPlayerX(c, ram);
                // Below 76 the step is set to 4, and the next block sets it back to 3 only at 93
                // or more. Distances from 76 to 92 therefore keep whichever handler is running
                // instead of switching every frame.
                c.V0 = (uint)((int)(int)c.V0 < 76 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 4;
                    goto L5;
                }
                c.V0 = 4;
                ram.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                goto L5;
            L4:
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 9820);
                c.A1 = c.S1;
                c.RA = 0x801C2C38;
                RNO3_AnimateEntity(c, ram);
                if (c.V0 == 0) {
                    c.RA = 0x801C2C48;
                    RNO3_GetSideToPlayer(c, ram);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    ram.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                c.V0 = ram.ReadU8(c.S1 + 0x14);
                c.V0 = c.V0 ^ 1;
                ram.WriteU8(c.S1 + 0x80, (byte)(c.V0));
                c.V0 = ram.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                ram.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C2C80;
                RNO3_GetDistanceToPlayerX(c, ram);
                c.V0 = (uint)((int)(int)c.V0 < 93 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    ram.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                }
            // Both moving handlers finish by calling func_801C2740.
            L5:
                c.RA = 0x801C2C98;
                func_801C2740(c, ram);
                goto L13;
            L6:
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 9872);
                c.A1 = c.S1;
                c.RA = 0x801C2CB0;
                RNO3_AnimateEntity(c, ram);
                if (c.V0 == 0) {
                    ram.WriteU8(c.S1 + 0x88, (byte)(0));
                    c.A0 = 7;
                    c.RA = 0x801C2CC4;
                    Dispatcher.Call(c, ram, 0x801B7F08);
                }
                c.V1 = ram.ReadU32(c.S1 + 0x50);
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L13;
                }
                c.A0 = 0x614;
                c.RA = 0x801C2CDC;
                RNO3_PlaySfxPositional(c, ram);
                goto L13;
            L7:
                c.V1 = ram.ReadU16(c.S1 + 46);
                if (c.V1 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L9;
                    }
                    goto L8;
                }
                // This calls 0x801B659C with 0x28, the entity and the record at +188. It then
                // adjusts the record's halfwords at the same offsets this file uses for the
                // entity's X, Y and facing: +2 moves 10 toward the facing side, +6 drops by 4, and
                // +20 takes the facing.
                c.S0 = (uint)((int)c.S1 + 188);
                c.A0 = 0x28;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C2D18;
                Dispatcher.Call(c, ram, 0x801B659C);
                c.V0 = ram.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU16(c.S1 + 190);
                    c.V0 = (uint)((int)c.V0 + 10);
                } else {
                    c.V0 = ram.ReadU16(c.S1 + 190);
                    c.V0 = (uint)((int)c.V0 - 10);
                }
                ram.WriteU16(c.S1 + 190, (ushort)(c.V0));
                c.V0 = ram.ReadU16(c.S0 + 6);
                c.V0 = (uint)((int)c.V0 - 4);
                ram.WriteU16(c.S0 + 6, (ushort)(c.V0));
                c.V0 = ram.ReadU16(c.S1 + 20);
                ram.WriteU16(c.S0 + 20, (ushort)(c.V0));
                // Advancing +46 to 1 keeps the block above from running again.
                c.V0 = ram.ReadU16(c.S1 + 46);
                c.V0 = (uint)((int)c.V0 + 1);
                ram.WriteU16(c.S1 + 46, (ushort)(c.V0));
                goto L9;
            L8:
                c.A0 = ram.ReadU32(c.S1 + 0x7C);
                c.A1 = 5;
                c.RA = 0x801C2D80;
                RNO3_PrimDecreaseBrightness(c, ram);
            // After drawing, the animation at 0x801826D4 advances, and the step ends here while it
            // returns nonzero.
            L9:
                c.RA = 0x801C2D88;
                func_801C27E0(c, ram);
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 9940);
                c.A1 = c.S1;
                c.RA = 0x801C2D98;
                RNO3_AnimateEntity(c, ram);
                if (c.V0 != 0) {
                    c.V0 = 8;
                    goto L13;
                }
                c.V0 = 8;
                // Once the animation finishes, the primitive's +0x32 goes back to 8 (func_801C27E0
                // set 0x37) and counter +0x82 is incremented. Its low 3 bits then pick +0x81 from
                // the 8-byte table at 0x8018277C; for example, going from 7 to 8 selects entry 0.
                // Finally 4 is passed to 0x801B7F08.
                c.S0 = ram.ReadU32(c.S1 + 0x7C);
                ram.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                c.V0 = ram.ReadU8(c.S1 + 0x82);
                c.V0 = (uint)((int)c.V0 + 1);
                ram.WriteU8(c.S1 + 0x82, (byte)(c.V0));
                c.V0 = c.V0 & 7;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = ram.ReadU8(c.At + 10108);
                c.A0 = 4;
                ram.WriteU8(c.S1 + 0x81, (byte)(c.V0));
                c.RA = 0x801C2DD8;
                Dispatcher.Call(c, ram, 0x801B7F08);
                goto L13;
            L10:
                c.S2 = 0;
                c.S5 = 0x80080000;
                c.S5 = (uint)((int)c.S5 - 10152);
                c.S4 = 0;
                c.S3 = 0x80180000;
                c.S3 = (uint)((int)c.S3 + 10076);
                while (true) {
                    Interrupts.Poll(c, ram);
                    c.A0 = c.S5;
                    c.A1 = (uint)((int)c.S5 + 6016);
                    c.RA = 0x801C2E04;
                    RNO3_AllocEntity(c, ram);
                    c.S0 = c.V0;
                    // If no slot is free, the loop stops early with fewer than six children and
                    // goes on to the sound and the 0x801B72C8 call.
                    if (c.S0 == 0) {
                        c.A0 = 0x2A;
                        goto L11;
                    }
                    c.A0 = 0x2A;
                    c.A1 = c.S0;
                    c.RA = 0x801C2E18;
                    // Each child is created with 0x2A from the current entity. It gets its index
                    // at +0x30, the parent's facing at +0x14, and a countdown byte from
                    // 0x80182714[i] at +0x83 for func_801C2EF8.
                    RNO3_CreateEntityFromCurrentEntity(c, ram);
                    c.V0 = ram.ReadU16(c.S1 + 0x14);
                    ram.WriteU16(c.S0 + 0x30, (ushort)(c.S2));
                    ram.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.S2);
                    c.V0 = ram.ReadU8(c.At + 10004);
                    ram.WriteU8(c.S0 + 0x83, (byte)(c.V0));
                    c.V0 = ram.ReadU16(c.S1 + 0x14);
                    // The X offset is subtracted when the parent's facing is nonzero and added
                    // otherwise; for example, X 200 with offset 16 becomes 184 or 216.
                    if (c.V0 != 0) {
                        c.V0 = ram.ReadU16(c.S0 + 2);
                        c.V1 = ram.ReadU16(c.S3);
                        c.V0 = (uint)((int)c.V0 - (int)c.V1);
                    } else {
                        c.V0 = ram.ReadU16(c.S0 + 2);
                        c.V1 = ram.ReadU16(c.S3);
                        c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    }
                    ram.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.V0 = ram.ReadU16(c.S0 + 6);
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.S4);
                    c.V1 = ram.ReadU16(c.At + 10092);
                    c.S4 = (uint)((int)c.S4 + 2);
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    // Words from 0x8018271C and 0x8018273C, indexed by i*4, become the child's +8
                    // and +12. func_801C2EF8 negates +8 when the child's facing is set.
                    c.V1 = c.S2 << 2;
                    ram.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.V1);
                    c.V0 = ram.ReadU32(c.At + 10012);
                    ram.WriteU32(c.S0 + 8, c.V0);
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.V1);
                    c.V0 = ram.ReadU32(c.At + 10044);
                    c.S2 = (uint)((int)c.S2 + 1);
                    ram.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S3 = (uint)((int)c.S3 + 2);
                }
                c.S3 = (uint)((int)c.S3 + 2);
            L11:
                c.A0 = 0x62A;
                c.RA = 0x801C2EC8;
                RNO3_PlaySfxPositional(c, ram);
            L12:
                c.A0 = c.S1;
                c.RA = 0x801C2ED0;
                Dispatcher.Call(c, ram, 0x801B72C8);
            }
        L13:
            c.RA = ram.ReadU32(c.SP + 0x28);
            c.S5 = ram.ReadU32(c.SP + 0x24);
            c.S4 = ram.ReadU32(c.SP + 0x20);
            c.S3 = ram.ReadU32(c.SP + 0x1C);
            c.S2 = ram.ReadU32(c.SP + 0x18);
            c.S1 = ram.ReadU32(c.SP + 0x14);
            c.S0 = ram.ReadU32(c.SP + 0x10);
            c.SP = (uint)((int)c.SP + 48);
        }

        /// <summary>
        /// Updates a child spawned by func_801C2A10, with the entity in A0 kept in S0. Step 0
        /// initialises it. Any other step counts down +0x83, adds a per-child value to +0x1E, and
        /// calls RNO3_FallEntity and func_801B767C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2EF8(CpuContext c, IMemory m) {
            var ram = (PSMemory)m;
            c.SP = (uint)((int)c.SP - 0x18);
            ram.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            if (c.V0 != 0) {
                // The countdown is decremented before the test, so a start value n gives n-1
                // falling calls; for example, 3 falls at 2 and 1 and resets at 0.
                c.V0 = ram.ReadU8(c.S0 + 0x83);
                c.V0 = (uint)((int)c.V0 - 1);
                ram.WriteU8(c.S0 + 0x83, (byte)(c.V0));
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    // The addition to +0x1E comes from the 16-bit table at 0x80182704, indexed by
                    // the child index at +0x30.
                    c.V0 = ram.ReadU16(c.S0 + 0x30);
                    c.V1 = ram.ReadU16(c.S0 + 0x1E);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.V0);
                    c.V0 = ram.ReadU16(c.At + 9988);
                    c.V1 = (uint)((int)c.V1 + (int)c.V0);
                    ram.WriteU16(c.S0 + 0x1E, (ushort)(c.V1));
                    c.RA = 0x801C2F5C;
                    RNO3_FallEntity(c, ram);
                    c.RA = 0x801C2F64;
                    func_801B767C(c, ram);
                    goto L0;
                }
                // At zero, +0x26 becomes 2 and +0x28 becomes 0x801B955C. The index and step are
                // both cleared, so the next call takes the initialising branch.
                ram.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801C0000;
                c.V0 = (uint)((int)c.V0 - 27300);
                ram.WriteU32(c.S0 + 0x28, c.V0);
                ram.WriteU16(c.S0 + 0x30, (ushort)(0));
                ram.WriteU16(c.S0 + 0x2C, (ushort)(0));
            } else {
                // Initialisation uses the parent's data at 0x80180998, sets +0x19 to 4, ORs
                // 0xC0202000 into the flags, and clears +0x3C.
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 2456);
                c.RA = 0x801C2F98;
                RNO3_InitializeEntity(c, ram);
                c.A0 = 0xC0200000;
                c.A0 = c.A0 | 0x2000;
                c.V0 = ram.ReadU32(c.S0 + 0x34);
                c.V1 = 4;
                ram.WriteU8(c.S0 + 0x19, (byte)(c.V1));
                c.V1 = ram.ReadU16(c.S0 + 0x14);
                c.V0 = c.V0 | c.A0;
                ram.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = ram.ReadU16(c.S0 + 0x30);
                ram.WriteU16(c.S0 + 0x3C, (ushort)(0));
                // +0x56 is the child index plus 29, for example 31 for child 2. When facing is
                // nonzero, the X velocity at +0x8 set by the parent is negated.
                c.V0 = (uint)((int)c.V0 + 29);
                if (c.V1 == 0) {
                    ram.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
                } else {
                    ram.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
                    c.V0 = ram.ReadU32(c.S0 + 0x8);
                    c.V0 = (uint)(0 - c.V0);
                    ram.WriteU32(c.S0 + 0x8, c.V0);
                }
            }
        L0:
            c.RA = ram.ReadU32(c.SP + 0x14);
            c.S0 = ram.ReadU32(c.SP + 0x10);
            c.SP = (uint)((int)c.SP + 24);
        }
    }
}
