/*
 * Drives one entity through a small step machine kept in its u16 at 0x2C: step 0 obtains a list
 * index from an indirect call and sets up the linked nodes at that index, step 1 moves the entity
 * along the angle at 0x7C while probing for collisions, step 2 counts 0x7E down and then destroys
 * the entity, and every other path ends by updating the node list. The two ReboundStone helpers
 * reflect the angle at 0x7C of the structure named by the pointer at 0x80070000 - 0x3C48, and on
 * the first reflection they find with 0x82 at zero they raise 0x80 and 0x82. The main routine
 * clears its entity's 0x82 on entry, lets the probes call those helpers, then reads 0x82 back to
 * decide whether a hit occurred. The u16 at 0x80 serves both as a bounce count and as the index of
 * the node that follows the entity. Arguments and results pass through CpuContext registers and
 * memory reached through PSMemory, with the argument in A0 and results in V0.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo4
{

    // Patch for bo4:EntitySubwpnReboundStone
    #region EntitySubwpnReboundStone
    
    // Decomp for bo4:ReboundStoneBounce1
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce1_bo4(CpuContext c, IMemory m) {
        // Reflects the angle: the new 0x7C is 2*A0 - old 0x7C, truncated to 16 bits, and the shift
        // pair first sign-extends A0 from its low 16 bits and doubles it. Example: A0 = 0x800 and
        // 0x7C = 0x980 give 0x1000 - 0x980 = 0x680; A0 = 0x400 with the same angle gives 0x800 -
        // 0x980, stored as 0xFE80.
        PSMemory ps = (PSMemory)m;
        c.A0 = (c.A0 << 16);
        c.A1 = 0x80070000;
        // The structure changed here is whatever the word at 0x80070000 - 0x3C48 points to; no
        // argument selects it.
        c.A1 = ps.ReadU32(c.A1 - 0x3C48);
        c.A0 = (uint)(int)(((int)c.A0) >> 15);
        c.V0 = ps.ReadU16(c.A1 + 0x7C);
        c.V1 = (uint)(short)ps.ReadU16(c.A1 + 0x82);
        c.A0 = (uint)(c.A0 - c.V0);
        // The reflected angle is written on both branches. Only when 0x82 is still zero are 0x80
        // and 0x82 also incremented, so repeated calls keep reflecting but add to the count only
        // while 0x82 is zero.
        if (c.V1 == 0) goto lbl_800C5678;
        ps.WriteU16(c.A1 + 0x7C, (ushort)c.A0);
        goto lbl_800C5698;
    lbl_800C5678:
        ps.WriteU16(c.A1 + 0x7C, (ushort)c.A0);
        c.V0 = ps.ReadU16(c.A1 + 0x80);
        c.V1 = ps.ReadU16(c.A1 + 0x82);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        ps.WriteU16(c.A1 + 0x80, (ushort)c.V0);
        ps.WriteU16(c.A1 + 0x82, (ushort)c.V1);
    lbl_800C5698:
        return;
    }

    // Decomp for bo4:ReboundStoneBounce2
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce2_bo4(CpuContext c, IMemory m) {
        // Same reflection as ReboundStoneBounce1_bo4, except that the whole update, angle
        // included, is skipped when 0x82 is already nonzero. A Bounce1 call that has already
        // raised 0x82 therefore turns every later Bounce2 call into a no-op until 0x82 is cleared
        // again.
        PSMemory ps = (PSMemory)m;
        c.A2 = 0x80070000;
        c.A2 = ps.ReadU32(c.A2 - 0x3C48);
        c.V0 = (uint)(short)ps.ReadU16(c.A2 + 0x82);
        if (c.V0 != 0) goto lbl_800C5748;
        c.V1 = c.A0;
        c.V0 = (c.V1 << 16);
        c.V0 = (uint)(int)(((int)c.V0) >> 15);
        c.A0 = ps.ReadU16(c.A2 + 0x80);
        c.A1 = ps.ReadU16(c.A2 + 0x82);
        c.V1 = ps.ReadU16(c.A2 + 0x7C);
        c.A0 = c.A0 + 1;
        c.A1 = c.A1 + 1;
        c.V0 = (uint)(c.V0 - c.V1);
        ps.WriteU16(c.A2 + 0x7C, (ushort)c.V0);
        ps.WriteU16(c.A2 + 0x80, (ushort)c.A0);
        ps.WriteU16(c.A2 + 0x82, (ushort)c.A1);
        goto lbl_800C5758;
    lbl_800C5748:
        c.V1 = c.A0;
    lbl_800C5758:
        return;
    }

    // Decomp for bo4:EntitySubwpnReboundStone
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_EntitySubwpnReboundStone(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // Reserves a 0x68-byte frame: S0-S7, FP and RA are stored at 0x40-0x64 and restored before
        // returning, and SP+0x10 holds the output word written by the collision probes.
        c.SP -= 0x68;
        ps.WriteU32((uint)(c.SP + 0x44), c.S1);
        // S1 holds the entity pointer for the whole routine.
        c.S1 = c.A0;
        ps.WriteU32((uint)(c.SP + 0x64), c.RA);
        ps.WriteU32((uint)(c.SP + 0x60), c.FP);
        ps.WriteU32((uint)(c.SP + 0x5C), c.S7);
        ps.WriteU32((uint)(c.SP + 0x58), c.S6);
        ps.WriteU32((uint)(c.SP + 0x54), c.S5);
        ps.WriteU32((uint)(c.SP + 0x50), c.S4);
        ps.WriteU32((uint)(c.SP + 0x4C), c.S3);
        ps.WriteU32((uint)(c.SP + 0x48), c.S2);
        ps.WriteU32((uint)(c.SP + 0x40), c.S0);
        // Dispatches on the u16 step at 0x2C: 1 moves, 0 initialises, 2 fades, and any other value
        // only runs the node update at lbl_trail. 0x82 is cleared on every path, so step 1 can
        // later read a nonzero 0x82 as a hit that happened during this call.
        c.V1 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            ps.WriteU16(c.S1 + 0x82, (ushort)0);
        } else {
            ps.WriteU16(c.S1 + 0x82, (ushort)0);
            c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S2 = 0;
                    goto lbl_init;
                }
                c.S2 = 0;
                goto lbl_trail;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.S2 = 0;
                goto lbl_fade;
            }
            c.S2 = 0;
            goto lbl_trail;
        lbl_init:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x41C);
            c.RA = 0x801D0E60;
            InitializeEntity_bo4(c, m);
            c.V0 = 0x801D0000;
            c.V0 = ps.ReadU32(c.V0 + 0x4D7C);
            // When bit 0x4000 of the word at 0x801D4D7C is set, the signed u16 at 0x40 is halved
            // and rounded toward zero: the sign bit is added before the arithmetic shift, so -5
            // becomes -4 >> 1 = -2 and 5 becomes 2.
            c.V0 = c.V0 & 0x4000;
            if (c.V0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.V0 = ps.ReadU16(c.S1 + 0x40);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)(int)(((int)c.V0) >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)(int)(((int)c.V1) >> 1);
                ps.WriteU16(c.S1 + 0x40, (ushort)c.V1);
            }
            // Indirect call through the pointer at 0x80040000 - 0x3848 with A0 = 2 and A1 = 8. The
            // result, sign-extended from 16 bits, is stored at 0x64 as the node list index, and -1
            // sends the entity straight to destruction without touching any nodes.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x8;
            c.RA = 0x801D0EAC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)(int)(((int)c.V0) >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                ps.WriteU32(c.S1 + 0x64, c.V0);
                goto lbl_destroy;
            }
            ps.WriteU32(c.S1 + 0x64, c.V0);
            c.S2 = 0;
            c.A0 = ps.ReadU16(c.S1 + 0x06);
            c.FP = ps.ReadU16(c.S1 + 0x02);
            c.V1 = ps.ReadU32(c.S1 + 0x64);
            // The entity's 0x06 is lowered by 12, and that value together with 0x02 becomes both
            // end points of every node.
            c.A0 = (uint)(c.A0 - 0xC);
            c.S7 = c.A0;
            // The node list address is index * 0x34 + 0x80086FEC, built from shifts: ((i*3)*4 +
            // i)*4 = 52*i. Index 3 gives 0x9C, so the list starts at 0x80087088. The fade and
            // trail code use the same formula.
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 0x6FEC);
            c.A1 = (uint)(c.V0 + c.V1);
            if (c.A1 == 0) {
                ps.WriteU16(c.S1 + 0x06, (ushort)c.A0);
            } else {
                ps.WriteU16(c.S1 + 0x06, (ushort)c.A0);
                c.A0 = 0xFF;
                c.V1 = 0x7F;
                c.T1 = 0x80070000;
                c.T1 = (uint)(c.T1 + 0x62FC);
                c.T0 = 0x33;
                c.A3 = 0x3B;
                c.A2 = 0x14;
                // Walks the list through each node's first word until that word is zero. Every
                // node gets bytes 0x10/0x04 = 0xFF, bytes 0x11/0x05 = 0x7F, 0x26 = the u16 at
                // 0x800762FC plus 2, and a 0x30 countdown of 0x14. Interrupts.Poll is called on
                // every pass, as it is in each loop of this routine.
                while (true) {
                    Interrupts.Poll(c, m);
                    ps.WriteU8(c.A1 + 0x10, (byte)c.A0);
                    ps.WriteU8(c.A1 + 0x04, (byte)c.A0);
                    ps.WriteU8(c.A1 + 0x11, (byte)c.V1);
                    ps.WriteU8(c.A1 + 0x05, (byte)c.V1);
                    c.V0 = ps.ReadU16(c.T1);
                    ps.WriteU16(c.A1 + 0x32, (ushort)c.T0);
                    c.V0 = c.V0 + 2;
                    // The first node gets 0x32 = 0x33, which has bit 8 clear. Every later node
                    // gets 0x3B, which has bit 8 set, so the trail code skips their countdown and
                    // fade until that bit is cleared.
                    if (c.S2 == 0) {
                        ps.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                    } else {
                        ps.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                        ps.WriteU16(c.A1 + 0x32, (ushort)c.A3);
                    }
                    ps.WriteU16(c.A1 + 0x14, (ushort)c.FP);
                    ps.WriteU16(c.A1 + 0x08, (ushort)c.FP);
                    ps.WriteU16(c.A1 + 0x16, (ushort)c.S7);
                    ps.WriteU16(c.A1 + 0x0A, (ushort)c.S7);
                    ps.WriteU16(c.A1 + 0x30, (ushort)c.A2);
                    c.A1 = ps.ReadU32(c.A1);
                    if (c.A1 == 0) {
                        break;
                    }
                    c.S2 = (uint)(c.S2 + 1);
                }
                c.S2 = (uint)(c.S2 + 1);
            }
            // Sets bits 0x18800000 in the flag word at 0x34. Step 1 tests bit 0x100 of this same
            // word.
            c.V0 = ps.ReadU32(c.S1 + 0x34);
            c.V1 = 0x18800000;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x62FC);
            c.V0 = (uint)(c.V0 + 2);
            // The entity's 0x24 receives the same value given to each node's 0x26.
            ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = 0x80070000;
            // The base angle is 0x980 when the u16 at 0x800762EC is nonzero, otherwise 0xE80.
            c.V0 = ps.ReadU16(c.V0 + 0x62EC);
            if (c.V0 != 0) {
                c.V0 = 0x980;
            } else {
                c.V0 = 0x980;
                c.V0 = 0xE80;
            }
            ps.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
            c.RA = 0x801D0FAC;
            // The low 7 bits of rand spread the angle: angle = base - 0x40 + (0..0x7F), so 0x980
            // becomes a value from 0x940 to 0x9BF. 0x7E is set to 0x40 for the later countdown,
            // and the step becomes 1.
            SoTN_main.rand(c, m);
            c.V1 = 0x40;
            c.A0 = 1;
            ps.WriteU16(c.S1 + 0x7E, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 0x7C);
            c.V0 = (uint)(c.V0 & 0x7F);
            ps.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
            c.V1 = (uint)(c.V1 - 0x40);
            c.V1 = (uint)(c.V1 + c.V0);
            ps.WriteU16(c.S1 + 0x7C, (ushort)c.V1);
            // Indirect call through the pointer at 0x80040000 - 0x3824 with A0 = 0x60C. Each hit
            // later calls the same pointer with 0x6A4.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x60C;
            c.RA = 0x801D0FE4;
            Dispatcher.Call(c, m, c.V0);
            c.S2 = 0;
            goto lbl_trail;
        }
        // Step 1. When bit 0x100 of the flags is set, the routine calls
        // BO4_CreateEntFactoryFromEntity(entity, 0xA, 0), calls the 0x3824 pointer with 0x6A4, and
        // switches to step 2 without moving the entity.
        c.V0 = ps.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.A1 = 0xA;
            c.A2 = 0;
            c.RA = 0x801D100C;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6A4;
            c.RA = 0x801D1020;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2;
            goto lbl_setStep;
        }
        // FP and S7 keep the position from before this call's move; the trail code pins a node
        // there when a hit occurs.
        c.FP = ps.ReadU16(c.S1 + 0x02);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x7C);
        c.S7 = ps.ReadU16(c.S1 + 0x06);
        c.S2 = 0;
        c.RA = 0x801D103C;
        // Per-probe steps: S4 = rcos(angle) << 4 for x and S3 = -(rsin(angle)) << 4 for y. Both
        // are added to full 32-bit position words, whose upper 16 bits serve as the probe
        // coordinates.
        SoTN_main.rcos(c, m);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x7C);
        c.S4 = (uint)(c.V0 << 4);
        c.RA = 0x801D1048;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(0 - c.V0);
        c.S3 = (uint)(c.V0 << 4);
        // S6 and S5 are local copies of the x and y words. The probes advance these copies, but
        // only the code at lbl_advance writes the entity's position.
        c.S6 = ps.ReadU32(c.S1);
        c.S5 = ps.ReadU32(c.S1 + 0x04);
        // Runs up to six sub-steps. Each one probes the next y with the current x, then the next x
        // with the current y, and the loop stops early once 0x82 turns nonzero.
        while (true) {
            Interrupts.Poll(c, m);
            // Probe call through the pointer at 0x80040000 - 0x3844 with (x >> 16, (y + S3) >> 16,
            // SP+0x10, 0). Bit 1 of the word written at SP+0x10 marks a collision, and its bits
            // 0xF800 select which reflection applies.
            c.A0 = (uint)(int)(((int)c.S6) >> 16);
            c.A1 = (uint)(c.S5 + c.S3);
            c.A1 = (uint)(int)(((int)c.A1) >> 16);
            c.A2 = (uint)(c.SP + 0x10);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801D107C;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = ps.ReadU32(c.SP + 0x10);
            c.V0 = (uint)(c.V1 & 1);
            if (c.V0 == 0) {
                c.A0 = (uint)(c.S6 + c.S4);
            } else {
                c.A0 = (uint)(c.S6 + c.S4);
                // For positive S3, ReboundStoneBounce1_bo4 runs with 0x800 unless S0 is nonzero
                // with bit 0x800 clear. The exact S0 values 0x8000, 0x9000, 0xA000, 0xC000, 0xD000
                // and 0xE000 then call Bounce2 with 0x200, 0x12E, 0xA0, 0x600, 0x6D2 and 0x760.
                // None of those six values has bit 0x800 set, so each collision takes only one
                // path. Example: S0 = 0x9000 turns angle 0x980 into 0x25C - 0x980 = 0xF8DC.
                if (((int)c.S3) <= 0) {
                    c.S0 = (uint)(c.V1 & 0xF800);
                } else {
                    c.S0 = (uint)(c.V1 & 0xF800);
                    if (c.S0 == 0) {
                        c.V0 = (uint)(c.V1 & 0x800);
                    } else {
                        c.V0 = (uint)(c.V1 & 0x800);
                        if (c.V0 == 0) {
                            c.T2 = 0x8000;
                            goto lbl_downBounceDone;
                        }
                        c.T2 = 0x8000;
                    }
                    c.A0 = 0x800;
                    c.RA = 0x801D10B0;
                    ReboundStoneBounce1_bo4(c, m);
                    c.T2 = 0x8000;
                lbl_downBounceDone:
                    if (c.S0 != c.T2) {
                        c.V0 = 0x9000;
                    } else {
                        c.V0 = 0x9000;
                        c.A0 = 0x200;
                        c.RA = 0x801D10C4;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x9000;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0xA000;
                    } else {
                        c.V0 = 0xA000;
                        c.A0 = 0x12E;
                        c.RA = 0x801D10D8;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0xA000;
                    }
                    if (c.S0 != c.V0) {
                        c.T2 = 0xC000;
                    } else {
                        c.T2 = 0xC000;
                        c.A0 = 0xA0;
                        c.RA = 0x801D10EC;
                        ReboundStoneBounce2_bo4(c, m);
                        c.T2 = 0xC000;
                    }
                    if (c.S0 != c.T2) {
                        c.V0 = 0xD000;
                    } else {
                        c.V0 = 0xD000;
                        c.A0 = 0x600;
                        c.RA = 0x801D1100;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0xD000;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0xE000;
                    } else {
                        c.V0 = 0xE000;
                        c.A0 = 0x6D2;
                        c.RA = 0x801D1114;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0xE000;
                    }
                    if (c.S0 == c.V0) {
                        c.A0 = 0x760;
                        c.RA = 0x801D1128;
                        ReboundStoneBounce2_bo4(c, m);
                    }
                }
                // Negative S3 mirrors the positive case. Bounce1 runs with 0x800 unless S0 is
                // nonzero with bit 0x8000 clear, and the exact values 0x800, 0x1800, 0x2800,
                // 0x4800, 0x5800 and 0x6800 call Bounce2 with 0xE00, 0xED2, 0xF60, 0xA00, 0x92E
                // and 0x8A0. A zero S3 skips both cases.
                if (((int)c.S3) < 0) {
                    if (c.S0 == 0) {
                        c.V0 = (uint)(c.S0 & 0x8000);
                    } else {
                        c.V0 = (uint)(c.S0 & 0x8000);
                        if (c.V0 == 0) {
                            c.T2 = 0x800;
                            goto lbl_upBounceDone;
                        }
                        c.T2 = 0x800;
                    }
                    c.A0 = 0x800;
                    c.RA = 0x801D1148;
                    ReboundStoneBounce1_bo4(c, m);
                    c.T2 = 0x800;
                lbl_upBounceDone:
                    if (c.S0 != c.T2) {
                        c.V0 = 0x1800;
                    } else {
                        c.V0 = 0x1800;
                        c.A0 = 0xE00;
                        c.RA = 0x801D115C;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x1800;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0x2800;
                    } else {
                        c.V0 = 0x2800;
                        c.A0 = 0xED2;
                        c.RA = 0x801D1170;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x2800;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0x4800;
                    } else {
                        c.V0 = 0x4800;
                        c.A0 = 0xF60;
                        c.RA = 0x801D1184;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x4800;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0x5800;
                    } else {
                        c.V0 = 0x5800;
                        c.A0 = 0xA00;
                        c.RA = 0x801D1198;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x5800;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0x6800;
                    } else {
                        c.V0 = 0x6800;
                        c.A0 = 0x92E;
                        c.RA = 0x801D11AC;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x6800;
                    }
                    if (c.S0 != c.V0) {
                        c.A0 = (uint)(c.S6 + c.S4);
                        goto lbl_horizontal;
                    }
                    c.A0 = (uint)(c.S6 + c.S4);
                    c.A0 = 0x8A0;
                    c.RA = 0x801D11C0;
                    ReboundStoneBounce2_bo4(c, m);
                }
                // Every collision path reaches lbl_horizontal with A0 = x + S4, the next x.
                c.A0 = (uint)(c.S6 + c.S4);
            }
        lbl_horizontal:
            c.A0 = (uint)(int)(((int)c.A0) >> 16);
            c.A1 = (uint)(int)(((int)c.S5) >> 16);
            c.A2 = (uint)(c.SP + 0x10);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801D11E4;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = ps.ReadU32(c.SP + 0x10);
            c.V0 = (uint)(c.A0 & 1);
            if (c.V0 != 0) {
                // For positive S4, Bounce1 runs with 0x400 when S0 is zero, when both of its
                // 0x4800 bits are set, or when both of its 0xC000 bits are set. The exact values
                // 0x800, 0x1800, 0x2800, 0x8000, 0x9000 and 0xA000 then call Bounce2 with 0xE00,
                // 0xED2, 0xF60, 0x200, 0x12E and 0xA0. Example: S0 = 0x4800 reflects angle 0x980
                // about 0x400 to 0xFE80.
                if (((int)c.S4) <= 0) {
                    c.S0 = (uint)(c.A0 & 0xF800);
                } else {
                    c.S0 = (uint)(c.A0 & 0xF800);
                    if (c.S0 == 0) {
                        c.V1 = (uint)(c.A0 & 0x4800);
                    } else {
                        c.V1 = (uint)(c.A0 & 0x4800);
                        c.V0 = 0x4800;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)(c.A0 & 0xC000);
                        } else {
                            c.V0 = (uint)(c.A0 & 0xC000);
                            c.T2 = 0xC000;
                            if (c.V0 != c.T2) {
                                c.T2 = 0x800;
                                goto lbl_rightBounceDone;
                            }
                            c.T2 = 0x800;
                        }
                    }
                    c.A0 = 0x400;
                    c.RA = 0x801D1228;
                    ReboundStoneBounce1_bo4(c, m);
                    c.T2 = 0x800;
                lbl_rightBounceDone:
                    if (c.S0 != c.T2) {
                        c.V0 = 0x1800;
                    } else {
                        c.V0 = 0x1800;
                        c.A0 = 0xE00;
                        c.RA = 0x801D123C;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x1800;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0x2800;
                    } else {
                        c.V0 = 0x2800;
                        c.A0 = 0xED2;
                        c.RA = 0x801D1250;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x2800;
                    }
                    if (c.S0 != c.V0) {
                        c.T2 = 0x8000;
                    } else {
                        c.T2 = 0x8000;
                        c.A0 = 0xF60;
                        c.RA = 0x801D1264;
                        ReboundStoneBounce2_bo4(c, m);
                        c.T2 = 0x8000;
                    }
                    if (c.S0 != c.T2) {
                        c.V0 = 0x9000;
                    } else {
                        c.V0 = 0x9000;
                        c.A0 = 0x200;
                        c.RA = 0x801D1278;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x9000;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0xA000;
                    } else {
                        c.V0 = 0xA000;
                        c.A0 = 0x12E;
                        c.RA = 0x801D128C;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0xA000;
                    }
                    if (c.S0 == c.V0) {
                        c.A0 = 0xA0;
                        c.RA = 0x801D12A0;
                        ReboundStoneBounce2_bo4(c, m);
                    }
                }
                // For negative S4, Bounce1 runs with 0x400 when S0 is zero, when S0 & 0x4800
                // equals 0x800, or when S0 & 0xC000 equals 0x8000. The exact values 0x4800,
                // 0x5800, 0x6800, 0xC000, 0xD000 and 0xE000 call Bounce2 with 0xA00, 0x92E, 0x8A0,
                // 0x600, 0x6D2 and 0x760.
                if (((int)c.S4) < 0) {
                    if (c.S0 == 0) {
                        c.V0 = (uint)(c.S0 & 0x4800);
                    } else {
                        c.V0 = (uint)(c.S0 & 0x4800);
                        c.T2 = 0x800;
                        if (c.V0 == c.T2) {
                            c.V0 = (uint)(c.S0 & 0xC000);
                        } else {
                            c.V0 = (uint)(c.S0 & 0xC000);
                            c.T2 = 0x8000;
                            if (c.V0 != c.T2) {
                                c.V0 = 0x4800;
                                goto lbl_leftBounceDone;
                            }
                            c.V0 = 0x4800;
                        }
                    }
                    c.A0 = 0x400;
                    c.RA = 0x801D12D0;
                    ReboundStoneBounce1_bo4(c, m);
                    c.V0 = 0x4800;
                lbl_leftBounceDone:
                    if (c.S0 != c.V0) {
                        c.V0 = 0x5800;
                    } else {
                        c.V0 = 0x5800;
                        c.A0 = 0xA00;
                        c.RA = 0x801D12E4;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x5800;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0x6800;
                    } else {
                        c.V0 = 0x6800;
                        c.A0 = 0x92E;
                        c.RA = 0x801D12F8;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0x6800;
                    }
                    if (c.S0 != c.V0) {
                        c.T2 = 0xC000;
                    } else {
                        c.T2 = 0xC000;
                        c.A0 = 0x8A0;
                        c.RA = 0x801D130C;
                        ReboundStoneBounce2_bo4(c, m);
                        c.T2 = 0xC000;
                    }
                    if (c.S0 != c.T2) {
                        c.V0 = 0xD000;
                    } else {
                        c.V0 = 0xD000;
                        c.A0 = 0x600;
                        c.RA = 0x801D1320;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0xD000;
                    }
                    if (c.S0 != c.V0) {
                        c.V0 = 0xE000;
                    } else {
                        c.V0 = 0xE000;
                        c.A0 = 0x6D2;
                        c.RA = 0x801D1334;
                        ReboundStoneBounce2_bo4(c, m);
                        c.V0 = 0xE000;
                    }
                    if (c.S0 == c.V0) {
                        c.A0 = 0x760;
                        c.RA = 0x801D1348;
                        ReboundStoneBounce2_bo4(c, m);
                    }
                }
            }
            // A nonzero 0x82 ends the sub-steps and leads to the same factory call and 0x6A4 call
            // used by the flag path. After six sub-steps without a hit, the routine goes straight
            // to the bounds check. The local position copies are not used again in either case.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x82);
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 + c.S4);
                goto lbl_hitSurface;
            }
            c.S6 = (uint)(c.S6 + c.S4);
            c.S2 = (uint)(c.S2 + 1);
            c.V0 = (uint)(((int)c.S2) < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.S5 = (uint)(c.S5 + c.S3);
        }
        c.S5 = (uint)(c.S5 + c.S3);
        goto lbl_checkBounds;
    lbl_hitSurface:
        c.A0 = c.S1;
        c.A1 = 0xA;
        c.A2 = 0;
        c.RA = 0x801D1380;
        BO4_CreateEntFactoryFromEntity(c, m);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6A4;
        c.RA = 0x801D1394;
        Dispatcher.Call(c, m, c.V0);
    lbl_checkBounds:
        c.V0 = ps.ReadU16(c.S1 + 0x02);
        c.V0 = (uint)(c.V0 + 0x40);
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x181 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            c.V0 = ps.ReadU16(c.S1 + 0x06);
            c.V0 = (uint)(c.V0 + 0x40);
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < 0x181 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 7;
            } else {
                c.V0 = 7;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x80);
                if (c.V1 != c.V0) {
                    goto lbl_advance;
                }
            }
            c.V0 = 2;
        }
    lbl_setStep:
        ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto lbl_resetIndex;
    lbl_advance:
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x7C);
        c.S2 = 0;
        c.RA = 0x801D13F4;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)(c.V0 << 4);
        c.T2 = 0x400;
        long productX = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)productX;
        c.HI = (uint)(productX >> 32);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x7C);
        c.V0 = ps.ReadU32(c.S1);
        c.V1 = c.LO;
        c.S4 = (uint)(int)(((int)c.V1) >> 8);
        c.V0 = (uint)(c.S4 + c.V0);
        ps.WriteU32(c.S1, c.V0);
        c.RA = 0x801D141C;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(c.V0 << 4);
        c.T2 = 0x400;
        long productY = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)productY;
        c.HI = (uint)(productY >> 32);
        c.V1 = ps.ReadU32(c.S1 + 0x04);
        c.V0 = c.LO;
        c.V0 = (uint)(0 - c.V0);
        c.S3 = (uint)(int)(((int)c.V0) >> 8);
        c.V1 = (uint)(c.S3 + c.V1);
        ps.WriteU32(c.S1 + 0x04, c.V1);
        goto lbl_trail;
    lbl_fade:
        c.FP = ps.ReadU16(c.S1 + 0x02);
        c.V0 = ps.ReadU16(c.S1 + 0x7E);
        c.S7 = ps.ReadU16(c.S1 + 0x06);
        c.V0 = (uint)(c.V0 - 1);
        ps.WriteU16(c.S1 + 0x7E, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)(int)(((int)c.V0) >> 16);
        if (c.V1 != 0) {
            c.V0 = 0x20;
            goto lbl_fadeTick;
        }
        c.V0 = 0x20;
    lbl_destroy:
        c.A0 = c.S1;
        c.RA = 0x801D1470;
        Dispatcher.Call(c, m, 0x801B9DD4);
        goto lbl_return;
    lbl_fadeTick:
        if (c.V1 == c.V0) {
            ps.WriteU16(c.S1 + 0x3C, (ushort)0);
        }
        c.V0 = ps.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V0 = 0x80080000;
        c.V0 = (uint)(c.V0 + 0x6FEC);
        c.A1 = (uint)(c.V1 + c.V0);
        if (c.A1 == 0) {
            c.S2 = 0;
            goto lbl_trail;
        }
        c.S2 = 0;
        // Zeroes every node's 0x30 countdown so that no node waits before fading. Nodes with bit 8
        // set in 0x32 still do not fade.
        do {
            Interrupts.Poll(c, m);
            ps.WriteU16(c.A1 + 0x30, (ushort)0);
            c.A1 = ps.ReadU32(c.A1);
        } while (c.A1 != 0);
    lbl_resetIndex:
        c.S2 = 0;
    lbl_trail:
        c.S0 = 2;
        c.V1 = ps.ReadU32(c.S1 + 0x64);
        c.A0 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)(c.V1 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 0x80080000;
        c.V1 = (uint)(c.V1 + 0x6FEC);
        if (c.A0 != c.S0) {
            c.A1 = (uint)(c.V0 + c.V1);
        } else {
            c.A1 = (uint)(c.V0 + c.V1);
            c.S0 = 0x4;
        }
        if (c.A1 == 0) {
            c.A0 = (uint)(c.S0 >> 1);
        } else {
            c.A0 = (uint)(c.S0 >> 1);
            while (true) {
                Interrupts.Poll(c, m);
                // When a hit happened in this call (0x82 nonzero), only the node whose index
                // equals 0x80 is changed here. Its start point 0x08/0x0A is pinned at FP/S7 and
                // bit 8 of 0x32 is cleared so it begins fading; every other node skips straight to
                // the fade.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x82);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x80);
                    if (c.S2 != c.V0) {
                        goto lbl_primFade;
                    }
                    c.V0 = ps.ReadU16(c.A1 + 0x32);
                    ps.WriteU16(c.A1 + 0x08, (ushort)c.FP);
                    ps.WriteU16(c.A1 + 0x0A, (ushort)c.S7);
                    c.V0 = c.V0 & 0xFFF7;
                    ps.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                }
                // The node whose index equals 0x80 has its end point 0x14/0x16 set to the entity's
                // current position on each call, so its end follows the entity.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x80);
                if (c.S2 == c.V0) {
                    c.V0 = ps.ReadU16(c.S1 + 0x02);
                    ps.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 0x06);
                    ps.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                }
            lbl_primFade:
                c.V0 = ps.ReadU16(c.A1 + 0x32);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)ps.ReadU16(c.A1 + 0x30);
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = (uint)(c.V1 - 1);
                        ps.WriteU16(c.A1 + 0x30, (ushort)c.V0);
                        goto lbl_nextPrim;
                    }
                    // Each byte drops by its amount only while it is larger than that amount, so
                    // it never wraps. Example: 0xFF minus 2 per call ends at 1, and 0x7F minus 1
                    // ends at 1. The results are copied into 0x04 and 0x05.
                    c.V0 = ps.ReadU8(c.A1 + 0x10);
                    c.V0 = (uint)(int)(((int)c.S0) < ((int)c.V0) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = ps.ReadU8(c.A1 + 0x10);
                        c.V0 = (uint)(c.V0 - c.S0);
                        ps.WriteU8(c.A1 + 0x10, (byte)c.V0);
                    }
                    c.V0 = ps.ReadU8(c.A1 + 0x11);
                    c.V1 = ps.ReadU8(c.A1 + 0x10);
                    c.V0 = (uint)(int)(((int)c.A0) < ((int)c.V0) ? 1 : 0);
                    if (c.V0 == 0) {
                        ps.WriteU8(c.A1 + 0x04, (byte)c.V1);
                    } else {
                        ps.WriteU8(c.A1 + 0x04, (byte)c.V1);
                        c.V0 = ps.ReadU8(c.A1 + 0x11);
                        c.V0 = (uint)(c.V0 - c.A0);
                        ps.WriteU8(c.A1 + 0x11, (byte)c.V0);
                    }
                    c.V0 = ps.ReadU8(c.A1 + 0x11);
                    ps.WriteU8(c.A1 + 0x05, (byte)c.V0);
                }
            lbl_nextPrim:
                c.A1 = ps.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.S2 = (uint)(c.S2 + 1);
            }
            c.S2 = (uint)(c.S2 + 1);
        }
    lbl_return:
        c.RA = ps.ReadU32(c.SP + 0x64);
        c.FP = ps.ReadU32(c.SP + 0x60);
        c.S7 = ps.ReadU32(c.SP + 0x5C);
        c.S6 = ps.ReadU32(c.SP + 0x58);
        c.S5 = ps.ReadU32(c.SP + 0x54);
        c.S4 = ps.ReadU32(c.SP + 0x50);
        c.S3 = ps.ReadU32(c.SP + 0x4C);
        c.S2 = ps.ReadU32(c.SP + 0x48);
        c.S1 = ps.ReadU32(c.SP + 0x44);
        c.S0 = ps.ReadU32(c.SP + 0x40);
        c.SP = (uint)(c.SP + 0x68);
        return;
    }
    #endregion
}
