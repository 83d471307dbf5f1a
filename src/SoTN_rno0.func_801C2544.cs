/*
 * Animates a linked list of nodes for an entity. RNO0_EntityArmorLordFireWave sets the entity up,
 * gets a node list from an index returned by a looked-up routine, and on each frame walks that
 * list. It hands each node whose byte 43 has bit 8 set to one of two per-node updaters, and
 * func_801C2544 is the one used when byte 41 of the node's linked record is clear. That updater
 * keeps a phase byte at offset 36 of the record the node's first word points to, and steps it
 * through setup, grow and shrink. Along the way it may claim more nodes or spawn a child entity.
 * The list, the pointer stored at 0x80070000-15432 and the linked records' bytes 36, 37, 40 and 41
 * are the state the methods share.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno0 {
    /// <summary>
    /// Updates the node passed in A0, which stays in S0 for the whole call. Phase 0 sets the node's
    /// byte and halfword fields, 1 grows it, 2 shrinks it, and any other phase only runs the check
    /// at L_Follow. S0, S1 and RA are saved at SP+56, 60 and 64 of the 72-byte frame and restored
    /// before return, so callers keep their values across the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2544(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP = (uint)(c.SP - 72);
        ps.WriteU32((uint)(((uint)(c.SP + 56))), (uint)(c.S0));
        c.S0 = (uint)((uint)(c.A0));
        // V0 becomes 0xAAAAAAAB. The high word of its product with the counter n (the word at
        // 0x80040000-13928), shifted right once, is n divided by 3, rounded down.
        c.V0 = (uint)43690;
        c.V0 = (uint)(((uint)((int)c.V0) << 16));
        c.A0 = 0x80040000;
        c.A0 = (uint)(ps.ReadU32((uint)(((uint)(c.A0 - 13928)))));
        c.V0 = (uint)((uint)(c.V0) | (uint)(43691));
        ulong prod0 = (ulong)((ulong)(c.A0)) * (ulong)((ulong)(c.V0));
        c.LO = (uint)(prod0);
        c.HI = (uint)((prod0) >> 32);
        ps.WriteU32((uint)(((uint)(c.SP + 64))), (uint)(c.RA));
        c.V1 = (uint)(((uint)c.HI));
        c.V1 = (uint)(((uint)c.V1) >> (int)((uint)((int)1)));
        c.V0 = (uint)((uint)(c.V1) << (int)((uint)((int)1)));
        c.V0 = (uint)((uint)(c.V0) + (uint)(c.V1));
        ps.WriteU32((uint)(((uint)(c.SP + 60))), (uint)(c.S1));
        // Rebuilds 3*(n/3) and compares it with n, so the swap below runs only when n is a
        // multiple of 3. For n=7, 7/3=2 and 2*3=6, so it is skipped; for n=6 the result is 6 and
        // the bytes swap.
        if (c.A0 != c.V0) goto L_State;
        // Swaps bytes 12 and 24, then copies the new values into 36 and 48, so after the swap 36
        // mirrors 12 and 48 mirrors 24.
        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 24)))));
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 12)))));
        ps.WriteU8((uint)(((uint)(c.S0 + 12))), (byte)((byte)c.V0));
        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 12)))));
        ps.WriteU8((uint)(((uint)(c.S0 + 24))), (byte)((byte)c.V1));
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 24)))));
        ps.WriteU8((uint)(((uint)(c.S0 + 36))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 48))), (byte)((byte)c.V1));
    L_State:;
        // The phase byte is read at offset 36 of the linked record, not of the node itself.
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.V0 + 36)))));
        c.V0 = (uint)((int)1);
        // Phase 1 goes to L_Grow. Below this, phase 0 goes to L_Init, phase 2 to L_Shrink, and
        // every other value goes straight to L_Follow.
        if (c.V1 == c.V0) {
            c.V0 = (uint)(c.V1 < (uint)((int)2) ? 1 : 0);
            goto L_Grow;
        }
        c.V0 = (uint)(c.V1 < (uint)((int)2) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)((int)20);
            if (c.V1 == 0) goto L_Init;
            goto L_Follow;
        }
        c.V0 = (uint)((int)2);
        if (c.V1 != c.V0) goto L_Follow;
        goto L_Shrink;
    // Phase 0 arrives here with V0 = 20, which becomes the halfword at 26.
    L_Init:;
        ps.WriteU16((uint)(((uint)(c.S0 + 26))), (ushort)c.V0);
        // Sets bytes 12 and 24 to 224 and 239 and bytes 13, 25, 37 and 49 to 208, then copies so
        // that 36 equals 12 and 48 equals 24.
        c.V0 = (uint)((int)224);
        ps.WriteU8((uint)(((uint)(c.S0 + 12))), (byte)((byte)c.V0));
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 12)))));
        c.V0 = (uint)((int)239);
        ps.WriteU8((uint)(((uint)(c.S0 + 24))), (byte)((byte)c.V0));
        c.A0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 24)))));
        c.A1 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 34)))));
        c.A2 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 46)))));
        c.V0 = (uint)((int)208);
        ps.WriteU8((uint)(((uint)(c.S0 + 13))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 25))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 37))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 49))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 36))), (byte)((byte)c.V1));
        c.V1 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 32)))));
        // Fills the twelve bytes at 4-6, 16-18, 28-30 and 40-42 with 112. L_Shrink later lowers
        // bytes 5 and 6 and copies the 4-6 group into the other three.
        c.V0 = (uint)((int)112);
        ps.WriteU8((uint)(((uint)(c.S0 + 6))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 5))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 4))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 18))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 17))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 16))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 30))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 29))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 28))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 42))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 41))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 40))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 48))), (byte)((byte)c.A0));
        c.A0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
        // A3 is the pointer stored at 0x80070000-15432. L_Grow and L_Follow read the same pointer
        // at offset 20 to choose a direction.
        c.A3 = 0x80070000;
        c.A3 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.A3 + -15432)))));
        c.V0 = (uint)((int)522);
        ps.WriteU16((uint)(((uint)(c.S0 + 14))), (ushort)c.V0);
        // Copies halfwords 32, 34, 44 and 46 into 8, 10, 20 and 22. The 8/10 and 20/22 pairs
        // therefore start from the values the spawner wrote into 32/34 and 44/46.
        ps.WriteU16((uint)(((uint)(c.S0 + 10))), (ushort)c.A1);
        ps.WriteU16((uint)(((uint)(c.S0 + 22))), (ushort)c.A2);
        ps.WriteU16((uint)(((uint)(c.S0 + 8))), (ushort)c.V1);
        ps.WriteU16((uint)(((uint)(c.S0 + 20))), (ushort)c.A0);
        // Halfword 38 becomes halfword 36 of the global record plus 2.
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.A3 + 36)))));
        c.V0 = (uint)((uint)(c.V0) + (uint)((int)2));
        ps.WriteU16((uint)(((uint)(c.S0 + 38))), (ushort)c.V0);
        c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
        // V1 holds the linked record for L_NextState, which raises the phase to 1 so the next call
        // grows the node.
        c.V0 = (uint)((int)55);
        ps.WriteU16((uint)(((uint)(c.S0 + 50))), (ushort)c.V0);
        goto L_NextState;
    // Each grow step raises bytes 37 and 49 by 2 and lowers halfwords 10 and 22 by 2. Starting
    // from 208, byte 37 reaches 224 after 8 steps and 254 after 23.
    L_Grow:;
        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 37)))));
        c.V1 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 10)))));
        c.V0 = (uint)((uint)(c.V0) + (uint)((int)2));
        ps.WriteU8((uint)(((uint)(c.S0 + 37))), (byte)((byte)c.V0));
        ps.WriteU8((uint)(((uint)(c.S0 + 49))), (byte)((byte)c.V0));
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 22)))));
        c.V1 = (uint)((uint)(c.V1) - (uint)((int)2));
        ps.WriteU16((uint)(((uint)(c.S0 + 10))), (ushort)c.V1);
        c.V1 = 0x80070000;
        c.V1 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V1 + -15432)))));
        c.V0 = (uint)((uint)(c.V0) - (uint)((int)2));
        ps.WriteU16((uint)(((uint)(c.S0 + 22))), (ushort)c.V0);
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.V1 + 20)))));
        // The direction follows halfword 20 of the global record: nonzero adds 1 to halfword 44,
        // zero subtracts 1. Halfword 20 of the node is then set to the new 44.
        if (c.V0 != 0) {
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
            c.V0 = (uint)((uint)(c.V0) + (uint)((int)1));
        } else {
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
            c.V0 = (uint)((uint)(c.V0) - (uint)((int)1));
        }
        ps.WriteU16((uint)(((uint)(c.S0 + 44))), (ushort)c.V0);
        // Calls the routine whose address is stored at 0x80040000-14404. It passes A0 = halfword
        // 44 sign-extended, A1 = halfword 46 plus 1 taken as a signed 16-bit value, A2 = a result
        // word at SP+16 in this frame, and A3 = 0.
        c.A2 = (uint)((uint)(c.SP + 16));
        c.A3 = (uint)((int)0);
        c.A1 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 46)))));
        c.A0 = unchecked((uint)((short)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))))));
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
        c.A1 = (uint)((uint)(c.A1) + (uint)((int)1));
        c.A1 = (uint)((uint)((uint)((int)(uint)c.A1) << (int)((uint)((int)16))));
        ps.WriteU16((uint)(((uint)(c.S0 + 20))), (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -14404)))));
        c.A1 = (uint)(((int)(uint)c.A1) >> 16);
        c.RA = 0x801C2730;
        Dispatcher.Call(c, m, c.V0);
        // Bit 0 of the returned word picks the path. If it is clear, byte 40 of the linked record
        // is zeroed and L_Advance moves the node to phase 2 at once, skipping both spawns below.
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 16)))));
        c.V0 = (uint)((uint)(c.V0) & (uint)((int)1));
        if (c.V0 != 0) {
            c.V0 = (uint)((int)224);
        } else {
            c.V0 = (uint)((int)224);
            c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            ps.WriteU8((uint)(((uint)(c.V0 + 40))), (byte)((byte)0));
            goto L_Advance;
        }
        // When byte 37 is exactly 224 and byte 40 of the linked record is nonzero, one more node
        // is claimed from the list at offset 124 of the global record. Its byte 40 is one lower,
        // since adding 255 wraps a byte by -1. A start value of 5 gives children with 4, 3, 2, 1
        // and 0, and the one with 0 spawns no further node.
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 37)))));
        if (c.V1 == c.V0) {
            c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.V0 + 40)))));
            if (c.V0 != 0) {
                c.V0 = 0x80070000;
                c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -15432)))));
                c.A0 = (uint)(ps.ReadU32((uint)(((uint)(c.V0 + 124)))));
                c.A1 = (uint)((int)2);
                c.RA = 0x801C2790;
                RNO0_FindFirstUnkPrim2(c, m);
                c.S1 = (uint)((uint)(c.V0));
                if (c.S1 != 0) {
                    c.A0 = (uint)((uint)(c.S1));
                    c.RA = 0x801C27A4;
                    RNO0_UnkPolyFunc2(c, m);
                    c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
                    c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.V0 + 40)))));
                    c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S1))));
                    c.V0 = (uint)((uint)(c.V0) + (uint)((int)255));
                    ps.WriteU8((uint)(((uint)(c.V1 + 40))), (byte)((byte)c.V0));
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -15432)))));
                    c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.V0 + 20)))));
                    // Sets the new node's halfwords 32 and 44 to 8 either side of this node's 44,
                    // with the order chosen by halfword 20 of the global record. Halfwords 34 and
                    // 46 both take this node's 46.
                    if (c.V0 != 0) {
                        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
                        c.V1 = (uint)((uint)(c.V0) - (uint)((int)8));
                        c.V0 = (uint)((uint)(c.V0) + (uint)((int)8));
                    } else {
                        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
                        c.V1 = (uint)((uint)(c.V0) + (uint)((int)8));
                        c.V0 = (uint)((uint)(c.V0) - (uint)((int)8));
                    }
                    ps.WriteU16((uint)(((uint)(c.S1 + 32))), (ushort)c.V1);
                    ps.WriteU16((uint)(((uint)(c.S1 + 44))), (ushort)c.V0);
                    c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 46)))));
                    ps.WriteU16((uint)(((uint)(c.S1 + 34))), (ushort)c.V0);
                    ps.WriteU16((uint)(((uint)(c.S1 + 46))), (ushort)c.V0);
                }
            }
        }
        // A node below 254 stays in phase 1 and goes to L_Follow. At 254 a second node is claimed
        // and its linked record gets byte 41 = 1, so the list walk sends it to func_801C2340. It
        // also gets a random byte 40 of 0 or 1 and is placed 16 off this node's 20/22, and then
        // the phase advances to 2.
        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 37)))));
        c.V0 = (uint)(c.V0 < (uint)((int)254) ? 1 : 0);
        if (c.V0 != 0) goto L_Follow;
        c.V0 = 0x80070000;
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -15432)))));
        c.A0 = (uint)(ps.ReadU32((uint)(((uint)(c.V0 + 124)))));
        c.A1 = (uint)((int)2);
        c.RA = 0x801C2840;
        RNO0_FindFirstUnkPrim2(c, m);
        c.S1 = (uint)((uint)(c.V0));
        if (c.S1 != 0) {
            c.A0 = (uint)((uint)(c.S1));
            c.RA = 0x801C2854;
            RNO0_UnkPolyFunc2(c, m);
            c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S1))));
            c.V0 = (uint)((int)1);
            ps.WriteU8((uint)(((uint)(c.V1 + 41))), (byte)((byte)c.V0));
            c.RA = 0x801C2864;
            Random_rno0(c, m);
            c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S1))));
            c.V0 = (uint)((uint)(c.V0) & (uint)((int)1));
            ps.WriteU8((uint)(((uint)(c.V1 + 40))), (byte)((byte)c.V0));
            c.V0 = 0x80070000;
            c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -15432)))));
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.V0 + 20)))));
            if (c.V0 != 0) {
                c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 20)))));
                c.V0 = (uint)((uint)(c.V0) - (uint)((int)16));
            } else {
                c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 20)))));
                c.V0 = (uint)((uint)(c.V0) + (uint)((int)16));
            }
            ps.WriteU16((uint)(((uint)(c.S1 + 8))), (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 22)))));
            c.V0 = (uint)((uint)(c.V0) + (uint)((int)16));
            ps.WriteU16((uint)(((uint)(c.S1 + 10))), (ushort)c.V0);
        }
    // Both entry points add 1 to byte 36 of the linked record held in V1. L_Init jumps to
    // L_NextState with V1 already loaded.
    L_Advance:;
        c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
    L_NextState:;
        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.V1 + 36)))));
        c.V0 = (uint)((uint)(c.V0) + (uint)((int)1));
        ps.WriteU8((uint)(((uint)(c.V1 + 36))), (byte)((byte)c.V0));
        goto L_Follow;
    // Each shrink step lowers bytes 37 and 49 by 1 and raises halfwords 10 and 22 by 1. It lowers
    // byte 5 by 4 and byte 6 by 2 (adding 252 and 254 wraps as bytes) and copies bytes 4, 5 and 6
    // into the groups at 16, 28 and 40.
    L_Shrink:;
        c.A1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 37)))));
        c.T0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 10)))));
        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 5)))));
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 6)))));
        c.V0 = (uint)((uint)(c.V0) + (uint)((int)252));
        ps.WriteU8((uint)(((uint)(c.S0 + 5))), (byte)((byte)c.V0));
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 22)))));
        c.V1 = (uint)((uint)(c.V1) + (uint)((int)254));
        ps.WriteU8((uint)(((uint)(c.S0 + 6))), (byte)((byte)c.V1));
        c.V1 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 4)))));
        c.A0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 5)))));
        c.A2 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 6)))));
        c.A1 = (uint)((uint)(c.A1) - (uint)((int)1));
        ps.WriteU8((uint)(((uint)(c.S0 + 37))), (byte)((byte)c.A1));
        c.A3 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 37)))));
        c.T0 = (uint)((uint)(c.T0) + (uint)((int)1));
        ps.WriteU8((uint)(((uint)(c.S0 + 49))), (byte)((byte)c.A1));
        ps.WriteU16((uint)(((uint)(c.S0 + 10))), (ushort)c.T0);
        c.V0 = (uint)((uint)(c.V0) + (uint)((int)1));
        // Byte 37 is read back after the byte store, so the test sees the 8-bit value. Once it
        // drops below 210 (for example 210 becoming 209), func_801D3E28 is called with this node
        // and the phase byte is set back to 0.
        c.A3 = (uint)(c.A3 < (uint)((int)210) ? 1 : 0);
        ps.WriteU16((uint)(((uint)(c.S0 + 22))), (ushort)c.V0);
        ps.WriteU8((uint)(((uint)(c.S0 + 40))), (byte)((byte)c.V1));
        ps.WriteU8((uint)(((uint)(c.S0 + 28))), (byte)((byte)c.V1));
        ps.WriteU8((uint)(((uint)(c.S0 + 16))), (byte)((byte)c.V1));
        ps.WriteU8((uint)(((uint)(c.S0 + 41))), (byte)((byte)c.A0));
        ps.WriteU8((uint)(((uint)(c.S0 + 29))), (byte)((byte)c.A0));
        ps.WriteU8((uint)(((uint)(c.S0 + 17))), (byte)((byte)c.A0));
        ps.WriteU8((uint)(((uint)(c.S0 + 42))), (byte)((byte)c.A2));
        ps.WriteU8((uint)(((uint)(c.S0 + 30))), (byte)((byte)c.A2));
        if (c.A3 == 0) {
            ps.WriteU8((uint)(((uint)(c.S0 + 18))), (byte)((byte)c.A2));
        } else {
            ps.WriteU8((uint)(((uint)(c.S0 + 18))), (byte)((byte)c.A2));
            c.A0 = (uint)((uint)(c.S0));
            c.RA = 0x801C2958;
            func_801D3E28(c, m);
            c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            ps.WriteU8((uint)(((uint)(c.V0 + 36))), (byte)0);
        }
    // Computes d, the signed 16-bit difference between halfword 44 and the halfword at
    // 0x80070000+13274. It is 44 minus that halfword when halfword 20 of the global record is
    // nonzero, and the reverse when it is zero. For example, 44 = 100 against 95 gives d = 5 in
    // the first case and -5 in the second.
    L_Follow:;
        c.V0 = 0x80070000;
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -15432)))));
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.V0 + 20)))));
        if (c.V0 != 0) {
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
            c.V1 = 0x80070000;
            c.V1 = (uint)(ps.ReadU16((uint)(((uint)(c.V1 + 13274)))));
            c.V0 = (uint)((uint)(c.V0) - (uint)(c.V1));
        } else {
            c.V0 = 0x80070000;
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.V0 + 13274)))));
            c.V1 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
            c.V0 = (uint)((uint)(c.V0) - (uint)(c.V1));
        }
        c.V0 = (uint)(c.V0 << 16);
        c.V1 = (uint)(((uint)(((int)c.V0) >> 16)));
        // A child entity is made only when 0 < d < 16 and byte 37 of the linked record is still 0.
        // Setting that byte to 1 after a successful spawn stops this node from spawning again.
        if ((int)c.V1 > 0) {
            c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.V0 + 37)))));
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                if (c.V0 != 0) {
                    // RNO0_AllocEntity gets the start 0x80080000-22184 in A0 and that start plus
                    // 6016 in A1. A zero result skips the spawn and leaves byte 37 at 0, so a
                    // later call can try again.
                    c.A0 = 0x80080000;
                    c.A0 = (uint)((int)(uint)c.A0 + -22184);
                    c.A1 = (uint)((uint)((int)(uint)c.A0 + (uint)((int)6016)));
                    c.RA = 0x801C29E8;
                    RNO0_AllocEntity(c, m);
                    c.S1 = (uint)((uint)(c.V0));
                    if (c.S1 == 0) {
                        c.A0 = (uint)(((int)36));
                    } else {
                        c.A0 = (uint)(((int)36));
                        c.A1 = (uint)((uint)(c.S1));
                        c.RA = 0x801C29FC;
                        // Creates the child from the current entity with A0 = 36. The child's
                        // halfwords 2 and 6 take this node's 44 and 10, its 20 takes the global
                        // direction halfword, and its offset 124 stores this node.
                        RNO0_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 44)))));
                        c.V1 = 0x80070000;
                        c.V1 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V1 + -15432)))));
                        ps.WriteU16((uint)(((uint)(c.S1 + 2))), (ushort)c.V0);
                        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S0 + 10)))));
                        ps.WriteU16((uint)(((uint)(c.S1 + 6))), (ushort)c.V0);
                        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.V1 + 20)))));
                        ps.WriteU16((uint)(((uint)(c.S1 + 20))), (ushort)c.V0);
                        // Byte 71 is signed 34 minus signed 10, halved toward zero: the sign bit
                        // is added before the arithmetic shift, so -5 gives -2 rather than -3, and
                        // 7 gives 3. Halfword 18 then gets that byte, read back unsigned, plus 8.
                        c.V0 = (uint)(unchecked((uint)(short)(ps.ReadU16((uint)(((uint)(c.S0 + 34)))))));
                        c.V1 = (uint)(unchecked((uint)(short)(ps.ReadU16((uint)(((uint)(c.S0 + 10)))))));
                        c.V0 = (uint)((uint)(c.V0) - (uint)(c.V1));
                        c.V1 = (uint)(((uint)((int)c.V0) >> 31));
                        c.V0 = (uint)((uint)(c.V0) + (uint)(c.V1));
                        c.V0 = (uint)((uint)(((int)c.V0) >> (int)((uint)((int)1))));
                        ps.WriteU8((uint)(((uint)(c.S1 + 71))), (byte)((byte)c.V0));
                        c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S1 + 71)))));
                        ps.WriteU32((uint)(((uint)(c.S1 + 124))), (uint)(c.S0));
                        c.V0 = (uint)((uint)(c.V0) + (uint)((int)8));
                        ps.WriteU16((uint)(((uint)(c.S1 + 18))), (ushort)c.V0);
                        c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
                        c.V0 = (uint)((int)1);
                        ps.WriteU8((uint)(((uint)(c.V1 + 37))), (byte)((byte)c.V0));
                    }
                }
            }
        }
        c.RA = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 64)))));
        c.S1 = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 60)))));
        c.S0 = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 56)))));
        c.SP = (uint)(c.SP + 72);
        return;
    }

    /// <summary>
    /// Runs each frame for the entity in A0, which is kept in S1. Halfword 44 selects step 0 (set
    /// up, then fall into the update) or step 1 (update only), and any other value returns at once.
    /// The update walks the node list and counts frames in halfword 128, and the entity is
    /// destroyed when the count runs out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityArmorLordFireWave(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP = (uint)(c.SP - 32);
        ps.WriteU32((uint)(((uint)(c.SP + 20))), (uint)(c.S1));
        c.S1 = (uint)((uint)(c.A0));
        ps.WriteU32((uint)(((uint)(c.SP + 24))), (uint)(c.RA));
        ps.WriteU32((uint)(((uint)(c.SP + 16))), (uint)(c.S0));
        c.V1 = (uint)(ps.ReadU16((uint)(((uint)(c.S1 + 44)))));
        c.V0 = (uint)((int)1);
        if (c.V1 != 0) {
            if (c.V1 != c.V0) goto L_Exit;
            goto L_Update;
        }
        // Step 0 initialises the entity from the data at 0x80180000+2664 and zeroes the frame
        // counter at 128.
        c.A0 = 0x80180000;
        c.A0 = (uint)((uint)(c.A0) + (uint)((int)2664));
        c.RA = 0x801C2ABC;
        RNO0_InitializeEntity(c, m);
        c.A0 = (uint)((int)4);
        ps.WriteU16((uint)(((uint)(c.S1 + 128))), (ushort)0);
        // Calls the routine stored at 0x80040000-14408 with A0 = 4 and A1 = 26. Its low 16 bits,
        // sign-extended, are an index, and -1 sends the entity straight to L_Destroy.
        c.V0 = 0x80040000;
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)((int)(uint)c.V0 + -14408)))));
        c.A1 = (uint)((int)26);
        c.RA = 0x801C2AD8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(((uint)((int)c.V0) << 16));
        c.A0 = (uint)(((uint)(((int)c.V0) >> 16)));
        c.V0 = (uint)4294967295;
        if (c.A0 == c.V0) {
            c.V0 = (uint)((uint)(c.A0) << 1);
            goto L_Destroy;
        }
        // Scales the index by 52 with shifts and adds: 2a+a = 3a, times 4 gives 12a, plus a gives
        // 13a, times 4 gives 52a. Index 2 gives a list head 104 bytes past 0x80080000+28652.
        c.V0 = (uint)((uint)(c.A0) << 1);
        c.V0 = (uint)((uint)(c.V0) + (uint)(c.A0));
        c.V0 = (uint)((uint)(c.V0) << 2);
        c.V0 = (uint)((uint)(c.V0) + (uint)(c.A0));
        c.V0 = (uint)((uint)(c.V0) << 2);
        c.V1 = 0x80080000;
        c.V1 = (uint)((uint)(c.V1) + (uint)((int)28652));
        c.S0 = (uint)((uint)(c.V0) + (uint)(c.V1));
        c.V0 = (uint)(ps.ReadU32((uint)(((uint)(c.S1 + 52)))));
        c.V1 = (uint)(128 << 16);
        // Stores the index at 100 and the list head at 124, which L_Update walks each frame, and
        // sets bit 0x800000 in the word at 52.
        ps.WriteU32((uint)(((uint)(c.S1 + 100))), (uint)(c.A0));
        ps.WriteU32((uint)(((uint)(c.S1 + 124))), (uint)(c.S0));
        c.V0 = (uint)((uint)(c.V0) | (uint)(c.V1));
        ps.WriteU32((uint)(((uint)(c.S1 + 52))), (uint)(c.V0));
        // Follows each node's first word until a zero link, setting halfword 50 to 8 and clearing
        // byte 43. A cleared byte 43 fails L_Update's bit-8 test until it is set again.
        // Interrupts.Poll runs once per node.
        if (c.S0 != 0) {
            c.V0 = (uint)((int)0x8);
            do {
                Interrupts.Poll(c, m);
                ps.WriteU16((uint)(((uint)(c.S0 + 50))), (ushort)c.V0);
                ps.WriteU8((uint)(((uint)(c.S0 + 43))), (byte)0);
                c.S0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            } while (c.S0 != 0);
        }
        // Claims the first node. Its halfword 32 takes the entity's 2, and its 44 is the entity's
        // 2 plus 32 when the entity's halfword 20 is nonzero, or minus 32 when it is zero.
        // Halfwords 34 and 46 are the entity's 6 plus 40. Its linked record gets byte 40 = 5, the
        // chain count that func_801C2544 lowers, and byte 41 = 0, which routes it to
        // func_801C2544.
        c.A0 = (uint)(ps.ReadU32((uint)(((uint)(c.S1 + 124)))));
        c.A1 = (uint)((int)2);
        c.RA = 0x801C2B4C;
        RNO0_FindFirstUnkPrim2(c, m);
        c.S0 = (uint)((uint)(c.V0));
        if (c.S0 != 0) {
            c.A0 = (uint)((uint)(c.S0));
            c.RA = 0x801C2B60;
            RNO0_UnkPolyFunc2(c, m);
            c.V1 = (uint)(ps.ReadU16((uint)(((uint)(c.S1 + 2)))));
            ps.WriteU16((uint)(((uint)(c.S0 + 32))), (ushort)c.V1);
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S1 + 20)))));
            if (c.V0 != 0) {
                c.V0 = (uint)((uint)(c.V1) + (uint)((int)32));
            } else {
                c.V0 = (uint)((uint)(c.V1) + (uint)((int)32));
                c.V0 = (uint)((uint)(c.V1) - (uint)((int)32));
            }
            ps.WriteU16((uint)(((uint)(c.S0 + 44))), (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S1 + 6)))));
            c.V1 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            c.V0 = (uint)((uint)(c.V0) + (uint)((int)40));
            ps.WriteU16((uint)(((uint)(c.S0 + 34))), (ushort)c.V0);
            ps.WriteU16((uint)(((uint)(c.S0 + 46))), (ushort)c.V0);
            c.V0 = (uint)((int)5);
            ps.WriteU8((uint)(((uint)(c.V1 + 40))), (byte)((byte)c.V0));
            c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            ps.WriteU8((uint)(((uint)(c.V0 + 41))), (byte)0);
        }
    // Each node whose byte 43 has bit 8 set is updated: by func_801C2340 when byte 41 of its
    // linked record is nonzero, and by func_801C2544 otherwise. The next link is read only after
    // the updater returns, so a link it changed is the one followed.
    L_Update:;
        c.S0 = (uint)(ps.ReadU32((uint)(((uint)(c.S1 + 124)))));
        if (c.S0 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.S0 + 43)))));
                c.V0 = (uint)((uint)(c.V0) & (uint)((int)8));
                if (c.V0 != 0) {
                    c.V0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
                    c.V0 = (uint)(ps.ReadU8((uint)(((uint)(c.V0 + 41)))));
                    if (c.V0 != 0) {
                        c.A0 = (uint)((uint)(c.S0));
                        c.RA = 0x801C2BF0;
                        func_801C2340(c, m);
                    } else {
                        c.A0 = (uint)((uint)(c.S0));
                        c.RA = 0x801C2C00;
                        func_801C2544(c, m);
                    }
                }
                c.S0 = (uint)(ps.ReadU32((uint)(((uint)c.S0))));
            } while (c.S0 != 0);
        }
        // The old counter, sign-extended, is compared with 257, and the incremented value is
        // stored either way. Old values 0 to 256 return; the call that finds 257 stores 258 and
        // destroys the entity. Counting the setup frame, the update therefore runs 258 times.
        c.V0 = (uint)(ps.ReadU16((uint)(((uint)(c.S1 + 128)))));
        c.V1 = (uint)((uint)(c.V0) + (uint)((int)1));
        c.V0 = (uint)((uint)((uint)((int)(uint)c.V0) << (int)((uint)((int)16))));
        c.V0 = (uint)(((uint)(((int)c.V0) >> 16)));
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        if (c.V0 != 0) {
            ps.WriteU16((uint)(((uint)(c.S1 + 128))), (ushort)c.V1);
            goto L_Exit;
        }
        ps.WriteU16((uint)(((uint)(c.S1 + 128))), (ushort)c.V1);
    L_Destroy:;
        c.A0 = (uint)((uint)(c.S1));
        c.RA = 0x801C2C38;
        DestroyEntity_rno0(c, m);
    L_Exit:;
        c.RA = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 24)))));
        c.S1 = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 20)))));
        c.S0 = (uint)(ps.ReadU32((uint)(((uint)(c.SP + 16)))));
        c.SP = (uint)(c.SP + 32);
        return;
    }

    /// <summary>
    /// Empty routine: it returns at once and touches no registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2C50(CpuContext c, IMemory m) {
        return;
    }
}
