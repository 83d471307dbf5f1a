/*
 * Updates one moving entity through a small state machine, builds and projects a rotated rectangle
 * for a list record, steps a byte-coded frame table, and searches or rewrites linked lists of
 * records. Every method takes its arguments in A0/A1 of the shared CpuContext, returns any result
 * in V0, and reads and writes all state through the memory image at fixed field offsets. Methods
 * that call others open a stack frame, save RA and the S registers they use, and restore them on
 * exit. The entity update feeds its fields to InitializeEntity, GetAngleBetweenEntities,
 * MoveEntity, AnimateEntity, rcos and rsin in that order. The list routines share one layout: a
 * next pointer at +0x00 and a flag byte at +0x2B.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_rnz0 {

        /// <summary>
        /// Runs one update of the entity whose pointer arrives in A0 and is kept in S1 for the
        /// whole call, dispatching on the halfword at +0x2C. State 0 initializes and then flies, 1
        /// flies, 8 sets up the trail form and then fades, 9 fades, and any other value returns
        /// untouched. Flight recomputes the values at +0x08/+0x0C from a heading and, when Random's
        /// low bit is set, spawns a child whose state is set to 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySalemWitchTriboltProjectile_rnz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x28;
            mem.WriteU32(c.SP + 0x1C, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x20, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S0);
            // The halfword at +0x2C is read unsigned, so the signed less-than-2 test holds only
            // for 0 and 1. Since 1 already skips to the flight code, that branch means state 0.
            c.V1 = mem.ReadU16(c.S1 + 0x002C);
            c.V0 = 0x0001;
            if (c.V1 != c.V0) {
                c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0x0000) goto L3;
                } else {
                    // Values of 2 and above arrive here: 8 jumps to the trail setup at L1, 9 goes
                    // straight to the shared fade at L2, and everything else returns.
                    c.V0 = 0x0008;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x0009;
                        goto L1;
                    }
                    c.V0 = 0x0009;
                    if (c.V1 != c.V0) goto L3;
                    goto L2;
                }
                // State 0 setup. After InitializeEntity is called with the table address in A0,
                // the parameter at +0x30 minus one is kept in S0 across the angle call.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xB04;
                c.RA = 0x801C34EC;
                InitializeEntity_rnz0(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x33D8;
                c.V1 = mem.ReadU16(c.S1 + 0x0030);
                c.V0 = 0x0005;
                mem.WriteU8(c.S1 + 0x0019, (byte)c.V0);
                c.V0 = 0x0080;
                mem.WriteU16(c.S1 + 0x001A, (ushort)c.V0);
                c.S0 = c.V1 - 1;
                c.RA = 0x801C3514;
                // GetAngleBetweenEntities receives this entity in A0 and a fixed address in A1 and
                // returns an angle in V0. The stored heading adds (param−1)·0x200 plus 0x400, so
                // param 1 gives angle+0x400 and param 2 gives angle+0x600. Param 0 wraps S0 to
                // 0xFFFFFFFF, so the shift subtracts 0x200.
                GetAngleBetweenEntities_rnz0(c, m);
                c.V1 = c.S0 << 9;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x400;
                mem.WriteU16(c.S1 + 0x001E, (ushort)c.V0);
                c.V0 = 0x0040;
                // The halfword at +0x80 is a 64-frame countdown; while it is nonzero, the flight
                // code bends the stored heading each frame.
                mem.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
            }
            // State 0 falls through into the state 1 flight code in the same call, so a fresh
            // entity moves and animates on its first frame.
            c.RA = 0x801C3534;
            MoveEntity_rnz0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F7C;
            c.A1 = c.S1;
            c.RA = 0x801C3544;
            AnimateEntity_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x0030);
            c.V1 = (uint)(short)(mem.ReadU16(c.S1 + 0x0080));
            c.S0 = c.V0 - 1;
            // When the timer is nonzero, it drops by one and the stored heading drops by
            // (param−1)·16 and is written back. Param 2 therefore turns 16 per frame, 0x400 over
            // the 64 frames, while param 1 does not turn. The heading used is the new stored value
            // minus 0x400.
            if (c.V1 == 0x0000) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x001E);
                c.V1 = c.S0 << 4;
                c.V0 = c.V0 - c.V1;
                c.S0 = c.V0 - 0x400;
                mem.WriteU16(c.S1 + 0x001E, (ushort)c.V0);
                goto L0;
            }
            // Reached only with the timer at zero. The heading used is
            // stored+(param−1)·0x200−0x400, recomputed each frame from the unchanged stored value,
            // so the direction stays fixed.
            c.V0 = mem.ReadU16(c.S1 + 0x001E);
            c.V1 = c.S0 << 9;
            c.V0 = c.V0 + c.V1;
            c.S0 = c.V0 - 0x400;
            L0: ;
            // The shift pair sign-extends the low 16 bits, so a heading pushed past 0x7FFF or
            // below zero wraps into the signed range passed to rcos and rsin in A0.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C3598;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Each result is multiplied by 48 (shift-add gives 3x, then <<4) and stored as a
            // 32-bit value, rcos into +0x08 and rsin into +0x0C. An rcos result of 0x800, for
            // example, stores 0x18000.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            mem.WriteU32(c.S1 + 0x0008, c.V1);
            c.RA = 0x801C35B0;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            mem.WriteU32(c.S1 + 0x000C, c.V1);
            c.RA = 0x801C35C4;
            // A child is spawned only when the low bit of Random's result is set; otherwise the
            // call returns.
            Random_rnz0(c, m);
            c.V0 = c.V0 & 0x0001;
            if (c.V0 == 0x0000) goto L3;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C35E0;
            // The call at 0x801B088C gets two fixed addresses in A0 and A1 and returns in V0 the
            // pointer later used as the new entity. Zero means there is nothing to spawn into, and
            // the code returns.
            Dispatcher.Call(c, m, 0x801B088C);
            c.S0 = c.V0;
            if (c.S0 == 0x0000) {
                c.A0 = 0x3B;
                goto L3;
            }
            c.A0 = 0x3B;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C35F8;
            // The child is built with id 0x3B from this entity. It then copies +0x54, the heading
            // at +0x1E and +0x1A, takes this entity's +0x56 as its +0x30 parameter, has +0x2C set
            // to 8, and gets +0x24 one higher than this entity's.
            CreateEntityFromEntity_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x0054);
            mem.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x001E);
            mem.WriteU16(c.S0 + 0x001E, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x001A);
            mem.WriteU16(c.S0 + 0x001A, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x0056);
            mem.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x0024);
            c.V1 = 0x0008;
            mem.WriteU16(c.S0 + 0x002C, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
            goto L3;
            L1: ;
            // State 8 setup uses the same InitializeEntity table. The parameter at +0x30 is copied
            // into +0x56 and from there into +0x50, +0x6C starts at 0x60, and +0x3C is cleared. It
            // then falls into L2 in the same call.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB04;
            c.RA = 0x801C3650;
            InitializeEntity_rnz0(c, m);
            c.V1 = mem.ReadU16(c.S1 + 0x0030);
            c.V0 = 0x0030;
            mem.WriteU8(c.S1 + 0x0018, (byte)c.V0);
            c.V0 = 0x000D;
            mem.WriteU8(c.S1 + 0x0019, (byte)c.V0);
            mem.WriteU16(c.S1 + 0x0056, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S1 + 0x0056);
            c.V0 = 0x0060;
            mem.WriteU16(c.S1 + 0x003C, (ushort)0);
            mem.WriteU8(c.S1 + 0x006C, (byte)c.V0);
            mem.WriteU16(c.S1 + 0x0050, (ushort)c.V1);
            L2: ;
            // Shared by states 8 and 9: the byte at +0x6C drops by 4 each call, since adding 0xFC
            // wraps in a byte. From 0x60 it reaches 0 after 24 calls and then wraps to 0xFC. When
            // AnimateEntity returns zero, the entity is passed to the call at 0x801B001C.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F8C;
            c.V0 = mem.ReadU8(c.S1 + 0x006C);
            c.A1 = c.S1;
            c.V0 = c.V0 + 0xFC;
            mem.WriteU8(c.S1 + 0x006C, (byte)c.V0);
            c.RA = 0x801C3698;
            AnimateEntity_rnz0(c, m);
            if (c.V0 == 0x0000) {
                c.A0 = c.S1;
                c.RA = 0x801C36A8;
                Dispatcher.Call(c, m, 0x801B001C);
            }
            L3: ;
            // Restores RA, S1 and S0 from the 0x28-byte frame; every path in this method,
            // including both early returns, ends here.
            c.RA = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// Rebuilds the four projected corners of record A0 (kept in S0) from the data block whose
        /// pointer sits at its +0x00. Byte +0x2B selects the optional steps: 0x08 advances two
        /// positions, 0x20 adds X/Y rotation, and 0x10 adds scaling. Every call copies one byte of
        /// the block into the record, loads a rotation/translation matrix as the current geometry
        /// state, and projects a centred rectangle of the block's size into +0x08, +0x14, +0x20 and
        /// +0x2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_rnz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x90;
            mem.WriteU32(c.SP + 0x80, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x8C, c.RA);
            mem.WriteU32(c.SP + 0x88, c.S2);
            mem.WriteU32(c.SP + 0x84, c.S1);
            // Eight bytes at 0x801AAF4C are copied to SP+0x78 with paired unaligned left/right
            // word loads and stores, giving the local vector that RotMatrix takes as its first
            // argument.
            c.A1 = 0x801B0000;
            c.A1 = c.A1 - 0x50B4;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 0x0003);
            c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0x0000);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 0x0007);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 0x0004);
            mem.WriteWordLeft(c.SP + 0x007B, c.V0);
            mem.WriteWordRight(c.SP + 0x0078, c.V0);
            mem.WriteWordLeft(c.SP + 0x007F, c.V1);
            mem.WriteWordRight(c.SP + 0x007C, c.V1);
            c.V0 = mem.ReadU8(c.S0 + 0x002B);
            c.V0 = c.V0 & 0x0008;
            if (c.V0 == 0x0000) {
                c.A1 = c.SP + 0x0078;
            } else {
                c.A1 = c.SP + 0x0078;
                // Motion step: the stack round trip joins +0x14 (high half) and +0x16 (low half)
                // into one 32-bit value, adds +0x0C, and splits the sum back. For example, 5 and
                // 0x8000 plus 0x8000 gives 6 and 0. The word at +0x08 then gains +0x10 directly.
                c.V0 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = mem.ReadU16(c.V0 + 0x0014);
                mem.WriteU16(c.SP + 0x0012, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = mem.ReadU16(c.V0 + 0x0016);
                mem.WriteU16(c.SP + 0x0010, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = mem.ReadU32(c.SP + 0x0010);
                c.V1 = mem.ReadU32(c.V1 + 0x000C);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 0x0010, c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = mem.ReadU16(c.SP + 0x0012);
                mem.WriteU16(c.V1 + 0x0014, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = mem.ReadU16(c.SP + 0x0010);
                mem.WriteU16(c.V1 + 0x0016, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = mem.ReadU32(c.V1 + 0x0008);
                c.A0 = mem.ReadU32(c.V1 + 0x0010);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 0x0008, c.V0);
            }
            // Byte +0x2A of the data block is replicated into the record: 0x80 becomes halfword
            // 0x8080 plus byte 0x80. This fills bytes 0x04–0x06, 0x10–0x12, 0x1C–0x1E and
            // 0x28–0x2A with the same value.
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.A0 = c.A1;
            c.V1 = mem.ReadU8(c.V0 + 0x002A);
            c.S1 = c.SP + 0x0058;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 0x0028, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x001C, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x0010, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x0004, (ushort)c.V0);
            mem.WriteU8(c.S0 + 0x002A, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x001E, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x0012, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x0006, (byte)c.V1);
            // The vector at SP+0x28 starts as (0, 0, 0x400 − data+0x18), so a +0x18 of 0x100 gives
            // z = 0x300. S1 = SP+0x58 is the matrix buffer that RotMatrix fills and every later
            // matrix call uses.
            mem.WriteU32(c.SP + 0x0028, 0x0000);
            mem.WriteU32(c.SP + 0x002C, 0x0000);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.A1 = c.S1;
            c.V1 = (uint)(short)(mem.ReadU16(c.V0 + 0x0018));
            c.V0 = 0x0400;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 0x0030, c.V0);
            c.RA = 0x801C37EC;
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 0x002B);
            c.V0 = c.V0 & 0x0020;
            // With flag 0x20, X and then Y rotation by the signed halfwords at data +0x2C and
            // +0x2E are applied to the matrix. Z rotation by +0x1A is applied in every case.
            if (c.V0 != 0x0000) {
                c.V0 = mem.ReadU32(c.S0 + 0x0000);
                c.A0 = mem.ReadU16(c.V0 + 0x002C);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 0x0020, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0 + 0x0000);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 0x002E);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 0x0022, (ushort)c.V0);
                c.RA = 0x801C382C;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)(mem.ReadU16(c.SP + 0x0022));
                c.A1 = c.S1;
                c.RA = 0x801C3838;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = mem.ReadU16(c.V0 + 0x001A);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x0024, (ushort)c.V0);
            c.RA = 0x801C3858;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 0x0028;
            c.A1 = c.S2;
            c.RA = 0x801C3868;
            SoTN_main.TransMatrix(c, m);
            // With flag 0x10, the buffer at SP+0x28 is refilled as (data+0x20, data+0x22, 0x1000)
            // for ScaleMatrix, after TransMatrix has already been called with the translation
            // values.
            c.V0 = mem.ReadU8(c.S0 + 0x002B);
            c.V0 = c.V0 & 0x0010;
            if (c.V0 == 0x0000) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0 + 0x0000);
                c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x0020));
                mem.WriteU32(c.SP + 0x0028, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x0000);
                c.A1 = c.S2;
                c.V1 = (uint)(short)(mem.ReadU16(c.V0 + 0x0022));
                c.V0 = 0x1000;
                mem.WriteU32(c.SP + 0x0030, c.V0);
                mem.WriteU32(c.SP + 0x002C, c.V1);
                c.RA = 0x801C38AC;
                SoTN_main.ScaleMatrix(c, m);
            }
            // The matrix becomes the current rotation and translation and the screen distance is
            // fixed at 0x400. The screen offset comes from the signed halfwords at data +0x14 and
            // +0x0A, the high halves of the two positions updated in the motion step.
            c.A0 = c.S1;
            c.RA = 0x801C38B4;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801C38BC;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x0400;
            c.RA = 0x801C38C4;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.A0 = (uint)(short)(mem.ReadU16(c.V0 + 0x0014));
            c.A1 = (uint)(short)(mem.ReadU16(c.V0 + 0x000A));
            c.RA = 0x801C38DC;
            SoTN_main.SetGeomOffset(c, m);
            // The corner vectors at SP+0x38, 0x40, 0x48 and 0x50 use half the signed width w at
            // data +0x1C and half the height h at +0x1E, with z = 0: (−w/2,−h/2), (w/2,−h/2),
            // (−w/2,h/2), (w/2,h/2). Adding the sign bit before the arithmetic shift rounds toward
            // zero, so w = 5 gives −2 and 2.
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x001C));
            c.V0 = 0x0000 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x0038, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x001E));
            mem.WriteU16(c.SP + 0x003C, (ushort)0);
            c.V0 = 0x0000 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x003A, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = mem.ReadU16(c.V0 + 0x001C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x0040, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x001E));
            mem.WriteU16(c.SP + 0x0044, (ushort)0);
            c.V0 = 0x0000 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x0042, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x001C));
            c.V0 = 0x0000 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x0048, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V1 = mem.ReadU16(c.V0 + 0x001E);
            mem.WriteU16(c.SP + 0x004C, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x004A, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V0 = mem.ReadU16(c.V0 + 0x001C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x0050, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0x0000);
            c.V1 = mem.ReadU16(c.V0 + 0x001E);
            mem.WriteU16(c.SP + 0x0054, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x0052, (ushort)c.V0);
            // Each corner is loaded into Gte data registers 0 and 1 as two words and run through
            // Gte.Rtps. The value read back from register 0xE is stored in the record at +0x08,
            // +0x14, +0x20 and +0x2C, in the same corner order.
            c.V0 = c.SP + 0x0038;
            uint TMP0 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0x0, TMP0);
            uint TMP1 = mem.ReadU32(c.V0 + 0x0004);
            ZalriVel.Runtime.Gte.Write(0x1, TMP1);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x0008;
            uint TMP2 = ZalriVel.Runtime.Gte.Read(0xE);
            mem.WriteU32(c.V0, TMP2);
            c.V0 = c.SP + 0x0040;
            uint TMP3 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0x0, TMP3);
            uint TMP4 = mem.ReadU32(c.V0 + 0x0004);
            ZalriVel.Runtime.Gte.Write(0x1, TMP4);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x0014;
            uint TMP5 = ZalriVel.Runtime.Gte.Read(0xE);
            mem.WriteU32(c.V0, TMP5);
            c.V0 = c.SP + 0x0048;
            uint TMP6 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0x0, TMP6);
            uint TMP7 = mem.ReadU32(c.V0 + 0x0004);
            ZalriVel.Runtime.Gte.Write(0x1, TMP7);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x0020;
            uint TMP8 = ZalriVel.Runtime.Gte.Read(0xE);
            mem.WriteU32(c.V0, TMP8);
            c.V0 = c.SP + 0x0050;
            uint TMP9 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0x0, TMP9);
            uint TMP10 = mem.ReadU32(c.V0 + 0x0004);
            ZalriVel.Runtime.Gte.Write(0x1, TMP10);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x002C;
            uint TMP11 = ZalriVel.Runtime.Gte.Read(0xE);
            mem.WriteU32(c.V0, TMP11);
            c.RA = mem.ReadU32(c.SP + 0x008C);
            c.S2 = mem.ReadU32(c.SP + 0x0088);
            c.S1 = mem.ReadU32(c.SP + 0x0084);
            c.S0 = mem.ReadU32(c.SP + 0x0080);
            c.SP = c.SP + 0x90;
        }

        /// <summary>
        /// Steps the frame cursor of the entity in A1 through a table of 5-byte entries at A0. Byte
        /// +0x13 is the entry index and byte +0x1F the frames left; an entry whose byte 0 (its
        /// duration) is 0 restarts the table, and one with 0xFF stops it. Returns 1 while a frame
        /// counts down, 0x81 when a new entry loads, and 0 on restart or stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_rnz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            // The table offset is index·5 truncated to a byte, so index 51 gives 255 but index 52
            // wraps to 4.
            c.V0 = mem.ReadU8(c.A3 + 0x0013);
            c.A2 = 0x0000;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 0xFF;
            c.V0 = mem.ReadU8(c.A3 + 0x001F);
            // When frames are left, every table read is skipped and control goes straight to the
            // countdown at L0 with A2 = 0, returning 1.
            if (c.V0 != 0x0000) {
                c.A1 = c.T0 + c.V1;
            } else {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1 + 0x0000);
                if (c.V1 == 0x0000) {
                    c.V0 = 0x00FF;
                } else {
                    c.V0 = 0x00FF;
                    // A 0xFF duration returns 0 and leaves the index and counter untouched, so
                    // each later call stops here again.
                    if (c.V1 != c.V0) {
                        c.A2 = 0x0080;
                    } else {
                        c.A2 = 0x0080;
                        c.V0 = 0x0000;
                        goto L1;
                    }
                    // Loading a new entry: h1 = b1|b2<<8 and h2 = b3|b4<<8. The fields become
                    // +0x0C = h1, +0x18 = h1+b3, +0x24 = h1+(b4<<8) and +0x30 = h1+h2. For
                    // example, bytes 3,0x10,0,2,1 give 0x10, 0x12, 0x110 and 0x112, and the count
                    // of 3 becomes 2 at L0.
                    c.V0 = mem.ReadU8(c.A1 + 0x0000);
                    c.A1 = c.A1 + 1;
                    mem.WriteU8(c.A3 + 0x001F, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 0x0000);
                    c.A0 = mem.ReadU8(c.A1 + 0x0001);
                    c.A1 = c.A1 + 2;
                    c.V0 = mem.ReadU8(c.A1 + 0x0001);
                    c.A1 = mem.ReadU8(c.A1 + 0x0000);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.SP + 0x0000, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    mem.WriteU16(c.A3 + 0x000C, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 0x0000);
                    c.A0 = mem.ReadU8(c.A3 + 0x0013);
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 0x0018, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 0x0001);
                    c.A0 = c.A0 + 0x1;
                    mem.WriteU16(c.A3 + 0x0030, (ushort)c.A1);
                    mem.WriteU8(c.A3 + 0x0013, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 0x0024, (ushort)c.V1);
                    goto L0;
                }
                // A zero duration rewinds the table: the index and counter are cleared and entry 0
                // is loaded the same way, leaving the index at 1. This path returns 0 and skips
                // the decrement, so entry 0 keeps its full count.
                mem.WriteU8(c.A3 + 0x0013, (byte)0x00);
                mem.WriteU8(c.A3 + 0x001F, (byte)0x00);
                c.V0 = mem.ReadU8(c.T0 + 0x0000);
                mem.WriteU8(c.A3 + 0x001F, (byte)c.V0);
                c.V0 = 0x0000;
                c.A1 = mem.ReadU8(c.T0 + 0x0004);
                c.A0 = mem.ReadU8(c.T0 + 0x0001);
                c.A2 = mem.ReadU8(c.T0 + 0x0003);
                c.V1 = mem.ReadU8(c.T0 + 0x0002);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.SP + 0x0000, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 0x000C, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP + 0x0000);
                c.A1 = mem.ReadU8(c.A3 + 0x0013);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 0x0018, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 0x0001);
                c.A1 = c.A1 + 0x1;
                mem.WriteU16(c.A3 + 0x0030, (ushort)c.A2);
                mem.WriteU8(c.A3 + 0x0013, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 0x0024, (ushort)c.A0);
                goto L1;
            }
            L0: ;
            // A2 is 0 or 0x80 here, so the result is 1 or 0x81; the counter then drops by one. A
            // counter loaded as 1 reaches 0, and the next call loads the following entry.
            c.V0 = c.A2 | 0x0001;
            c.V1 = mem.ReadU8(c.A3 + 0x001F);
            c.V0 = c.V0 & 0xFF;
            c.V1 = c.V1 - 0x1;
            mem.WriteU8(c.A3 + 0x001F, (byte)c.V1);
            L1: ;
            c.SP = c.SP + 0x8;
        }

        /// <summary>
        /// Walks a singly linked list from A0 by the pointer at +0x00 and returns in V0 the first
        /// node whose byte +0x2B is zero. It returns 0 when A0 is null or the list runs out, and
        /// calls Interrupts.Poll once per node visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_rnz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            if (c.A0 == 0x0000) {
                c.V0 = 0x0000;
                return;
            }
            c.V0 = 0x0000;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x002B);
                if (c.V0 == 0x0000) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0 + 0x0000);
                if (c.A0 == 0x0000) break;
                c.V0 = 0x0000;
            }
            c.V0 = 0x0000;
        }

        /// <summary>
        /// Searches for a run: returns the first node that starts A1&amp;0xFF consecutive nodes
        /// whose +0x2B is zero, or 0 if there is none. For example, with a count of 3 and flags
        /// 0,0,1,0,0,0, the run at node 0 breaks at node 2 with length 2, the scan resumes at node
        /// 3, and node 3 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_rnz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            if (c.A0 == 0x0000) {
                c.V0 = 0x0000;
                return;
            }
            c.V0 = 0x0000;
            c.T0 = c.A1 & 0xFF;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x002B);
                if (c.V0 != 0x0000) {
                    c.V1 = 0x0001;
                } else {
                    c.V1 = 0x0001;
                    // A count of 1 skips the inner walk and returns the first zero-flag node. A
                    // count of 0 can never equal the run length, which starts at 1, so the scan
                    // runs to the end and returns 0.
                    c.V0 = ((int)(c.V1) < (int)(c.T0)) ? 1u : 0u;
                    if (c.V0 == 0x0000) {
                        c.A3 = c.A0;
                    } else {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFF;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0 + 0x0000);
                            // Reaching the end of the list inside a run returns 0 at once.
                            if (c.A0 == 0x0000) {
                                c.V0 = 0x0000;
                                return;
                            }
                            c.V0 = 0x0000;
                            c.V0 = mem.ReadU8(c.A0 + 0x002B);
                            if (c.V0 != 0x0000) break;
                            c.V1 = c.V1 + 0x1;
                            c.V0 = ((int)(c.V1) < (int)(c.A2)) ? 1u : 0u;
                        } while (c.V0 != 0x0000);
                    }
                    if (c.V1 == c.T0) {
                        c.V0 = c.A3;
                        return;
                    }
                    // A0 is still on the nonzero node that ended the run, so the advance below
                    // moves past it instead of checking it again.
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0 + 0x0000);
                if (c.A0 == 0x0000) break;
                c.V0 = 0x0000;
            }
            c.V0 = 0x0000;
        }

        /// <summary>
        /// Flips byte +0x2B of head A0 between 0 and 1, then walks A1 nodes from the head. A node
        /// whose +0x2B is zero gets bit 0x08 set in its halfword at +0x32, and any other node has
        /// it cleared. The next node's +0x2B is then written as 1 after a zero-flag node and 0
        /// otherwise. Returns the node after the last one visited, or the head when A1 ≤ 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_rnz0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 0x002B);
            if (c.V0 == 0x0000) {
                c.SP = c.SP - 0x8;
                goto L1;
            }
            c.SP = c.SP - 0x8;
            mem.WriteU8(c.A0 + 0x002B, (byte)0x00);
            goto L2;
            L0: ;
            Interrupts.Poll(c, m);
            c.V0 = 0x0000;
            goto L4;
            L1: ;
            c.V0 = 0x0001;
            mem.WriteU8(c.A0 + 0x002B, (byte)c.V0);
            L2: ;
            // A1 is compared signed, so a negative count behaves like zero and only the head's
            // flag changes.
            if ((int)c.A1 <= 0) {
                c.V1 = 0x0000;
            } else {
                c.V1 = 0x0000;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 0x002B);
                    if (c.V0 == 0x0000) {
                        c.A2 = 0x0000;
                    } else {
                        c.A2 = 0x0000;
                        c.V0 = mem.ReadU16(c.A0 + 0x0032);
                        c.V0 = c.V0 & 0xFFF7;
                        goto L3;
                    }
                    c.V0 = mem.ReadU16(c.A0 + 0x0032);
                    c.A2 = 0x0001;
                    c.V0 = c.V0 | 0x0008;
                    L3: ;
                    mem.WriteU16(c.A0 + 0x0032, (ushort)c.V0);
                    // The null check comes before the count check, so when the last visited node
                    // has no successor the result is 0 even though the full count was processed.
                    c.A0 = mem.ReadU32(c.A0 + 0x0000);
                    if (c.A0 == 0x0000) {
                        c.V1 = c.V1 + 0x1;
                        goto L0;
                    }
                    c.V1 = c.V1 + 0x1;
                    c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
                    if (c.V0 == 0x0000) break;
                    // A2 is written into the next node before that node is examined, so the flags
                    // alternate along the walk. With A1 = 2 and a head flag of 1, the head becomes
                    // 0 and gets bit 0x08. The second node is set to 1 and has the bit cleared.
                    // The third node is set to 0 and returned.
                    mem.WriteU8(c.A0 + 0x002B, (byte)c.A2);
                }
                mem.WriteU8(c.A0 + 0x002B, (byte)c.A2);
            }
            c.V0 = c.A0;
            L4: ;
            c.SP = c.SP + 0x8;
        }
    }
}
