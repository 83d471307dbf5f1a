/*
 * Runs one update of the entity whose record arrives in A0 and is kept in S2. The halfword at
 * entity+0x2c selects a branch through a seven-entry word table. Each branch does one slice of
 * work, then either rewrites that halfword or falls through into the next branch's code. The
 * L_801C6CB0 branch obtains a numbered slot, ties a 0x34-byte node to the entity through +0x64,
 * +0x80 and +0x7c, and seeds a linked chain of nodes. Later branches animate that chain with the
 * geometry library, resize the quad at +0x80 from the size at +0x84, move the entity and pass the
 * slot number on. The last branch loads +0x26, +0x28 and +0x30 from a halfword table and sets
 * +0x2c back to zero, while +0x84, +0x86 and +0x88 carry a size, a countdown and a group count
 * between calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_no2 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityLifeUpSpawn_no2(CpuContext c, IMemory _m) {
            PSMemory m = (PSMemory)_m;
            // Opens a 0xE8-byte frame and saves RA, FP and S0 to S7 at SP+0xC0 to SP+0xE4;
            // L_Return reloads them, so each path that leaves through L_Return hands the caller
            // those registers unchanged.
            c.SP -= 0xe8u;
            m.WriteU32(c.SP + 0xc8u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 0xe4u, c.RA);
            m.WriteU32(c.SP + 0xe0u, c.FP);
            m.WriteU32(c.SP + 0xdcu, c.S7);
            m.WriteU32(c.SP + 0xd8u, c.S6);
            m.WriteU32(c.SP + 0xd4u, c.S5);
            m.WriteU32(c.SP + 0xd0u, c.S4);
            m.WriteU32(c.SP + 0xccu, c.S3);
            m.WriteU32(c.SP + 0xc4u, c.S1);
            m.WriteU32(c.SP + 0xc0u, c.S0);
            // The halfword at entity+0x2c picks the branch. Values of 7 and up go straight to
            // L_Return without writing to the entity.
            c.V1 = m.ReadU16(c.S2 + 0x2c);
            c.V0 = (c.V1 < 0x7u) ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_Return;
            }
            // The index times four addresses a word table at 0x801B31A0; for example, a value of 3
            // reads the word at 0x801B31AC. A word equal to one of the seven local label addresses
            // jumps to that label, and any other word is handed to Dispatcher.Call.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = m.ReadU32(c.At + 0x31a0);
            switch (c.V0) {
                case 0x801c6cb0u: goto L_801C6CB0;
                case 0x801c6f18u: goto L_801C6F18;
                case 0x801c6f64u: goto L_801C6F64;
                case 0x801c727cu: goto L_801C727C;
                case 0x801c7304u: goto L_801C7304;
                case 0x801c7394u: goto L_801C7394;
                case 0x801c73c4u: goto L_801C73C4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L_801C6CB0:
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 0x850);
            c.RA = 0x801C6CC0u;
            Recompiled.SoTN_no2.InitializeEntity_no2(c, m);
            c.A0 = 0x4u;
            c.V0 = 0x2u;
            m.WriteU16(c.S2 + 0x54, (ushort)c.V0);
            m.WriteU16(c.S2 + 0x56, 0);
            // Calls the function pointer stored at 0x8003C7E0 with A0 = 4 and A1 = 0x181. The
            // result is sign-extended from 16 bits, so 0xFFFF becomes -1; a result of -1 sets
            // +0x2c to 6 and returns before any node setup.
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3820);
            c.A1 = 0x181u;
            c.RA = 0x801C6CE4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) goto L_SlotFound;
            c.V0 = 0x6u;
            m.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            goto L_Return;
            L_SlotFound:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 0x6fec);
            c.S1 = (uint)(c.V0 + c.V1);
            // The slot number goes to +0x64, which the L_801C7394 branch reads back as A0 for
            // another call. The node address goes to +0x80, whose quad L_ClampSize resizes. Bit
            // 0x800000 is ORed into the word at +0x34.
            c.V0 = m.ReadU32(c.S2 + 0x34);
            c.V1 = 0x800000u;
            m.WriteU32(c.S2 + 0x64, c.A0);
            m.WriteU32(c.S2 + 0x80, c.S1);
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S2 + 0x34, c.V0);
            // Fills the head node: halfword 0x1A at +0x1a and 0x19F at +0xe, then byte pairs 0x3F,
            // 0xC0, 0 and 0xFF at the offsets below, then +0x26 = 0xC0 and +0x32 = 0x33.
            c.V0 = 0x1Au;
            m.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
            c.V0 = 0x19Fu;
            m.WriteU16(c.S1 + 0xe, (ushort)c.V0);
            c.V0 = 0x3Fu;
            m.WriteU8(c.S1 + 0x30, (byte)c.V0);
            m.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 0xC0u;
            m.WriteU8(c.S1 + 0x19, (byte)c.V0);
            m.WriteU8(c.S1 + 0xd, (byte)c.V0);
            c.V0 = 0xFFu;
            m.WriteU8(c.S1 + 0x24, 0);
            m.WriteU8(c.S1 + 0xc, 0);
            m.WriteU8(c.S1 + 0x31, (byte)c.V0);
            m.WriteU8(c.S1 + 0x25, (byte)c.V0);
            // All eight coordinate halfwords, +0x8/+0x14/+0x20/+0x2c and +0xa/+0x16/+0x22/+0x2e,
            // are filled from entity+2. They hold these values until L_ClampSize rewrites them
            // from +2 and +6.
            c.V0 = m.ReadU16(c.S2 + 0x2);
            c.S0 = 0;
            m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            m.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            m.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            m.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S2 + 0x2);
            c.V0 = 0xC0u;
            m.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x33u;
            m.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            m.WriteU16(c.S1 + 0x2e, (ushort)c.V1);
            m.WriteU16(c.S1 + 0x22, (ushort)c.V1);
            m.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            m.WriteU16(c.S1 + 0xa, (ushort)c.V1);
            // The word at the start of the head node links to the next node. That link is saved at
            // +0x7c and becomes the chain start that the L_801C6F64 branch walks.
            c.S1 = m.ReadU32(c.S1);
            // S3 = 0x20 is the byte written into every seeded node. S0, cleared above, counts the
            // outer passes.
            c.S3 = 0x20u;
            m.WriteU32(c.S2 + 0x7c, c.S1);
            c.S6 = 0;
            // Three nested loops seed 8 x 3 x 8 = 192 node pairs. Whatever the label names
            // suggest, S0 counts the 8 outer passes and each pass restarts S2 at 0. S6 counts the
            // 3 middle passes, which step S2 by 0x540, and S5 counts the 8 inner steps. S2 no
            // longer holds the entity here, and this branch ends by going to L_Return.
            LoopS6:
            Interrupts.Poll(c, m);
            c.S2 = 0;
            LoopS2:
            Interrupts.Poll(c, m);
            c.S5 = 0;
            // S4 keeps the middle offset, which is 0, 0x540 or 0xA80, and is later stored as the
            // data node's +0x2e.
            c.S4 = c.S2;
            LoopS5:
            Interrupts.Poll(c, m);
            // UnkPolyFunc2_no2 gets the current node in A0. After the call, V1 is the linked data
            // node that the L_801C6F64 branch later steps and reads.
            c.A0 = c.S1;
            c.RA = 0x801C6DD4u;
            Recompiled.SoTN_no2.UnkPolyFunc2_no2(c, m);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = 0x1Au;
            m.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
            c.V0 = 0x194u;
            m.WriteU16(c.S1 + 0xe, (ushort)c.V0);
            c.V0 = 0x10u;
            m.WriteU8(c.S1 + 0x30, (byte)c.V0);
            m.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 0x50u;
            m.WriteU8(c.S1 + 0x19, (byte)c.V0);
            m.WriteU8(c.S1 + 0xd, (byte)c.V0);
            c.V0 = 0x60u;
            m.WriteU8(c.S1 + 0x31, (byte)c.V0);
            m.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = 0x1000u;
            m.WriteU8(c.S1 + 0x24, 0);
            m.WriteU8(c.S1 + 0xc, 0);
            m.WriteU8(c.S1 + 0x28, (byte)c.S3);
            m.WriteU8(c.S1 + 0x1c, (byte)c.S3);
            m.WriteU8(c.S1 + 0x10, (byte)c.S3);
            m.WriteU8(c.S1 + 0x4, (byte)c.S3);
            m.WriteU8(c.S1 + 0x29, 0);
            m.WriteU8(c.S1 + 0x1d, 0);
            m.WriteU8(c.S1 + 0x11, 0);
            m.WriteU8(c.S1 + 0x5, 0);
            m.WriteU8(c.S1 + 0x2a, 0);
            m.WriteU8(c.S1 + 0x1e, 0);
            m.WriteU8(c.S1 + 0x12, 0);
            m.WriteU8(c.S1 + 0x6, 0);
            // Seeds the data node: +0x20 and +0x22 = 0x1000, which later serve as scale. +0x1a =
            // S5 << 9, so the eight inner steps get 0, 0x200 up to 0xE00. It also sets +0x2c = 0,
            // +0x2e = S4, the word at +0xc = 0xFFFB0000, +0x10 = 0, +0x14 = 0x80 and +0xa = 0.
            m.WriteU16(c.V1 + 0x22, (ushort)c.V0);
            m.WriteU16(c.V1 + 0x20, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = c.S5 << 9;
            m.WriteU16(c.V1 + 0x1a, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S1);
            m.WriteU16(c.V0 + 0x2c, 0);
            c.V0 = m.ReadU32(c.S1);
            m.WriteU16(c.V0 + 0x2e, (ushort)c.S4);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = 0xFFFB0000u;
            m.WriteU32(c.V1 + 0xc, c.V0);
            c.V0 = m.ReadU32(c.S1);
            m.WriteU32(c.V0 + 0x10, 0);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = 0x80u;
            m.WriteU16(c.V1 + 0x14, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S1);
            m.WriteU16(c.V0 + 0xa, 0);
            c.V0 = 0xC0u;
            m.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x73u;
            m.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            // Moves over one pair per step. The first link read moves S1 to the data node, whose
            // bit 1 in +0x32 is cleared. The second moves S1 to the next node to seed.
            c.S1 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.S1 + 0x32);
            c.S5 = (uint)(c.S5 + 0x1);
            c.V0 = c.V0 & 0xFFFDu;
            m.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.S5 < 0x8) ? 1u : 0u;
            c.S1 = m.ReadU32(c.S1);
            if (c.V0 != 0) goto LoopS5;
            c.S6 = (uint)(c.S6 + 0x1);
            c.V0 = ((int)c.S6 < 0x3) ? 1u : 0u;
            if (c.V0 == 0) goto EndLoopS2;
            c.S2 = (uint)(c.S2 + 0x540);
            goto LoopS2;
            EndLoopS2:
            c.S2 = (uint)(c.S2 + 0x540);
            c.S0 = (uint)(c.S0 + 0x1);
            c.V0 = ((int)c.S0 < 0x8) ? 1u : 0u;
            if (c.V0 == 0) goto EndLoopS6;
            c.S6 = 0;
            goto LoopS6;
            EndLoopS6:
            c.S6 = 0;
            // Once all nodes are seeded, calls the function pointer stored at 0x8003C7DC with A0 =
            // 0x7D2.
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x7D2u;
            c.RA = 0x801C6F10u;
            Dispatcher.Call(c, m, c.V0);
            goto L_Return;
            L_801C6F18:
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x86);
            c.V1 = 0x2u;
            if (c.V0 != 0) goto L_SkipStep;
            c.V0 = m.ReadU16(c.S2 + 0x88);
            m.WriteU16(c.S2 + 0x86, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 0x1);
            m.WriteU16(c.S2 + 0x88, (ushort)c.V0);
            L_SkipStep:
            c.V0 = m.ReadU16(c.S2 + 0x86);
            c.V1 = (uint)(short)m.ReadU16(c.S2 + 0x88);
            c.V0 = (uint)(c.V0 - 0x1);
            c.V1 = ((int)c.V1 < 0x8) ? 1u : 0u;
            m.WriteU16(c.S2 + 0x86, (ushort)c.V0);
            // Once +0x88 reaches 8 it is held at 7 and +0x2c rises by one. In either case control
            // falls into the L_801C6F64 code.
            if (c.V1 != 0) goto L_801C6F64;
            c.V0 = m.ReadU16(c.S2 + 0x2c);
            c.V1 = 0x7u;
            m.WriteU16(c.S2 + 0x88, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 0x1);
            m.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            L_801C6F64:
            c.A0 = 0x200u;
            c.RA = 0x801C6F6Cu;
            Recompiled.SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)m.ReadU16(c.S2 + 0x2);
            c.A1 = (uint)(short)m.ReadU16(c.S2 + 0x6);
            c.S6 = 0;
            m.WriteU32(c.SP + 0xa0, 0);
            c.RA = 0x801C6F80u;
            Recompiled.SoTN_main.SetGeomOffset(c, m);
            // Runs (short)+0x88 + 1 groups, starting at the chain head in +0x7c; a value of 7
            // gives 8 groups, and a count of zero or less skips to L_FramesDone. SP+0xa8 holds
            // SP+0x60, the vector passed to TransMatrix and ScaleMatrix, and S3 points to the
            // matrix at SP+0x70.
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x88);
            c.S1 = m.ReadU32(c.S2 + 0x7c);
            c.V0 = (uint)(c.V0 + 0x1);
            c.T0 = (uint)(c.SP + 0x60);
            if ((int)c.V0 <= 0) goto L_FramesDone;
            c.S3 = (uint)(c.SP + 0x70);
            m.WriteU32(c.SP + 0xa8, c.T0);
            LoopFrames:
            Interrupts.Poll(c, m);
            // Joins +0x14 (high half) and +0x16 (low half) into a 16.16 value, adds the word at
            // +0xc and splits the sum back. With 0x80 and the seeded 0xFFFB0000 the result is
            // 0x7B.0000. S4 keeps the new integer part.
            c.V1 = m.ReadU32(c.S1);
            c.V0 = (uint)(short)m.ReadU16(c.V1 + 0x14);
            c.A0 = (uint)(short)m.ReadU16(c.V1 + 0x16);
            c.A1 = m.ReadU32(c.V1 + 0xc);
            c.V0 = c.V0 << 16;
            c.S4 = (uint)(c.A0 + c.V0);
            c.S4 = (uint)(c.S4 + c.A1);
            m.WriteU16(c.V1 + 0x16, (ushort)c.S4);
            c.V0 = m.ReadU32(c.S1);
            c.V1 = (uint)((int)c.S4 >> 16);
            m.WriteU16(c.V0 + 0x14, (ushort)c.V1);
            c.A1 = m.ReadU32(c.S1);
            // The step eases toward zero: while the word at +0xc is below -0x4000 it gains 0x3800
            // per call, so -0x50000 becomes -0x4C800. The position has already moved by the old
            // step.
            c.A0 = m.ReadU32(c.A1 + 0xc);
            c.V0 = ((int)c.A0 < -0x4000) ? 1u : 0u;
            c.S4 = c.V1;
            if (c.V0 == 0) goto L_KeepVelocity;
            c.V0 = (uint)(c.A0 + 0x3800);
            m.WriteU32(c.A1 + 0xc, c.V0);
            L_KeepVelocity:
            c.V0 = m.ReadU32(c.S1);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x14);
            c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
            c.V1 = 0x8u;
            if (c.V0 == 0) goto L_DrawRays;
            c.T0 = m.ReadU32(c.SP + 0xa0);
            c.T0 = (uint)(c.T0 + 0x1);
            m.WriteU32(c.SP + 0xa0, c.T0);
            c.V0 = m.ReadU16(c.S2 + 0x84);
            c.S0 = 0x2Fu;
            c.V0 = (uint)(c.V0 + 0x4);
            m.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            LoopS0:
            Interrupts.Poll(c, m);
            m.WriteU16(c.S1 + 0x32, (ushort)c.V1);
            c.S0 = (uint)(c.S0 - 0x1);
            if ((int)c.S0 < 0) goto EndLoopS0;
            c.S1 = (uint)(c.S1 + 0x34);
            goto LoopS0;
            EndLoopS0:
            c.S1 = (uint)(c.S1 + 0x34);
            goto L_NextFrame;
            L_DrawRays:
            c.S5 = 0;
            c.FP = (uint)(c.SP + 0x98);
            c.S7 = (uint)(c.SP + 0x9c);
            LoopRays:
            Interrupts.Poll(c, m);
            // Builds a rotation vector at SP+0x58 from the data node's +0x2c, +0x2e and +0x1a. It
            // becomes the matrix at SP+0x70, with translation (0, 0, 0x200).
            c.V0 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.V0 + 0x2c);
            m.WriteU16(c.SP + 0x58, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.V0 + 0x2e);
            m.WriteU16(c.SP + 0x5A, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S1);
            c.A0 = (uint)(c.SP + 0x58);
            c.V0 = m.ReadU16(c.V0 + 0x1a);
            c.A1 = c.S3;
            m.WriteU16(c.SP + 0x5c, (ushort)c.V0);
            c.RA = 0x801C7090u;
            Recompiled.SoTN_main.RotMatrix(c, m);
            c.A0 = c.S3;
            c.A1 = m.ReadU32(c.SP + 0xa8);
            c.V0 = 0x200u;
            m.WriteU32(c.SP + 0x60, 0);
            m.WriteU32(c.SP + 0x64, 0);
            m.WriteU32(c.SP + 0x68, c.V0);
            c.RA = 0x801C70ACu;
            Recompiled.SoTN_main.TransMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 0x801C70B4u;
            Recompiled.SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 0x801C70BCu;
            Recompiled.SoTN_main.SetTransMatrix(c, m);
            // Projects the point (S4, 0, 0) to screen XY at SP+0x50. The returned value goes to
            // S0, and the << 16 then >> 14 pair turns it into its sign-extended low 16 bits times
            // 4; for example, 0x0123 gives 0x48C.
            c.A0 = (uint)(c.SP + 0x90);
            c.A1 = (uint)(c.SP + 0x50);
            c.A2 = c.FP;
            c.A3 = c.S7;
            m.WriteU16(c.SP + 0x90, (ushort)c.S4);
            m.WriteU16(c.SP + 0x92, 0);
            m.WriteU16(c.SP + 0x94, 0);
            c.RA = 0x801C70DCu;
            Recompiled.SoTN_main.RotTransPers(c, m);
            // A second matrix is built from the fixed angles at 0x80181F14. It is translated by
            // the projected point minus the entity's +2 and +6, with S0 as the third component,
            // and scaled by the data node's +0x20, +0x22 and 0x1000.
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 0x1f14);
            c.A1 = c.S3;
            c.S0 = c.V0;
            c.RA = 0x801C70F0u;
            Recompiled.SoTN_main.RotMatrix(c, m);
            c.A0 = c.S3;
            c.S0 = c.S0 << 16;
            c.V0 = (uint)(short)m.ReadU16(c.SP + 0x50);
            c.V1 = (uint)(short)m.ReadU16(c.S2 + 0x2);
            c.A1 = m.ReadU32(c.SP + 0xa8);
            c.V0 = (uint)(c.V0 - c.V1);
            m.WriteU32(c.SP + 0x60, c.V0);
            c.V0 = (uint)(short)m.ReadU16(c.SP + 0x52);
            c.V1 = (uint)(short)m.ReadU16(c.S2 + 0x6);
            c.S0 = (uint)((int)c.S0 >> 14);
            m.WriteU32(c.SP + 0x68, c.S0);
            c.V0 = (uint)(c.V0 - c.V1);
            m.WriteU32(c.SP + 0x64, c.V0);
            c.RA = 0x801C7128u;
            Recompiled.SoTN_main.TransMatrix(c, m);
            c.V0 = m.ReadU32(c.S1);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x20);
            c.A0 = c.S3;
            m.WriteU32(c.SP + 0x60, c.V0);
            c.V0 = m.ReadU32(c.S1);
            c.A1 = m.ReadU32(c.SP + 0xa8);
            c.V1 = (uint)(short)m.ReadU16(c.V0 + 0x22);
            c.V0 = 0x1000u;
            m.WriteU32(c.SP + 0x68, c.V0);
            m.WriteU32(c.SP + 0x64, c.V1);
            c.RA = 0x801C7158u;
            Recompiled.SoTN_main.ScaleMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 0x801C7160u;
            Recompiled.SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S3;
            c.RA = 0x801C7168u;
            Recompiled.SoTN_main.SetTransMatrix(c, m);
            // RotTransPers4 transforms the four vectors at 0x80181EC8, 0x80181ED0, 0x80181ED8 and
            // 0x80181EE0. It writes their screen positions into the node's slots at +0x8, +0x14,
            // +0x20 and +0x2c. Arguments after the fourth go on the stack from SP+0x10, as the
            // MIPS calling convention places them.
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 0x1ec8);
            c.A1 = 0x80180000u;
            c.A1 = (uint)(c.A1 + 0x1ed0);
            c.A2 = 0x80180000u;
            c.A2 = (uint)(c.A2 + 0x1ed8);
            c.A3 = 0x80180000u;
            c.A3 = (uint)(c.A3 + 0x1ee0);
            c.V0 = c.S1 + 0x8;
            m.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = c.S1 + 0x14;
            m.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = c.S1 + 0x20;
            m.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = c.S1 + 0x2c;
            m.WriteU32(c.SP + 0x1c, c.V0);
            m.WriteU32(c.SP + 0x20, c.FP);
            m.WriteU32(c.SP + 0x24, c.S7);
            c.RA = 0x801C71B4u;
            Recompiled.SoTN_main.RotTransPers4(c, m);
            // Animates the data node per call: halfwords +0x20 and +0x22 both become +0x22 minus
            // 0x10, +0x1a grows by 8, +0x2c by 0x10 and +0x2e by 0x20. Two link reads then move S1
            // past this pair.
            c.V1 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.V1 + 0x22);
            c.V0 = (uint)(c.V0 - 0x10);
            m.WriteU16(c.V1 + 0x22, (ushort)c.V0);
            m.WriteU16(c.V1 + 0x20, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.V1 + 0x1a);
            c.V0 = (uint)(c.V0 + 0x8);
            m.WriteU16(c.V1 + 0x1a, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.V1 + 0x2c);
            c.V0 = (uint)(c.V0 + 0x10);
            m.WriteU16(c.V1 + 0x2c, (ushort)c.V0);
            c.V1 = m.ReadU32(c.S1);
            c.V0 = m.ReadU16(c.V1 + 0x2e);
            c.S5 = (uint)(c.S5 + 0x1);
            c.V0 = (uint)(c.V0 + 0x20);
            m.WriteU16(c.V1 + 0x2e, (ushort)c.V0);
            c.S1 = m.ReadU32(c.S1);
            c.V0 = ((int)c.S5 < 0x18) ? 1u : 0u;
            c.S1 = m.ReadU32(c.S1);
            if (c.V0 != 0) goto LoopRays;
            L_NextFrame:
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x88);
            c.S6 = (uint)(c.S6 + 0x1);
            c.V0 = (uint)(c.V0 + 0x1);
            c.V0 = ((int)c.S6 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0) goto LoopFrames;
            L_FramesDone:
            c.T0 = m.ReadU32(c.SP + 0xa0);
            c.V0 = 0x8u;
            if (c.T0 != c.V0) goto L_SkipStateAdvance;
            c.V0 = m.ReadU16(c.S2 + 0x2c);
            c.V0 = (uint)(c.V0 + 0x1);
            m.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            L_SkipStateAdvance:
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x84);
            c.S1 = m.ReadU32(c.S2 + 0x80);
            c.S4 = (uint)(short)m.ReadU16(c.S2 + 0x2);
            m.WriteU32(c.SP + 0x98, c.V0);
            c.V0 = ((int)c.V0 < 0x101) ? 1u : 0u;
            goto L_ClampSize;
            L_801C727C:
            c.RA = 0x801C7284u;
            Recompiled.SoTN_no2.MoveEntity_no2(c, m);
            c.A2 = (uint)(c.SP + 0x28);
            c.A3 = 0;
            c.A0 = (uint)(short)m.ReadU16(c.S2 + 0x2);
            c.V0 = m.ReadU32(c.S2 + 0xc);
            c.A1 = m.ReadU16(c.S2 + 0x6);
            c.V0 = (uint)(c.V0 + 0x2000);
            c.A1 = (uint)(c.A1 + 0x4);
            c.A1 = c.A1 << 16;
            m.WriteU32(c.S2 + 0xc, c.V0);
            // Calls the function pointer stored at 0x8003C7BC with A0 = +2, A1 = +6 plus 4
            // sign-extended from 16 bits, A2 = the buffer at SP+0x28 and A3 = 0.
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C72BCu;
            Dispatcher.Call(c, m, c.V0);
            // If bit 0 of the buffer's first word is set, +0xc is zeroed, the halfword 0x18 bytes
            // into the buffer is added to +6, and +0x84 drops by one. When +0x84 reaches zero,
            // +0x2c becomes 5 and the call ends; in every other case the shrink step below also
            // runs.
            c.V0 = m.ReadU32(c.SP + 0x28);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) goto L_801C7304;
            c.V0 = m.ReadU16(c.S2 + 0x6);
            m.WriteU32(c.S2 + 0xc, 0);
            c.A0 = m.ReadU16(c.SP + 0x40);
            c.V1 = m.ReadU16(c.S2 + 0x84);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 - 0x1);
            m.WriteU16(c.S2 + 0x84, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            m.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            if (c.V1 != 0) goto L_801C7304;
            c.V0 = 0x5u;
            m.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            goto L_Return;
            L_801C7304:
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x84);
            c.V1 = c.V0;
            if ((int)c.V0 <= 0) goto L_ResetSize;
            c.V0 = (uint)(c.V1 - 0x20);
            m.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            goto L_SizeReady;
            L_ResetSize:
            c.V0 = 0x10u;
            m.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            c.V0 = 0x5u;
            m.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            L_SizeReady:
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x84);
            c.S1 = m.ReadU32(c.S2 + 0x80);
            c.S4 = (uint)(short)m.ReadU16(c.S2 + 0x2);
            m.WriteU32(c.SP + 0x98, c.V0);
            c.V0 = ((int)c.V0 < 0xE1) ? 1u : 0u;
            L_ClampSize:
            if (c.V0 == 0) m.WriteU32(c.SP + 0x98, 0xE0u);
            c.V0 = m.ReadU16(c.SP + 0x98);
            c.V1 = (uint)(c.S4 - c.V0);
            c.A0 = (uint)(c.V0 + c.S4);
            m.WriteU16(c.S1 + 0x20, (ushort)c.V1);
            m.WriteU16(c.S1 + 0x8, (ushort)c.V1);
            m.WriteU16(c.S1 + 0x2c, (ushort)c.A0);
            m.WriteU16(c.S1 + 0x14, (ushort)c.A0);
            c.S4 = (uint)(short)m.ReadU16(c.S2 + 0x6);
            c.V1 = (uint)(c.S4 - c.V0);
            c.V0 = (uint)(c.V0 + c.S4);
            m.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            m.WriteU16(c.S1 + 0xa, (ushort)c.V1);
            m.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
            m.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            goto L_Return;
            L_801C7394:
            c.A0 = m.ReadU32(c.S2 + 0x64);
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x384c);
            c.RA = 0x801C73ACu;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = m.ReadU16(c.S2 + 0x2c);
            c.V0 = m.ReadU16(c.S2 + 0x6);
            c.V1 = (uint)(c.V1 + 0x1);
            c.V0 = (uint)(c.V0 - 0x4);
            m.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            m.WriteU16(c.S2 + 0x2c, (ushort)c.V1);
            L_801C73C4:
            c.V1 = m.ReadU16(c.S2 + 0x30);
            c.V0 = (c.V1 < 0x11u) ? 1u : 0;
            if (c.V0 == 0) goto L_ListEnd;
            c.V0 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = m.ReadU16(c.At + 0x1ee8);
            c.V1 = c.V0 & 0xFFFu;
            m.WriteU16(c.S2 + 0x30, (ushort)c.V0);
            c.V0 = ((int)c.V1 < 0x80) ? 1u : 0u;
            if (c.V0 == 0) goto L_HighFrame;
            c.V0 = 0x3u;
            m.WriteU16(c.S2 + 0x26, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(c.V0 - 0x2AB4);
            m.WriteU32(c.S2 + 0x28, c.V0);
            m.WriteU16(c.S2 + 0x52, 0);
            m.WriteU16(c.S2 + 0x50, 0);
            goto L_StoreFrame;
            L_HighFrame:
            c.V1 = (uint)(c.V1 - 0x80);
            c.V0 = 0xAu;
            m.WriteU16(c.S2 + 0x26, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(c.V0 - 0x20A0);
            m.WriteU32(c.S2 + 0x28, c.V0);
            L_StoreFrame:
            m.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            c.V1 = m.ReadU16(c.S2 + 0x30);
            c.V0 = 0x10u;
            L_StartFrame:
            m.WriteU8(c.S2 + 0x6d, (byte)c.V0);
            m.WriteU16(c.S2 + 0x2c, 0);
            c.V1 = c.V1 | 0x8000u;
            m.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            goto L_Return;
            L_ListEnd:
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3660);
            c.V1 = 0x17u;
            if (c.V0 == 0) goto L_NoFlag;
            m.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            m.WriteU16(c.S2 + 0x30, (ushort)c.V1);
            c.V1 = m.ReadU16(c.S2 + 0x30);
            c.V0 = 0x3u;
            m.WriteU16(c.S2 + 0x26, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(c.V0 - 0x2AB4);
            m.WriteU32(c.S2 + 0x28, c.V0);
            c.V0 = 0x10u;
            m.WriteU16(c.S2 + 0x52, 0);
            m.WriteU16(c.S2 + 0x50, 0);
            goto L_StartFrame;
            L_NoFlag:
            c.V0 = 0xBu;
            m.WriteU16(c.S2 + 0x26, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = (uint)(c.V0 - 0x1808);
            m.WriteU32(c.S2 + 0x28, c.V0);
            c.V0 = m.ReadU16(c.S2 + 0x30);
            c.V1 = 0x10u;
            m.WriteU16(c.S2 + 0x52, 0);
            m.WriteU16(c.S2 + 0x50, 0);
            m.WriteU8(c.S2 + 0x6d, (byte)c.V1);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = m.ReadU16(c.At + 0x1ee8);
            m.WriteU16(c.S2 + 0x2c, 0);
            m.WriteU16(c.S2 + 0x30, (ushort)c.V0);
            L_Return:
            c.RA = m.ReadU32(c.SP + 0xe4);
            c.FP = m.ReadU32(c.SP + 0xe0);
            c.S7 = m.ReadU32(c.SP + 0xdc);
            c.S6 = m.ReadU32(c.SP + 0xd8);
            c.S5 = m.ReadU32(c.SP + 0xd4);
            c.S4 = m.ReadU32(c.SP + 0xd0);
            c.S3 = m.ReadU32(c.SP + 0xcc);
            c.S2 = m.ReadU32(c.SP + 0xc8);
            c.S1 = m.ReadU32(c.SP + 0xc4);
            c.S0 = m.ReadU32(c.SP + 0xc0);
            c.SP = (uint)(c.SP + 0xe8);
        }
    }
}
