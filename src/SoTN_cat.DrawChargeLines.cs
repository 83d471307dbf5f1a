/*
 * Runs two effect routines each call, reading and writing object records in emulated memory
 * through a CpuContext register set. EntityBoneArkAttackEffects is a state machine on its object's
 * halfword +44. It sets the object up and gets a signed index from a function pointer, which
 * becomes the head of a node list at +132. Each later call follows the object linked at +156 and
 * walks that list, calling DrawChargeLines on every node whose byte +43 has bit 2 set.
 * DrawChargeLines is a state machine on node byte +19 that moves two points from a random start
 * toward the object whose pointer is stored at global 0x80080000 - 0x3C38. Both methods save S0,
 * S1 and RA on the emulated stack and restore them at one shared exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Advances one node per call using byte +19 as its state: 0 places both points and aims them,
    /// 1 moves the leading point, 2 moves only the trailing point. The node's address arrives in A0
    /// and stays in S1 for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void DrawChargeLines(CpuContext c, IMemory m) {
        var p = (PSMemory)m;
        // Reserves 40 bytes of emulated stack; slots +16..+23 serve as scratch for the 32-bit
        // position sums below, and +24, +28, +32 hold S0, S1 and RA.
        c.SP = c.SP - 40;
        p.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 32, c.RA);
        p.WriteU32(c.SP + 24, c.S0);
        c.V1 = p.ReadU8(c.S1 + 19);
        c.V0 = 0x1;
        if (c.V1 == c.V0) goto LAB_22C;
        // A state of 0 falls through to setup, 2 jumps to the trailing-point update at LAB_55C,
        // and 3 or more leaves at once.
        c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        if (c.V0 != 0) goto LAB_112;
        c.V0 = 0x2;
        if (c.V1 != c.V0) goto LAB_7F0;
        goto LAB_55C;
        LAB_112: ;
        if (c.V1 != 0) goto LAB_7F0;
        c.RA = 0x801C6FF4;
        // The random value returns in V0 and only its low five bits are used, giving 0 to 31.
        SoTN_cat.Random_cat(c, m);
        c.V1 = 0x80080000;
        c.V1 = p.ReadU32(c.V1 - 0x3C38);
        c.S0 = (uint)(short)p.ReadU16(c.V1 + 30);
        c.V0 = c.V0 & 0x1F;
        // Adds 15 before the arithmetic shift when negative so the divide by 16 rounds toward
        // zero: -20 gives -5 >> 4 = -1 rather than -2.
        if ((int)c.S0 >= 0) goto LAB_250;
        c.S0 = (uint)c.S0 + 0xF;
        LAB_250: ;
        c.S0 = (uint)((int)c.S0 >> 4);
        // Start value is (target halfword +30 / 16) + 112 + random, cut to a byte and scaled by
        // 16; with +30 = 0 and random 5 that is 117 << 4 = 1872, passed to rcos and rsin.
        c.S0 = c.S0 + 112;
        c.S0 = c.V0 + c.S0;
        c.S0 = c.S0 & 0xFF;
        c.S0 = c.S0 << 4;
        c.A0 = c.S0;
        c.RA = 0x801C7030;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // Multiplies the rcos result by 15 and then 8 (120) and shifts right 12, so a result of
        // 4096 gives an offset of 120 added to target halfword +2.
        c.V1 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        c.V0 = 0x80080000;
        c.V0 = p.ReadU32(c.V0 - 0x3C38);
        c.V1 = c.V1 << 3;
        c.V0 = p.ReadU16(c.V0 + 2);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.S1 + 8, (ushort)(c.V0));
        c.RA = 0x801C705C;
        SoTN_main.rsin(c, m);
        c.V1 = 0x80080000;
        c.V1 = p.ReadU32(c.V1 - 0x3C38);
        c.A0 = p.ReadU16(c.S1 + 8);
        c.A1 = p.ReadU16(c.V1 + 6);
        // Both points start at the same place: +20 copies +8 here, and +22 later takes the value
        // written to +10.
        p.WriteU16(c.S1 + 20, (ushort)(c.A0));
        c.A0 = 0x80;
        c.V1 = c.V0 << 4;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = (uint)((int)c.V1 >> 12);
        p.WriteU8(c.S1 + 4, (byte)(c.A0));
        p.WriteU8(c.S1 + 18, (byte)(c.A0));
        c.A1 = c.A1 + c.V1;
        p.WriteU16(c.S1 + 10, (ushort)(c.A1));
        c.V1 = p.ReadU16(c.S1 + 10);
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 10);
        c.V0 = 0x40;
        // Clears the fraction halves (+32, +34, +36, +48), the speeds (+12, +24) and the
        // accelerations (+28, +44) so motion starts from rest.
        p.WriteU16(c.S1 + 32, (ushort)(0));
        p.WriteU16(c.S1 + 34, (ushort)(0));
        p.WriteU16(c.S1 + 36, (ushort)(0));
        p.WriteU16(c.S1 + 48, (ushort)(0));
        p.WriteU8(c.S1 + 5, (byte)(c.V0));
        p.WriteU8(c.S1 + 6, (byte)(c.V0));
        p.WriteU8(c.S1 + 16, (byte)(c.V0));
        p.WriteU8(c.S1 + 17, (byte)(c.V0));
        p.WriteU32(c.S1 + 12, 0);
        p.WriteU32(c.S1 + 24, 0);
        p.WriteU32(c.S1 + 28, 0);
        p.WriteU32(c.S1 + 44, 0);
        p.WriteU16(c.S1 + 22, (ushort)(c.V1));
        c.V1 = 0x80080000;
        c.V1 = p.ReadU32(c.V1 - 0x3C38);
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 8);
        c.V0 = p.ReadU32(c.V1 + 4);
        // ratan2 gets the differences between the target's 32-bit words +0 and +4 and the node's
        // 16-bit positions shifted into the upper half; the result in +40 is the direction used on
        // every later call.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)c.A0 - c.V0;
        c.V0 = p.ReadU32(c.V1);
        c.A1 = c.A1 << 16;
        c.A1 = c.V0 - c.A1;
        c.RA = 0x801C70FC;
        SoTN_main.ratan2(c, m);
        p.WriteU16(c.S1 + 40, (ushort)(c.V0));
        c.V0 = 0x80080000;
        c.V0 = p.ReadU32(c.V0 - 0x3C38);
        c.V1 = p.ReadU16(c.V0 + 36);
        // Halfword +50 is set to 0x37, countdown byte +42 to 44, and +38 to target halfword +36
        // minus 2.
        c.V0 = 0x37;
        p.WriteU16(c.S1 + 50, (ushort)(c.V0));
        c.V0 = 0x2C;
        p.WriteU8(c.S1 + 42, (byte)(c.V0));
        c.V0 = 0x1;
        p.WriteU8(c.S1 + 19, (byte)(c.V0));
        c.V1 = c.V1 - 0x2;
        p.WriteU16(c.S1 + 38, (ushort)(c.V1));
        goto LAB_7F0;
        LAB_22C: ;
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 40);
        c.RA = 0x801C7140;
        SoTN_main.rcos(c, m);
        c.V1 = p.ReadU32(c.S1 + 12);
        // Speed +12 is shifted right 12 and multiplied by the cosine; the sine product is negated,
        // so the second axis moves opposite to the sine.
        c.V1 = (uint)((int)c.V1 >> 12);
        {
            long mp0 = (long)(int)c.V1 * (int)c.V0;
            c.LO = (uint)mp0;
            c.HI = (uint)(mp0 >> 32);
        }
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 40);
        c.S0 = c.LO;
        c.RA = 0x801C7160;
        SoTN_main.rsin(c, m);
        c.V1 = p.ReadU32(c.S1 + 12);
        c.A0 = p.ReadU16(c.S1 + 8);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V1 = 0 - c.V1;
        {
            long mp1 = (long)(int)c.V1 * (int)c.V0;
            c.LO = (uint)mp1;
            c.HI = (uint)(mp1 >> 32);
        }
        // Builds a 32-bit value on the stack with fraction +32 as its low half and position +8 as
        // its high half, adds the cosine product and splits it back; +34 and +10 take the sine
        // product the same way.
        p.WriteU16(c.SP + 18, (ushort)(c.A0));
        c.V0 = p.ReadU16(c.S1 + 32);
        p.WriteU16(c.SP + 16, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 10);
        p.WriteU16(c.SP + 22, (ushort)(c.V0));
        c.V0 = p.ReadU32(c.SP + 16);
        c.V1 = p.ReadU16(c.S1 + 34);
        c.V0 = (uint)c.S0 + c.V0;
        p.WriteU32(c.SP + 16, (uint)c.V0);
        p.WriteU16(c.SP + 20, (ushort)(c.V1));
        c.V0 = p.ReadU32(c.SP + 20);
        c.V1 = p.ReadU16(c.SP + 18);
        c.A0 = c.LO;
        c.V0 = (uint)c.A0 + c.V0;
        p.WriteU32(c.SP + 20, (uint)c.V0);
        p.WriteU16(c.S1 + 8, (ushort)(c.V1));
        c.V0 = p.ReadU16(c.SP + 16);
        c.V1 = p.ReadU32(c.S1 + 12);
        c.A0 = 0x70000;
        p.WriteU16(c.S1 + 32, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.SP + 22);
        c.A0 = c.A0 | 0x2000;
        p.WriteU16(c.S1 + 10, (ushort)(c.V0));
        c.V0 = p.ReadU32(c.S1 + 28);
        c.A1 = p.ReadU16(c.SP + 20);
        // Acceleration +28 grows by 0x100 and, times 8, is added to speed +12: from rest the first
        // call gives +28 = 0x100 and +12 = 0x800.
        c.V0 = c.V0 + 0x100;
        p.WriteU32(c.S1 + 28, (uint)c.V0);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        // Once speed exceeds 0x72000 the acceleration sign flips so speed falls afterwards; the
        // new speed is stored before the flip.
        c.A0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
        p.WriteU32(c.S1 + 12, (uint)c.V0);
        if (c.A0 == 0) goto LAB_478;
        p.WriteU16(c.S1 + 34, (ushort)(c.A1));
        c.V0 = p.ReadU32(c.S1 + 28);
        c.V0 = 0 - c.V0;
        p.WriteU32(c.S1 + 28, (uint)c.V0);
        goto LAB_494;
        LAB_478: ;
        p.WriteU16(c.S1 + 34, (ushort)(c.A1));
        LAB_494: ;
        c.V0 = p.ReadU32(c.S1 + 12);
        // A speed that has gone negative is reset to 0x8000 for both points.
        if ((int)c.V0 >= 0) goto LAB_4B0;
        c.V0 = 0x8000;
        p.WriteU32(c.S1 + 12, (uint)c.V0);
        p.WriteU32(c.S1 + 24, (uint)c.V0);
        LAB_4B0: ;
        c.V0 = p.ReadU32(c.S1 + 28);
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 8);
        // The acceleration gets a second 0x100 on every state 1 call, after the reversal check.
        c.V0 = c.V0 + 0x100;
        p.WriteU32(c.S1 + 28, (uint)c.V0);
        c.V0 = 0x80080000;
        c.V0 = p.ReadU32(c.V0 - 0x3C38);
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 10);
        c.V1 = (uint)(short)p.ReadU16(c.V0 + 2);
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 6);
        // When the leading point is within 3 of target halfwords +2 and +6 on both axes, byte +19
        // becomes 2 and state 1 stops running.
        c.S0 = (uint)c.A1 - c.V1;
        c.A0 = (uint)c.A0 - c.V0;
        c.V0 = c.S0;
        if ((int)c.S0 >= 0) goto LAB_518;
        c.V0 = 0 - c.S0;
        LAB_518: ;
        c.V0 = (int)c.V0 < 0x4 ? 1u : 0u;
        if (c.V0 == 0) goto LAB_55C;
        c.V0 = c.A0;
        if ((int)c.A0 >= 0) goto LAB_534;
        c.V0 = 0 - c.A0;
        LAB_534: ;
        c.V0 = (int)c.V0 < 0x4 ? 1u : 0u;
        if (c.V0 == 0) goto LAB_55C;
        c.V0 = 0x2;
        p.WriteU8(c.S1 + 19, (byte)(c.V0));
        LAB_55C: ;
        // Shared by states 1 and 2: moves the trailing point +20/+22, with fractions +36/+48, by
        // speed +24 in the same way as the leading point.
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 40);
        c.RA = 0x801C7294;
        SoTN_main.rcos(c, m);
        c.V1 = p.ReadU32(c.S1 + 24);
        c.V1 = (uint)((int)c.V1 >> 12);
        {
            long mp2 = (long)(int)c.V1 * (int)c.V0;
            c.LO = (uint)mp2;
            c.HI = (uint)(mp2 >> 32);
        }
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 40);
        c.S0 = c.LO;
        c.RA = 0x801C72B4;
        SoTN_main.rsin(c, m);
        c.V1 = p.ReadU32(c.S1 + 24);
        c.A0 = p.ReadU16(c.S1 + 20);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V1 = 0 - c.V1;
        {
            long mp3 = (long)(int)c.V1 * (int)c.V0;
            c.LO = (uint)mp3;
            c.HI = (uint)(mp3 >> 32);
        }
        p.WriteU16(c.SP + 18, (ushort)(c.A0));
        c.V0 = p.ReadU16(c.S1 + 36);
        p.WriteU16(c.SP + 16, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 22);
        p.WriteU16(c.SP + 22, (ushort)(c.V0));
        c.V0 = p.ReadU32(c.SP + 16);
        c.V1 = p.ReadU16(c.S1 + 48);
        c.V0 = (uint)c.S0 + c.V0;
        p.WriteU32(c.SP + 16, (uint)c.V0);
        p.WriteU16(c.SP + 20, (ushort)(c.V1));
        c.V0 = p.ReadU32(c.SP + 20);
        c.V1 = p.ReadU16(c.SP + 18);
        c.A0 = c.LO;
        c.V0 = (uint)c.A0 + c.V0;
        p.WriteU32(c.SP + 20, (uint)c.V0);
        p.WriteU16(c.S1 + 20, (ushort)(c.V1));
        c.V0 = p.ReadU16(c.SP + 16);
        p.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.SP + 22);
        p.WriteU16(c.S1 + 22, (ushort)(c.V0));
        c.V0 = p.ReadU8(c.S1 + 42);
        c.V1 = p.ReadU16(c.SP + 20);
        // The trailing point speeds up only once countdown +42 is below 40; starting at 44 with
        // one decrement per call, that is the sixth call.
        c.V0 = c.V0 < 0x28 ? 1u : 0u;
        p.WriteU16(c.S1 + 48, (ushort)(c.V1));
        if (c.V0 == 0) goto LAB_724;
        c.V0 = 0x70000;
        c.V0 = c.V0 | 0x2000;
        c.V1 = p.ReadU32(c.S1 + 44);
        c.A0 = p.ReadU32(c.S1 + 24);
        c.V1 = c.V1 + 0x100;
        p.WriteU32(c.S1 + 44, (uint)c.V1);
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.A0;
        // Same reversal at 0x72000 and reset to 0x8000 as the leading point, using acceleration
        // +44, which grows only once per call.
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        p.WriteU32(c.S1 + 24, (uint)c.V1);
        if (c.V0 == 0) goto LAB_6E8;
        c.V0 = p.ReadU32(c.S1 + 44);
        c.V0 = 0 - c.V0;
        p.WriteU32(c.S1 + 44, (uint)c.V0);
        LAB_6E8: ;
        c.V0 = p.ReadU32(c.S1 + 24);
        if ((int)c.V0 >= 0) goto LAB_718;
        c.V0 = 0x8000;
        p.WriteU32(c.S1 + 24, (uint)c.V0);
        goto LAB_724;
        LAB_718: ;
        c.V0 = 0x8000;
        LAB_724: ;
        c.V0 = p.ReadU8(c.S1 + 42);
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 20);
        c.V0 = c.V0 - 0x1;
        p.WriteU8(c.S1 + 42, (byte)(c.V0));
        c.V0 = 0x80080000;
        c.V0 = p.ReadU32(c.V0 - 0x3C38);
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 22);
        c.V1 = (uint)(short)p.ReadU16(c.V0 + 2);
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 6);
        c.S0 = (uint)c.A1 - c.V1;
        c.A0 = (uint)c.A0 - c.V0;
        c.V0 = c.S0;
        if ((int)c.S0 >= 0) goto LAB_780;
        c.V0 = 0 - c.S0;
        LAB_780: ;
        // Being within 7 of the target on both axes, or the countdown reaching 0, sets +50 to 8
        // and clears byte +43, removing the bit 2 that makes the caller keep running this node.
        c.V0 = (int)c.V0 < 0x8 ? 1u : 0u;
        if (c.V0 == 0) goto LAB_7C4;
        c.V0 = c.A0;
        if ((int)c.A0 >= 0) goto LAB_79C;
        c.V0 = 0 - c.A0;
        LAB_79C: ;
        c.V0 = (int)c.V0 < 0x8 ? 1u : 0u;
        if (c.V0 == 0) goto LAB_7C4;
        c.V0 = 0x8;
        p.WriteU16(c.S1 + 50, (ushort)(c.V0));
        p.WriteU8(c.S1 + 43, (byte)(0));
        LAB_7C4: ;
        c.V0 = p.ReadU8(c.S1 + 42);
        if (c.V0 == 0) goto LAB_7D0;
        c.V0 = 0x8;
        goto LAB_7F0;
        LAB_7D0: ;
        c.V0 = 0x8;
        p.WriteU16(c.S1 + 50, (ushort)(c.V0));
        p.WriteU8(c.S1 + 43, (byte)(0));
        LAB_7F0: ;
        // Restores RA, S1 and S0 and releases the 40-byte frame; every state ends here.
        c.RA = p.ReadU32(c.SP + 32);
        c.S1 = p.ReadU32(c.SP + 28);
        c.S0 = p.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Handles one object passed in A0, switching on halfword +44: 0 sets up, 1 spawns and runs
    /// nodes, 2 runs nodes and then releases the index, 3 shrinks byte +108 until the object is
    /// destroyed; other values do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityBoneArkAttackEffects(CpuContext c, IMemory m) {
        var p = (PSMemory)m;
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 24, c.RA);
        p.WriteU32(c.SP + 16, c.S0);
        c.V1 = p.ReadU16(c.S1 + 44);
        c.V0 = 0x1;
        if (c.V1 == c.V0) goto LAB_D84;
        c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        if (c.V0 != 0) goto LAB_844;
        c.V0 = 0x2;
        if (c.V1 == c.V0) goto LAB_FA0;
        c.V0 = 0x3;
        if (c.V1 != c.V0) goto LAB_F84;
        goto LAB_838;
        LAB_844: ;
        if (c.V1 != 0) goto LAB_F84;
        // Initializes the object from the data at 0x801811AC, then sets its fixed fields; +156
        // holds the object it follows.
        c.A0 = 0x80180000;
        c.A0 = (uint)c.A0 + 0x11AC;
        c.RA = 0x801C7488;
        SoTN_cat.InitializeEntity_cat(c, m);
        c.V1 = p.ReadU32(c.S1 + 156);
        c.V0 = 0x2A;
        p.WriteU16(c.S1 + 86, (ushort)(c.V0));
        c.V0 = 0x8160;
        p.WriteU16(c.S1 + 22, (ushort)(c.V0));
        c.V0 = 0xD;
        p.WriteU8(c.S1 + 25, (byte)(c.V0));
        c.V0 = 0x30;
        p.WriteU8(c.S1 + 24, (byte)(c.V0));
        c.V0 = 0x100;
        p.WriteU16(c.S1 + 26, (ushort)(c.V0));
        p.WriteU8(c.S1 + 108, (byte)(0));
        p.WriteU16(c.S1 + 60, (ushort)(0));
        c.V0 = p.ReadU16(c.V1 + 36);
        c.A0 = 0x2;
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x10;
        c.RA = 0x801C74E0;
        // Calls the function whose address is stored at 0x80040000 - 0x3848 with A0 = 2 and A1 =
        // 0x10; the low 16 bits of its result are taken as a signed index.
        Dispatcher.Call(c, m, (uint)(c.V0));
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of -1 clears the followed object's +156 link and destroys this object.
        if (c.A0 == c.V0) goto LAB_B34;
        // Multiplies the index by 52 and adds 0x80086FEC, so index 3 gives 0x80086FEC + 156; the
        // index goes to +100, the address to +132 as list head, and bit 0x800000 is set in +52.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.V0 = p.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        p.WriteU32(c.S1 + 100, (uint)(c.A0));
        p.WriteU32(c.S1 + 132, (uint)(c.S0));
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S1 + 52, (uint)(c.V0));
        goto LAB_F84;
        LAB_B34: ;
        c.V0 = c.A0 << 1;
        c.V1 = p.ReadU32(c.S1 + 156);
        c.A0 = (uint)c.S1;
        p.WriteU32(c.V1 + 156, (uint)0);
        goto LAB_840;
        LAB_D84: ;
        // States 1 and 2 copy halfwords +2, +6 and +30 from the followed object.
        c.V1 = p.ReadU32(c.S1 + 156);
        c.V0 = p.ReadU16(c.V1 + 2);
        p.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.V1 + 6);
        p.WriteU16(c.S1 + 6, (ushort)(c.V0));
        c.V0 = p.ReadU8(c.S1 + 108);
        c.V1 = p.ReadU16(c.V1 + 30);
        c.V0 = c.V0 + 0x1;
        p.WriteU8(c.S1 + 108, (byte)(c.V0));
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x7;
        // When the low three bits of the global word at 0x80040000 - 0x3668 are zero, a node is
        // fetched from the list; a non-null node gets +43 = 2 and +19 = 0, so DrawChargeLines runs
        // it from setup.
        if (c.V0 != 0) goto L_F5C;
        p.WriteU16(c.S1 + 30, (ushort)(c.V1));
        c.A0 = p.ReadU32(c.S1 + 132);
        c.RA = 0x801C7590;
        SoTN_cat.FindFirstUnkPrim_cat(c, m);
        c.S0 = c.V0;
        c.V0 = 0x2;
        if (c.S0 == 0) goto LAB_E90;
        p.WriteU8(c.S0 + 43, (byte)(c.V0));
        p.WriteU8(c.S0 + 19, (byte)(0));
        LAB_E90: ;
        goto LAB_E98;
        L_F5C: ;
        p.WriteU16(c.S1 + 30, (ushort)(c.V1));
        LAB_E98: ;
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x1F;
        // Sound 0x762 plays when the low five bits of that global word are zero.
        if (c.V0 != 0) goto LAB_EE0;
        c.A0 = 0x762;
        c.RA = 0x801C75C4;
        SoTN_cat.PlaySfxPositional_cat(c, m);
        LAB_EE0: ;
        // Follows each node's first word as the next pointer until null; Interrupts.Poll runs once
        // per node.
        c.S0 = p.ReadU32(c.S1 + 132);
        if (c.S0 == 0) goto LAB_F30;
        LAB_EFC: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = p.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) goto LAB_F14;
        c.A0 = (uint)c.S0;
        c.RA = 0x801C75F0;
        SoTN_cat.DrawChargeLines(c, m);
        LAB_F14: ;
        c.S0 = p.ReadU32(c.S0);
        if (c.S0 != 0) goto LAB_EFC;
        LAB_F30: ;
        c.V0 = p.ReadU8(c.S1 + 108);
        // After byte +108 reaches 121, +140 is cleared and +44 advances to 2.
        c.V0 = c.V0 < 0x79 ? 1u : 0u;
        if (c.V0 != 0) goto LAB_F84;
        c.V0 = p.ReadU16(c.S1 + 44);
        p.WriteU16(c.S1 + 140, (ushort)(0));
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto LAB_F84;
        LAB_FA0: ;
        c.V1 = p.ReadU32(c.S1 + 156);
        c.V0 = p.ReadU16(c.V1 + 2);
        p.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.V1 + 6);
        p.WriteU16(c.S1 + 6, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.V1 + 30);
        c.V1 = p.ReadU16(c.S1 + 46);
        // Once +46 is nonzero the index has been released, so the call only sets +108 to 0x88 and
        // returns.
        if (c.V1 == 0) goto LAB_FD0;
        p.WriteU16(c.S1 + 30, (ushort)(c.V0));
        c.V0 = 0x88;
        p.WriteU8(c.S1 + 108, (byte)(c.V0));
        goto LAB_F84;
        LAB_FD0: ;
        p.WriteU16(c.S1 + 30, (ushort)(c.V0));
        c.S0 = p.ReadU32(c.S1 + 132);
        if (c.S0 == 0) goto LAB_1010;
        LAB_FE4: ;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = p.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) goto LAB_FFC;
        c.A0 = (uint)c.S0;
        c.RA = 0x801C7688;
        SoTN_cat.DrawChargeLines(c, m);
        LAB_FFC: ;
        c.S0 = p.ReadU32(c.S0);
        if (c.S0 != 0) goto LAB_FE4;
        LAB_1010: ;
        // Tests +140 before adding 1; it was zeroed on entry to state 2, so the release happens on
        // the 34th call, when the old value is 33.
        c.V0 = p.ReadU16(c.S1 + 140);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x21 ? 1u : 0u;
        p.WriteU16(c.S1 + 140, (ushort)(c.V1));
        if (c.V0 != 0) goto LAB_F84;
        // Passes index +100 to the function stored at 0x80040000 - 0x384C, clears bit 0x800000 of
        // +52 with mask 0xFF7FFFFF, and increments +46.
        c.A0 = p.ReadU32(c.S1 + 100);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x384C);
        c.RA = 0x801C76D0;
        Dispatcher.Call(c, m, (uint)(c.V0));
        c.A0 = 0xFF7F0000;
        c.A0 = c.A0 | 0xFFFF;
        c.V1 = p.ReadU16(c.S1 + 46);
        c.V0 = p.ReadU32(c.S1 + 52);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & c.A0;
        p.WriteU32(c.S1 + 52, (uint)(c.V0));
        p.WriteU16(c.S1 + 46, (ushort)(c.V1));
        goto LAB_F84;
        LAB_840: ;
        c.RA = 0x801C7734;
        SoTN_cat.DestroyEntity_cat(c, m);
        goto LAB_F84;
        LAB_838: ;
        // Adding 0xFC to the byte subtracts 4 while +26 grows by 4; from 0x88 (136) it reaches 0
        // after 34 calls, and the next wraps to 252, at least 0xF1, which destroys the object.
        c.V0 = p.ReadU8(c.S1 + 108);
        c.V0 = c.V0 + 0xFC;
        p.WriteU8(c.S1 + 108, (byte)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 26);
        c.V1 = p.ReadU8(c.S1 + 108);
        c.V0 = c.V0 + 0x4;
        c.V1 = c.V1 < 0xF1 ? 1u : 0u;
        if (c.V1 != 0) goto LAB_830;
        p.WriteU16(c.S1 + 26, (ushort)(c.V0));
        c.A0 = (uint)c.S1;
        goto LAB_840;
        LAB_830: ;
        p.WriteU16(c.S1 + 26, (ushort)(c.V0));
        LAB_F84: ;
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
