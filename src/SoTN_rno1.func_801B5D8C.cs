/*
 * Three routines drive an enemy entity and the pieces it leaves behind. Each one works on a shared
 * register context and memory image, and keeps a stack frame for the registers it preserves.
 * func_801B5FBC is a per-frame state machine keyed by the entity's step halfword at offset 44. Its
 * steps set up the entity and a linked 52-byte poly record, walk and turn toward the player,
 * attack, and finally spawn six child entities before destroying itself. During the attack it
 * calls func_801B5D8C, which builds a rotate, translate and scale matrix and projects four fixed
 * vertices into that poly record. RNO1_EntityBladeSoldierDeathParts reads the per-child fields
 * that the spawn loop writes.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rno1 {
    /// <summary>
    /// Computes the screen positions of a quad for the object named by the global pointer read
    /// below. The quad spins and grows over successive frames, and the result is written into the
    /// poly record at its offset 124.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B5D8C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The same global word is read again after each call, because the callees may change it;
        // offsets 2, 6, 20, 124 and 136 to 142 below are fields of the object it points to.
        c.A3 = 0x80070000;
        c.A3 = mem.ReadU32(c.A3 - 15432);
        // Allocates a 128-byte frame. RA, S1 and S0 are saved at its top, the matrix scratch sits
        // at 48 to 95, and the rotation vector sits at 96.
        c.SP = c.SP - 128;
        mem.WriteU32(c.SP + 120, c.RA);
        mem.WriteU32(c.SP + 116, c.S1);
        mem.WriteU32(c.SP + 112, c.S0);
        c.A1 = 0x801A0000;
        c.A1 = c.A1 + 24028;
        // Copies 8 bytes from a fixed data address to SP+96 with unaligned left/right word pairs,
        // so the source needs no 4-byte alignment; RotMatrix later reads this copy as its rotation
        // vector.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft(c.SP + 99, c.V0);
        mem.WriteWordRight(c.SP + 96, c.V0);
        mem.WriteWordLeft(c.SP + 103, c.V1);
        mem.WriteWordRight(c.SP + 100, c.V1);
        // The byte at offset 136 selects a phase: 0 initialises the poly and advances to 1, 1
        // grows the spin and scale every frame, and any other value draws with the current values
        // only.
        c.V1 = mem.ReadU8(c.A3 + 136);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else
        {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L_801B5E90;
            }
            goto L_801B5E18;
        }
        // First-phase setup: the scale halfword at 140 starts from 0, so the quad begins
        // collapsed. The three colour bytes at poly offsets 4 to 6 are set to 192.
        c.A2 = mem.ReadU32(c.A3 + 124);
        c.V0 = 192;
        mem.WriteU16(c.A3 + 140, (ushort)(0));
        mem.WriteU8(c.A2 + 6, (byte)(c.V0));
        mem.WriteU8(c.A2 + 5, (byte)(c.V0));
        mem.WriteU8(c.A2 + 4, (byte)(c.V0));
        // The colour word at poly offset 4, including the byte at 7 left untouched, is copied to
        // offsets 16, 28 and 40, so all four vertices share one colour.
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 4);
        c.A1 = mem.ReadU32(c.A2 + 4);
        c.V0 = 55;
        mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
        mem.WriteU32(c.A2 + 16, c.V1);
        mem.WriteU32(c.A2 + 28, c.A0);
        mem.WriteU32(c.A2 + 40, c.A1);
        // Sets the phase byte to 1 through a fresh read of the global pointer, so the growth
        // branch runs from the next call on.
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.V0 = 1;
        mem.WriteU8(c.V1 + 136, (byte)(c.V0));
        goto L_801B5E90;
L_801B5E18:
        c.V0 = mem.ReadU16(c.A3 + 142);
        c.V1 = mem.ReadU16(c.A3 + 140);
        c.V0 = c.V0 + 256;
        c.V1 = c.V1 + 512;
        mem.WriteU16(c.A3 + 142, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 140, (ushort)(c.V1));
L_801B5E90:
        c.A0 = 512;
        c.RA = 0x801B5E58;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        // The screen offset is the object's X at offset 2, moved 10 toward the side given by the
        // flag at 20 (+10 when set, -10 when clear), and its Y at offset 6 minus 2. For example, X
        // 100 with the flag set gives an offset of 110.
        c.A0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
        c.V1 = mem.ReadU16(c.V0 + 20);
        c.A1 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
        if (c.V1 != 0) {
            c.A0 = c.A0 + 10;
        } else
        {
            goto L_801B5F04;
        }
        goto L_801B5F10;
L_801B5F04:
        c.A0 = c.A0 - 10;
L_801B5F10:
        c.A1 = c.A1 - 2;
        c.RA = 0x801B5E8C;
        SoTN_main.SetGeomOffset(c, m);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        // Builds three angles at SP+40: X is 0, Y is -736 (4294966560 as unsigned) when the flag
        // at 20 is set and +736 otherwise, and Z is the spinning angle at 142.
        mem.WriteU16(c.SP + 40, (ushort)(0));
        c.V0 = mem.ReadU16(c.V0 + 20);
        if (c.V0 != 0) {
            c.V0 = 4294966560U;
            goto L_801B5F50;
        }
        c.V0 = 4294966560U;
        c.V0 = 736;
L_801B5F50:
        mem.WriteU16(c.SP + 42, (ushort)(c.V0));
        // S0 points to the matrix at SP+64 for the whole chain. RotMatrix fills it from the copied
        // vector, then RotMatrixZ and RotMatrixY apply the angles at SP+44 and SP+42 to it in that
        // order.
        c.A0 = c.SP + 96;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.S0 = c.SP + 64;
        c.V0 = mem.ReadU16(c.V0 + 142);
        c.A1 = c.S0;
        mem.WriteU16(c.SP + 44, (ushort)(c.V0));
        c.RA = 0x801B5ED0;
        SoTN_main.RotMatrix(c, m);
        c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 44);
        c.A1 = c.S0;
        c.RA = 0x801B5EDC;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 42);
        c.A1 = c.S0;
        c.RA = 0x801B5EE8;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = c.S0;
        // The translation vector at SP+48 is (0, 0, 512), which places the quad at the projection
        // distance.
        c.S1 = c.SP + 48;
        c.A1 = c.S1;
        c.V0 = 512;
        mem.WriteU32(c.SP + 48, 0U);
        mem.WriteU32(c.SP + 52, 0U);
        mem.WriteU32(c.SP + 56, c.V0);
        c.RA = 0x801B5F08;
        SoTN_main.TransMatrix(c, m);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.A0 = c.S0;
        // Reuses SP+48 as the scale vector (s, s, 4096), where s is the sign-extended growth value
        // and 4096 is unity in the 4.12 fixed point these routines use. Only X and Y scale: s =
        // 2048 halves the quad, and s = 0 collapses it.
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V1 + 140);
        c.A1 = c.S1;
        mem.WriteU32(c.SP + 48, c.V0);
        c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 + 140);
        c.V0 = 4096;
        mem.WriteU32(c.SP + 56, c.V0);
        mem.WriteU32(c.SP + 52, c.V1);
        c.RA = 0x801B5F34;
        SoTN_main.ScaleMatrix(c, m);
        // Loads the finished matrix into the rotation and translation registers; both must be
        // loaded before RotTransPers4 runs.
        c.A0 = c.S0;
        c.RA = 0x801B5F3C;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801B5F44;
        SoTN_main.SetTransMatrix(c, m);
        // Passes RotTransPers4 four source vertices 8 bytes apart, plus stack arguments at SP+16
        // to SP+36. These give output addresses in the poly at offsets 8, 20, 32 and 44 (12 bytes
        // apart), then SP+104 and SP+108 for its two extra outputs.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7788;
        c.A1 = 0x80180000;
        c.A1 = c.A1 + 7796;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A3 = 0x80180000;
        c.A3 = c.A3 + 7812;
        c.A2 = mem.ReadU32(c.V0 + 124);
        c.V0 = c.SP + 104;
        mem.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 108;
        mem.WriteU32(c.SP + 36, c.V0);
        c.V0 = c.A2 + 8;
        mem.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.A2 + 20;
        mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.A2 + 32;
        mem.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.A2 + 44;
        c.A2 = 0x80180000;
        c.A2 = c.A2 + 7804;
        mem.WriteU32(c.SP + 28, c.V0);
        c.RA = 0x801B5FA4;
        SoTN_main.RotTransPers4(c, m);
        // Restores RA, S1 and S0 and releases the frame so the caller's registers are unchanged.
        c.RA = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 128;
        return;
    }

    /// <summary>
    /// Runs one frame of the entity passed in A0, kept in S1 throughout. It chooses its work from
    /// the step halfword at offset 44 and, with S0 and S2 to S5, saves six callee registers in a
    /// 48-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B5FBC(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // When bit 256 of the flags word at offset 52 is set, func_801AD044 is called with 8
        // before the step is examined.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.A0 = 8;
            c.RA = 0x801B5FFC;
            func_801AD044(c, m);
        }
        // Steps 0 to 8 look up a code address in a word table (step times 4) and branch to the
        // matching block. Steps of 9 or more skip all work and go straight to the epilogue.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)((c.V1 < 9U) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 24036);
            uint t_3 = c.V0;
            if (t_3 <= 0x801B616C) {
                if (t_3 <= 0x801B60FC) {
                    if (t_3 == 0x801B6028) {
                        goto L_801B6028;
                    } else
                    if (t_3 == 0x801B60FC) {
                        goto L_801B60FC;
                    }
                } else
                {
                    if (t_3 == 0x801B6124) {
                        goto L_801B6124;
                    } else
                    if (t_3 == 0x801B616C) {
                        goto L_801B616C;
                    }
                }
            } else
            if (t_3 <= 0x801B624C) {
                if (t_3 == 0x801B61D4) {
                    goto L_801B61D4;
                } else
                if (t_3 == 0x801B624C) {
                    goto L_801B624C;
                }
            } else
            {
                if (t_3 == 0x801B6290) {
                    goto L_801B6290;
                } else
                if (t_3 == 0x801B638C) {
                    goto L_801B638C;
                } else
                if (t_3 == 0x801B647C) {
                    goto L_801B647C;
                }
            }
            // A table entry that matches none of the known blocks is called indirectly, and the
            // routine returns without running the epilogue here.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
// Step 0 runs InitializeEntity with the table at 1828, sets offset 129 to 80, and asks a function
// pointer from a global for a poly slot. A result of -1 (after sign-extending 16 bits) destroys
// the entity at once.
L_801B6028:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1828;
            c.RA = 0x801B6038;
            RNO1_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 80;
            mem.WriteU8(c.S1 + 129, (byte)(c.V0));
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x801B6058;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295U;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto L_801B6474;
            }
            // Indexes 52-byte records: (A1*2 + A1)*4 + A1 = 13*A1, and times 4 gives 52*A1, so
            // slot 3 lands 156 bytes past the table base.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // The slot index goes to offset 100 and its address to 124; func_801B5D8C and the
            // later steps reach the poly through offset 124.
            mem.WriteU32(c.S1 + 100, c.A1);
            mem.WriteU32(c.S1 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52, c.V0);
            c.RA = 0x801B60A8;
            RNO1_UnkPolyFunc2(c, m);
            c.V0 = 18;
            mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
            c.V0 = 534;
            mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
            c.V0 = 192;
            mem.WriteU8(c.S0 + 36, (byte)(c.V0));
            mem.WriteU8(c.S0 + 12, (byte)(c.V0));
            c.V0 = 255;
            mem.WriteU8(c.S0 + 48, (byte)(c.V0));
            mem.WriteU8(c.S0 + 24, (byte)(c.V0));
            c.V0 = 64;
            mem.WriteU8(c.S0 + 25, (byte)0);
            mem.WriteU8(c.S0 + 13, (byte)0);
            mem.WriteU8(c.S0 + 49, (byte)(c.V0));
            mem.WriteU8(c.S0 + 37, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V1 = 8;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            // The poly's halfword at 38 is set one above the entity's value at 36.
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
            goto L_801B647C;
// Step 1 asks the collision helper (table at 7440) for a result, and a nonzero result calls
// func_801AD044 with 2.
L_801B60FC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7440;
            c.RA = 0x801B610C;
            RNO1_UnkCollisionFunc3(c, m);
            if (c.V0 == 0) {
                goto L_801B647C;
            }
            c.A0 = 2;
            c.RA = 0x801B611C;
            func_801AD044(c, m);
            goto L_801B647C;
// Step 2: the fixed call's low bit, inverted, becomes the facing flag at offset 20. The entity
// then animates, and func_801AD044(4) is called once the horizontal player distance drops below
// 112.
L_801B6124:
            c.RA = 0x801B612C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238644);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7520;
            c.A1 = c.S1;
            c.RA = 0x801B6148;
            RNO1_AnimateEntity(c, m);
            c.RA = 0x801B6150;
            RNO1_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)(((int)c.V0 < 112) ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801B647C;
            }
            c.A0 = 4;
            c.RA = 0x801B6164;
            func_801AD044(c, m);
            goto L_801B647C;
// Step 3: facing is refreshed only when the animation returns 0. The X speed at 8 becomes +32768
// when the byte copy at 128 is set and -32768 (4294934528 unsigned) otherwise.
L_801B616C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7464;
            c.A1 = c.S1;
            c.RA = 0x801B617C;
            RNO1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801B618C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238644);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU8(c.S1 + 20);
            mem.WriteU8(c.S1 + 128, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 32768U;
            } else
            {
                c.V0 = 32768U;
                c.V0 = 4294934528U;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801B61C0;
            RNO1_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)(((int)c.V0 < 76) ? 1 : 0);
            // A distance of 76 or more leaves the step unchanged; a smaller one stores step 4
            // directly.
            if (c.V0 == 0) {
                c.V0 = 4;
                goto L_801B623C;
            }
            c.V0 = 4;
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L_801B623C;
// Step 4 matches step 3 but inverts the facing copy, so it moves away from the side step 3 walks
// toward.
L_801B61D4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7480;
            c.A1 = c.S1;
            c.RA = 0x801B61E4;
            RNO1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801B61F4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238644);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU8(c.S1 + 20);
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(c.S1 + 128, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 32768U;
            } else
            {
                c.V0 = 32768U;
                c.V0 = 4294934528U;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801B622C;
            RNO1_GetDistanceToPlayerX(c, m);
            // Here a distance of 93 or more switches back to step 3, and a closer one stays in
            // step 4.
            c.V0 = (uint)(((int)c.V0 < 93) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 3;
            } else
            {
                c.V0 = 3;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            }
// Both walking steps end with func_801B5CEC after the speed and step are set.
L_801B623C:
            c.RA = 0x801B6244;
            func_801B5CEC(c, m);
            goto L_801B647C;
// Step 5: at animation end it clears offset 136 (the phase byte func_801B5D8C reads) and calls
// func_801AD044 with 7. Sound 1556 plays whenever the value at 80 equals 2.
L_801B624C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7532;
            c.A1 = c.S1;
            c.RA = 0x801B625C;
            RNO1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                mem.WriteU8(c.S1 + 136, (byte)0);
                c.A0 = 7;
                c.RA = 0x801B6270;
                func_801AD044(c, m);
            }
            c.V1 = mem.ReadU32(c.S1 + 80);
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L_801B647C;
            }
            c.A0 = 1556;
            c.RA = 0x801B6288;
            RNO1_PlaySfxPositional(c, m);
            goto L_801B647C;
// Step 6 keeps a substep at offset 46. Substep 0 creates a child (34) in the embedded slot at
// S1+188 and advances, substep 1 makes a fixed call on the poly with 5, and later substeps only
// draw.
L_801B6290:
            c.V1 = mem.ReadU16(c.S1 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else
            {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_801B632C;
                }
                goto L_801B6320;
            }
            c.S0 = c.S1 + 188;
            c.A0 = 34;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B62C4;
            RNO1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                // Offset 190 is the child's X (S0 + 2): it is moved 10 toward the facing side, its
                // Y at S0+6 is raised by 4, and the child copies the facing flag.
                c.V0 = mem.ReadU16(c.S1 + 190);
                c.V0 = c.V0 + 10;
            } else
            {
                c.V0 = mem.ReadU16(c.S1 + 190);
                c.V0 = c.V0 - 10;
            }
            mem.WriteU16(c.S1 + 190, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 20);
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
            goto L_801B632C;
L_801B6320:
            c.A0 = mem.ReadU32(c.S1 + 124);
            c.A1 = 5;
            c.RA = 0x801B632C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149282672);
L_801B632C:
            c.RA = 0x801B6334;
            func_801B5D8C(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7600;
            c.A1 = c.S1;
            c.RA = 0x801B6344;
            RNO1_AnimateEntity(c, m);
            // Once the animation at 7600 ends, the poly field at 50 becomes 8 and the counter byte
            // at 130 is bumped. Its low 3 bits choose from an 8-byte table, so a counter of 7
            // becomes 8 and wraps to entry 0; the chosen byte goes to 129.
            if (c.V0 != 0) {
                c.V0 = 8;
                goto L_801B647C;
            }
            c.V0 = 8;
            c.S0 = mem.ReadU32(c.S1 + 124);
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 130);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S1 + 130, (byte)(c.V0));
            c.V0 = c.V0 & 7;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 7768);
            c.A0 = 4;
            mem.WriteU8(c.S1 + 129, (byte)(c.V0));
            c.RA = 0x801B6384;
            func_801AD044(c, m);
            goto L_801B647C;
// Step 7 spawns up to six children, one per loop pass. S2 is the index, S3 steps through a
// halfword X-offset table, and S4 through a halfword Y-offset table, each by 2.
L_801B638C:
            c.S2 = 0;
            c.S5 = 0x80080000;
            c.S5 = c.S5 - 10152;
            c.S4 = 0;
            c.S3 = 0x80180000;
            c.S3 = c.S3 + 7736;
L_801B63A4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016;
            c.RA = 0x801B63B0;
            // Searches the entity range S5 to S5+6016 for a free slot; a null result ends the loop
            // early but still plays the sound and destroys this entity.
            RNO1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 36;
                goto L_801B646C;
            }
            c.A0 = 36;
            c.A1 = c.S0;
            c.RA = 0x801B63C4;
            RNO1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 20);
            // Each child gets its index at 48, the parent's facing at 20, and a timer byte at 131
            // from a byte table. These are the offsets RNO1_EntityBladeSoldierDeathParts reads.
            mem.WriteU16(c.S0 + 48, (ushort)(c.S2));
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.At = 0x80180000;
            c.At = c.At + c.S2;
            c.V0 = mem.ReadU8(c.At + 7664);
            mem.WriteU8(c.S0 + 131, (byte)(c.V0));
            // The X offset is subtracted when facing is set and added otherwise, mirroring the
            // pattern; the Y offset is always added.
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = mem.ReadU16(c.S3);
                c.V0 = c.V0 - c.V1;
            } else
            {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = mem.ReadU16(c.S3);
                c.V0 = c.V0 + c.V1;
            }
            mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.At = 0x80180000;
            c.At = c.At + c.S4;
            c.V1 = mem.ReadU16(c.At + 7752);
            c.S4 = c.S4 + 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.S2 << 2;
            mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // X and Y speeds at 8 and 12 come from word tables indexed by 4 times the index.
            c.V0 = mem.ReadU32(c.At + 7672);
            mem.WriteU32(c.S0 + 8, c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 7704);
            c.S2 = c.S2 + 1;
            mem.WriteU32(c.S0 + 12, c.V0);
            // Loops while fewer than six children have been made; S3 is advanced on both exits, so
            // its final value is the same either way.
            c.V0 = (uint)(((int)c.S2 < 6) ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 = c.S3 + 2;
                goto L_801B63A4;
            }
            c.S3 = c.S3 + 2;
L_801B646C:
            c.A0 = 1578;
            c.RA = 0x801B6474;
            RNO1_PlaySfxPositional(c, m);
// Every path here destroys this entity, including the failed slot request in step 0, which skips
// the sound.
L_801B6474:
            c.A0 = c.S1;
            c.RA = 0x801B647C;
            DestroyEntity_rno1(c, m);
        }
L_801B647C:
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
        return;
    }

    /// <summary>
    /// Advances one child piece passed in A0 (kept in S0). Step 0 sets it up; any nonzero step
    /// counts down its timer and moves it until the timer reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityBladeSoldierDeathParts(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 != 0) {
            // Decrements the timer at 131 as a byte, so a timer of 1 ends now, while a timer of 0
            // wraps to 255 and runs 255 more frames.
            c.V0 = mem.ReadU8(c.S0 + 131);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 131, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 == 0) {
                c.V0 = 2;
            } else
            {
                c.V0 = 2;
                // Adds a per-index halfword from a table (index times 2) to offset 30 each frame,
                // then makes a fixed call and calls func_801AC7B8.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = mem.ReadU16(c.S0 + 30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 7648);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 30, (ushort)(c.V1));
                c.RA = 0x801B6508;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238760);
                c.RA = 0x801B6510;
                func_801AC7B8(c, m);
                goto L_801B6788;
            }
            // When the timer expires, offset 38 is set to 2, a code address is stored at 40, and
            // both the index at 48 and the step at 44 are cleared.
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
            c.V0 = 0x801B0000;
            c.V0 = c.V0 - 6504;
            mem.WriteU32(c.S0 + 40, c.V0);
            mem.WriteU16(c.S0 + 48, (ushort)(0));
            mem.WriteU16(c.S0 + 44, (ushort)(0));
        } else
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1828;
            c.RA = 0x801B6544;
            RNO1_InitializeEntity(c, m);
            // Setup ORs 0xC0202000 into the flags word at 52, sets offset 25 to 4 and 60 to 0, and
            // stores the index plus 29 at offset 86.
            c.A0 = 3223322624U;
            c.A0 = c.A0 | 8192;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 4;
            mem.WriteU8(c.S0 + 25, (byte)(c.V1));
            c.V1 = mem.ReadU16(c.S0 + 20);
            c.V0 = c.V0 | c.A0;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            mem.WriteU16(c.S0 + 60, (ushort)(0));
            c.V0 = c.V0 + 29;
            // With the facing flag set, the X speed at 8 is negated (two's complement), so +0x8000
            // becomes -0x8000 and the piece flies to the other side.
            if (c.V1 == 0) {
                mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
            } else
            {
                mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.S0 + 8);
                c.V0 = 0U - c.V0;
                mem.WriteU32(c.S0 + 8, c.V0);
            }
        }
L_801B6788:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
}
