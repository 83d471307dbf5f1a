/*
 * Runs one entity through a three-way state switch keyed by the u16 at entity+44, then draws it as
 * a lit, rotated 3D piece using geometry library calls. State 0 sets the entity's fields and gets
 * a block index from an indirect call. It then fills a chain of linked nodes, with each node's
 * link at offset 0, and falls through to drawing; if the index is -1 the entity is destroyed
 * instead. State 1 picks a node from the value at entity+128, clamps a shared global halfword
 * against that node's coordinates, raises global flags, and may set the push value at entity+136
 * and play a sound. Every path except the destroy path updates entity+132 and entity+128, projects
 * and lights eight vertices, and writes four nodes' position and colour words.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rlib {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A1A8C(CpuContext c, IMemory m) {
    // Reserves a 168-byte frame: the saved registers sit at SP+128..SP+167 and the lower part
    // holds the local vectors, matrices and colour used by the drawing calls. The epilogue
    // restores from the same offsets, so both lists must change together.
    c.SP = c.SP - 168u;
    ((PSMemory)m).WriteU32(c.SP + 136u, c.S2);
    // S2 keeps the entity pointer from A0 for the whole call, and every S2+n access below is a
    // field of that entity. A0 itself is reused for call arguments.
    c.S2 = c.A0;
    ((PSMemory)m).WriteU32(c.SP + 164u, c.RA);
    ((PSMemory)m).WriteU32(c.SP + 160u, c.FP);
    ((PSMemory)m).WriteU32(c.SP + 156u, c.S7);
    ((PSMemory)m).WriteU32(c.SP + 152u, c.S6);
    ((PSMemory)m).WriteU32(c.SP + 148u, c.S5);
    ((PSMemory)m).WriteU32(c.SP + 144u, c.S4);
    ((PSMemory)m).WriteU32(c.SP + 140u, c.S3);
    ((PSMemory)m).WriteU32(c.SP + 132u, c.S1);
    ((PSMemory)m).WriteU32(c.SP + 128u, c.S0);
    // The u16 at entity+44 selects the path: 0 initialises, 1 runs the contact update, and any
    // other value goes straight to the motion and drawing step.
    c.V1 = ((PSMemory)m).ReadU16(c.S2 + 44u);
    // A2 is the base of a shared global block. A2+2 is the halfword that state 1 clamps and A2+8
    // is the word that gates the push value; nothing touches A2 before the state-1 code reads it.
    c.A2 = 2147942400u;
    c.A2 = c.A2 + 13272;
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
            c.V0 = 1u;
        if (c.V1 == c.V0) {
            // S1 starts at 0 so the state-1 node selection can leave it there for its dead zone.
            c.S1 = 0u;
            goto L_801A1B3C;
        }
        c.S1 = 0u;
        goto L_801A1C40;
    }
    // RLIB_InitializeEntity runs with A0 pointing at a fixed record before the field writes below.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1540;
    c.RA = 2149194480u;
    RLIB_InitializeEntity(c, m);
    // V1 holds the variant at entity+48; it is read once here and tested after the fixed field
    // values are stored.
    c.V1 = ((PSMemory)m).ReadU16(c.S2 + 48u);
    c.V0 = 112u;
    ((PSMemory)m).WriteU16(c.S2 + 36u, (ushort)(c.V0 & 0xFFFF));
    c.V0 = 12u;
    ((PSMemory)m).WriteU8(c.S2 + 70u, (byte)(c.V0 & 0xFF));
    c.V0 = 48u;
    ((PSMemory)m).WriteU8(c.S2 + 71u, (byte)(c.V0 & 0xFF));
    // 4294967248 truncated to 16 bits is -48 as a signed halfword.
    c.V0 = 4294967248u;
    ((PSMemory)m).WriteU16(c.S2 + 18u, (ushort)(c.V0 & 0xFFFF));
    // This is -64 as a signed halfword, the starting entity+128 for variant 0; nonzero variants
    // replace it from a table.
    c.V0 = 4294967104u;
    ((PSMemory)m).WriteU16(c.S2 + 128u, (ushort)(c.V0 & 0xFFFF));
    // entity+140 is the damping factor used in the motion step, in 1/256 units: 64 removes a
    // quarter of entity+132 per call.
    c.V0 = 64u;
    ((PSMemory)m).WriteU16(c.S2 + 140u, (ushort)(c.V0 & 0xFFFF));
    // The 96 is stored to entity+130 on both arms below; that halfword is the countdown
    // decremented in state 1.
    c.V0 = 96u;
    ((PSMemory)m).WriteU32(c.S2 + 132u, 0u);
    ((PSMemory)m).WriteU32(c.S2 + 136u, 0u);
    if (c.V1 == 0u) {
        ((PSMemory)m).WriteU16(c.S2 + 130u, (ushort)(c.V0 & 0xFFFF));
    } else {
        ((PSMemory)m).WriteU16(c.S2 + 130u, (ushort)(c.V0 & 0xFFFF));
        // For a nonzero variant, a u16 table at base+2884, indexed by variant*2, supplies
        // entity+128 (variant 3 reads base+2890). The state also becomes 4, so later calls skip
        // state 1 and only move and draw.
        c.V0 = c.V1 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V1 = ((PSMemory)m).ReadU16(c.At + 2884);
        c.V0 = 4u;
        ((PSMemory)m).WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFF));
        ((PSMemory)m).WriteU16(c.S2 + 128u, (ushort)(c.V1 & 0xFFFF));
    }
    // entity+144 comes from a table at base+2892 with the same variant*2 index for every variant.
    // Drawing adds it to the Z translation only when the variant is nonzero.
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
    c.V0 = c.V0 << 1;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = ((PSMemory)m).ReadU16(c.At + 2892);
    c.A0 = 4u;
    ((PSMemory)m).WriteU16(c.S2 + 144u, (ushort)(c.V0 & 0xFFFF));
    // This is an indirect call through a function pointer read from a fixed address, with A0=4 and
    // A1=37. Its result is sign-extended from 16 bits into A0 and treated as a block index, where
    // -1 means none was obtained.
    c.V0 = 2147745792u;
    c.V0 = ((PSMemory)m).ReadU32(c.V0 - 14408);
    c.A1 = 37u;
    c.RA = 2149194632u;
    /* jalr $v0 */
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)(((int)(c.V0)) >> 16);
    c.V0 = 4294967295u;
    // On -1 the whole node setup is skipped and DestroyEntity_rlib after it ends the call without
    // drawing.
    if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
    } else {
            // Multiplies the index by 52 using shifts and adds: 2A0+A0 = 3A0, <<2 = 12A0, +A0 =
            // 13A0, <<2 = 52A0. For example, index 2 gives offset 104 from the node array base,
            // and that address becomes the head node in S1.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.S3 = 0u;
            // These constants are written to the first two nodes; T0-T3 and A1-A3 stay unchanged
            // through the loop, so both nodes get identical fields.
            c.T3 = 15u;
            c.T2 = 50u;
            c.T1 = 4u;
            c.T0 = 28u;
            c.A3 = 132u;
            c.A2 = 228u;
            c.A1 = 128u;
            c.V0 = ((PSMemory)m).ReadU32(c.S2 + 52u);
        // The index goes to entity+100 and the head node to entity+124, which state 1 and drawing
        // read later. Bit 23 (8388608) is also set in the word at entity+52.
        c.V1 = 8388608u;
        ((PSMemory)m).WriteU32(c.S2 + 100u, c.A0);
        ((PSMemory)m).WriteU32(c.S2 + 124u, c.S1);
        c.V0 = c.V0 | c.V1;
        ((PSMemory)m).WriteU32(c.S2 + 52u, c.V0);
        // Each pass fills one node and then follows its link at offset 0. S3 is compared before
        // the link is followed, so exactly two nodes are filled and S1 ends on the third.
        do {
            // Every loop pass in this method calls Interrupts.Poll first.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ((PSMemory)m).WriteU8(c.S1 + 6u, (byte)(c.A1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 5u, (byte)(c.A1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 4u, (byte)(c.A1 & 0xFF));
            // Bytes 4-6 are set to 128, then the whole word at +4 (byte 7 included) is reread and
            // copied to +16, +28 and +40, so all four colour words match.
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 4u);
            c.V1 = ((PSMemory)m).ReadU32(c.S1 + 4u);
            c.A0 = ((PSMemory)m).ReadU32(c.S1 + 4u);
            c.S3 = c.S3 + 1u;
            ((PSMemory)m).WriteU16(c.S1 + 26u, (ushort)(c.T3 & 0xFFFF));
            ((PSMemory)m).WriteU16(c.S1 + 14u, (ushort)(c.T2 & 0xFFFF));
            ((PSMemory)m).WriteU8(c.S1 + 36u, (byte)(c.T1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 12u, (byte)(c.T1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 48u, (byte)(c.T0 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 24u, (byte)(c.T0 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 25u, (byte)(c.A3 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 13u, (byte)(c.A3 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 49u, (byte)(c.A2 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 37u, (byte)(c.A2 & 0xFF));
            ((PSMemory)m).WriteU32(c.S1 + 16u, c.V0);
            ((PSMemory)m).WriteU32(c.S1 + 28u, c.V1);
            ((PSMemory)m).WriteU32(c.S1 + 40u, c.A0);
            c.V1 = ((PSMemory)m).ReadU16(c.S2 + 36u);
            c.A0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
            c.V0 = 1030u;
            ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (int)(c.S3) < 2 ? 1u : 0u;
            // Halfword +38 is entity+36 minus the variant at entity+48. With the initial 112 and
            // variant 0 this gives 112; +50 gets 1030.
            c.V1 = c.V1 - c.A0;
            ((PSMemory)m).WriteU16(c.S1 + 38u, (ushort)(c.V1 & 0xFFFF));
            c.S1 = ((PSMemory)m).ReadU32(c.S1);
        } while (c.V0 != 0u);
        // The second pair of nodes uses the same layout, with 51, 36 and 100 in place of 50, 4 and
        // 28.
        c.S3 = 0u;
        c.T3 = 15u;
        c.T2 = 51u;
        c.T1 = 36u;
        c.T0 = 100u;
        c.A3 = 132u;
        c.A2 = 228u;
        c.A1 = 128u;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ((PSMemory)m).WriteU8(c.S1 + 6u, (byte)(c.A1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 5u, (byte)(c.A1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 4u, (byte)(c.A1 & 0xFF));
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 4u);
            c.V1 = ((PSMemory)m).ReadU32(c.S1 + 4u);
            c.A0 = ((PSMemory)m).ReadU32(c.S1 + 4u);
            c.S3 = c.S3 + 1u;
            ((PSMemory)m).WriteU16(c.S1 + 26u, (ushort)(c.T3 & 0xFFFF));
            ((PSMemory)m).WriteU16(c.S1 + 14u, (ushort)(c.T2 & 0xFFFF));
            ((PSMemory)m).WriteU8(c.S1 + 36u, (byte)(c.T1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 12u, (byte)(c.T1 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 48u, (byte)(c.T0 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 24u, (byte)(c.T0 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 25u, (byte)(c.A3 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 13u, (byte)(c.A3 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 49u, (byte)(c.A2 & 0xFF));
            ((PSMemory)m).WriteU8(c.S1 + 37u, (byte)(c.A2 & 0xFF));
            ((PSMemory)m).WriteU32(c.S1 + 16u, c.V0);
            ((PSMemory)m).WriteU32(c.S1 + 28u, c.V1);
            ((PSMemory)m).WriteU32(c.S1 + 40u, c.A0);
            c.V1 = ((PSMemory)m).ReadU16(c.S2 + 36u);
            c.A0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
            c.V0 = 1030u;
            ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (int)(c.S3) < 2 ? 1u : 0u;
            c.V1 = c.V1 - c.A0;
            ((PSMemory)m).WriteU16(c.S1 + 38u, (ushort)(c.V1 & 0xFFFF));
            c.S1 = ((PSMemory)m).ReadU32(c.S1);
        } while (c.V0 != 0u);
        c.V0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
        // S1 is now the fifth node, dereferenced here without a null check. For a nonzero variant
        // it only gets +50 = 8 before the tail walk. For variant 0 it is built as an extra piece
        // whose address is stored at entity+148 for the brightness update at the end.
        if (c.V0 == 0u) {
            c.V0 = 8u;
        } else {
                c.V0 = 8u;
            ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            goto L_801A1AF4;
        }
        c.V0 = 3u;
        ((PSMemory)m).WriteU32(c.S2 + 148u, c.S1);
        ((PSMemory)m).WriteU8(c.S1 + 7u, (byte)(c.V0 & 0xFF));
        // Its coordinates follow the entity: +8 and +32 take entity+2, +10 and +22 take entity+6
        // minus 88 and 64, +34 and +46 take entity+6, and +38 is entity+36 minus 1.
        c.V1 = ((PSMemory)m).ReadU16(c.S2 + 2u);
        c.V0 = 256u;
        ((PSMemory)m).WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
        ((PSMemory)m).WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
        ((PSMemory)m).WriteU16(c.S1 + 32u, (ushort)(c.V1 & 0xFFFF));
        ((PSMemory)m).WriteU16(c.S1 + 8u, (ushort)(c.V1 & 0xFFFF));
        c.V0 = ((PSMemory)m).ReadU16(c.S2 + 6u);
        c.V0 = c.V0 - 88u;
        ((PSMemory)m).WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ((PSMemory)m).ReadU16(c.S2 + 6u);
        c.V0 = c.V0 - 64u;
        ((PSMemory)m).WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ((PSMemory)m).ReadU16(c.S2 + 6u);
        ((PSMemory)m).WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
        ((PSMemory)m).WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = ((PSMemory)m).ReadU16(c.S2 + 36u);
        c.V1 = 1105u;
        ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFF));
        c.V0 = c.V0 - 1u;
        ((PSMemory)m).WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFF));
    L_801A1AF4:
            c.S1 = ((PSMemory)m).ReadU32(c.S1);
        if (c.S1 == 0u) {
            ((PSMemory)m).WriteU32(c.S2 + 152u, c.S1);
            goto L_801A1C40;
        }
        ((PSMemory)m).WriteU32(c.S2 + 152u, c.S1);
        c.V0 = 8u;
        ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
        // Walks to the end of the chain and stops at the first null link.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = ((PSMemory)m).ReadU32(c.S1);
            if (c.S1 == 0u) {
                goto L_801A1C40;
            }
            ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
        }
    }
    // This line is reached only when the indirect call returned -1.
    c.A0 = c.S2;
    c.RA = 2149195192u;
    DestroyEntity_rlib(c, m);
    goto L_801A2A40;
L_801A1B3C:
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 128u);
    // V1 is entity+128 reduced to 0..4095. The unsigned test V1-896 < 2305 accepts 896..3200:
    // inside that range S1 stays 0, outside it S1 becomes the second node.
    c.V1 = c.V0 & 4095u;
    c.V0 = c.V1 - 896u;
    c.V0 = (c.V0 < 2305u) ? 1u : 0u;
    // The push value at entity+136 is cleared on every state-1 call, so it is nonzero only on
    // calls that set it below.
    if (c.V0 != 0u) {
        ((PSMemory)m).WriteU32(c.S2 + 136u, 0u);
    } else {
            ((PSMemory)m).WriteU32(c.S2 + 136u, 0u);
        c.S1 = ((PSMemory)m).ReadU32(c.S2 + 124u);
        c.S1 = ((PSMemory)m).ReadU32(c.S1);
    }
    // The narrower range 1153..2943 overrides S1 with the head node. For example, 1000 leaves S1 =
    // 0, 2000 picks the head, and 100 picks the second node. With S1 = 0 the rest of state 1,
    // including the speed check, is skipped.
    c.V0 = c.V1 - 1153u;
    c.V0 = (c.V0 < 1791u) ? 1u : 0u;
    if (c.V0 != 0u) {
        c.S1 = ((PSMemory)m).ReadU32(c.S2 + 124u);
    }
    if (c.S1 != 0u) {
            c.V1 = (uint)(short)((PSMemory)m).ReadU16(c.S1 + 8u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)((PSMemory)m).ReadU16(c.V0 + 13274);
        // Compares the signed halfword at A2+2 with the node's signed +8. If the global is
        // smaller, entity+46 becomes 0; otherwise it becomes 1.
        c.V0 = ((int)(c.V0) < ((int)(c.V1))) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 1u;
        } else {
                c.V0 = 1u;
            ((PSMemory)m).WriteU16(c.S2 + 46u, (ushort)0);
            goto L_801A1AF8;
        }
        ((PSMemory)m).WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFF));
    L_801A1AF8:
            c.V1 = ((PSMemory)m).ReadU16(c.S2 + 46u);
        // entity+46 picks the side: 0 clamps against node+20 minus 10, 1 clamps against node+8
        // plus 10, and any other value goes to the speed check.
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
                c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_801A2474;
            }
            goto L_801A1F80;
        }
        c.V0 = ((PSMemory)m).ReadU16(c.S1 + 20u);
        c.V1 = ((PSMemory)m).ReadU16(c.A2 + 2u);
        c.V0 = c.V0 - 10u;
        // A1 = global - (node+20 - 10), with its sign tested as a halfword through <<16. If A1 is
        // negative nothing changes. Otherwise the global is set to the limit and a second global
        // halfword drops by the same amount. For example, global 130 with node+20 = 100 gives A1 =
        // 40, so the global becomes 90 and the second halfword drops by 40.
        c.A1 = c.V1 - c.V0;
        c.V0 = c.A1 << 16;
        if (((int)(c.V0)) < 0) {
            c.V1 = c.V1 - c.A1;
            goto L_801A2474;
        }
        c.V1 = c.V1 - c.A1;
        c.A0 = 2148073472u;
        c.A0 = c.A0 + 29834;
        c.V0 = ((PSMemory)m).ReadU16(c.A0);
        ((PSMemory)m).WriteU16(c.A2 + 2u, (ushort)(c.V1 & 0xFFFF));
        c.V0 = c.V0 - c.A1;
        ((PSMemory)m).WriteU16(c.A0, (ushort)(c.V0 & 0xFFFF));
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 12064;
        c.A1 = 2147745792u;
        c.A1 = c.A1 - 16804;
        c.V0 = ((PSMemory)m).ReadU32(c.A0);
        c.V1 = ((PSMemory)m).ReadU8(c.A1);
        // Every clamp ORs 68 (bits 4 and 64) into a global word. The byte at the second fixed
        // address decides whether the countdown runs.
        c.V0 = c.V0 | 68u;
        if (c.V1 != 0u) {
            ((PSMemory)m).WriteU32(c.A0, c.V0);
        } else {
                ((PSMemory)m).WriteU32(c.A0, c.V0);
            // While that byte is 0, each clamp decrements entity+130. Only when it reaches 0 is
            // the byte set to 1 and the push code reached, so with the 96 from setup the 96th
            // clamp is the first to continue.
            c.V0 = ((PSMemory)m).ReadU16(c.S2 + 130u);
            c.V0 = c.V0 - 1u;
            ((PSMemory)m).WriteU16(c.S2 + 130u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto L_801A2474;
            }
            c.V0 = 1u;
            ((PSMemory)m).WriteU8(c.A1, (byte)(c.V0 & 0xFF));
        }
        // If the word at A2+8 is 0, no push is set. Otherwise entity+136 becomes 1536, and
        // RLIB_PlaySfxPositional gets A0 = 1544 only when the low four bits of a global word are
        // 0.
        c.V0 = ((PSMemory)m).ReadU32(c.A2 + 8u);
        if (c.V0 == 0u) {
            goto L_801A2474;
        }
        c.V0 = 2147745792u;
        c.V0 = ((PSMemory)m).ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 15u;
        if (c.V0 != 0u) {
            c.V0 = 1536u;
        } else {
                c.V0 = 1536u;
            c.A0 = 1544u;
            c.RA = 2149195512u;
            RLIB_PlaySfxPositional(c, m);
            c.V0 = 1536u;
        }
        ((PSMemory)m).WriteU32(c.S2 + 136u, c.V0);
        goto L_801A2474;
    // This mirrors the branch above for the other side: the limit is node+8 plus 10, the clamp
    // happens only when A1 is not positive, the flags are 72 (bits 8 and 64), and the push is
    // -1536 (4294965760 as unsigned).
    L_801A1F80:
        c.V0 = ((PSMemory)m).ReadU16(c.S1 + 8u);
        c.V1 = ((PSMemory)m).ReadU16(c.A2 + 2u);
        c.V0 = c.V0 + 10u;
        c.A1 = c.V1 - c.V0;
        c.V0 = c.A1 << 16;
        if (((int)(c.V0)) > 0) {
            c.V1 = c.V1 - c.A1;
        } else {
                c.V1 = c.V1 - c.A1;
            c.A0 = 2148073472u;
            c.A0 = c.A0 + 29834;
            c.V0 = ((PSMemory)m).ReadU16(c.A0);
            ((PSMemory)m).WriteU16(c.A2 + 2u, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 - c.A1;
            ((PSMemory)m).WriteU16(c.A0, (ushort)(c.V0 & 0xFFFF));
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12064;
            c.A1 = 2147745792u;
            c.A1 = c.A1 - 16804;
            c.V0 = ((PSMemory)m).ReadU32(c.A0);
            c.V1 = ((PSMemory)m).ReadU8(c.A1);
            c.V0 = c.V0 | 72u;
            if (c.V1 != 0u) {
                ((PSMemory)m).WriteU32(c.A0, c.V0);
            } else {
                    ((PSMemory)m).WriteU32(c.A0, c.V0);
                c.V0 = ((PSMemory)m).ReadU16(c.S2 + 130u);
                c.V0 = c.V0 - 1u;
                ((PSMemory)m).WriteU16(c.S2 + 130u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L_801A2474;
                }
                c.V0 = 1u;
                ((PSMemory)m).WriteU8(c.A1, (byte)(c.V0 & 0xFF));
            }
            c.V0 = ((PSMemory)m).ReadU32(c.A2 + 8u);
            if (c.V0 == 0u) {
                c.V1 = 4294965760u;
            } else {
                    c.V1 = 4294965760u;
                c.V0 = 2147745792u;
                c.V0 = ((PSMemory)m).ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15u;
                if (c.V0 != 0u) {
                    ((PSMemory)m).WriteU32(c.S2 + 136u, c.V1);
                } else {
                        ((PSMemory)m).WriteU32(c.S2 + 136u, c.V1);
                    c.A0 = 1544u;
                    c.RA = 2149195692u;
                    RLIB_PlaySfxPositional(c, m);
                }
            }
        }
L_801A2474:
        c.V0 = ((PSMemory)m).ReadU32(c.S2 + 132u);
        // If |entity+132| exceeds 4096, the damping factor becomes 2. In this method only setup
        // writes 64 back.
        if (((int)(c.V0)) < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = ((int)(c.V0) < 4097) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = 2u;
        } else {
                c.V0 = 2u;
            ((PSMemory)m).WriteU16(c.S2 + 140u, (ushort)(c.V0 & 0xFFFF));
        }
    }
L_801A1C40:
    c.V1 = ((PSMemory)m).ReadU32(c.S2 + 132u);
    c.V0 = ((PSMemory)m).ReadU32(c.S2 + 136u);
    // This motion step is shared by every surviving path. A0 = entity+132 + entity+136, and a zero
    // sum is stored as is.
    c.A0 = c.V1 + c.V0;
    if (c.A0 == 0u) {
        ((PSMemory)m).WriteU32(c.S2 + 132u, c.A0);
    } else {
            ((PSMemory)m).WriteU32(c.S2 + 132u, c.A0);
        c.V0 = ((PSMemory)m).ReadU32(c.S2 + 136u);
        if (c.A0 != 0u) {
            // Signed division of entity+136 by A0. The quotient of -2147483648 by -1 is taken as
            // 2147483648 in LO, and Bios.Break is called for that case and for a zero divisor.
            if (c.V0 == 2147483648u && c.A0 == 0xFFFFFFFFu) {
                c.LO = 2147483648u;
                c.HI = 0u;
            } else {
                    c.LO = (uint)((int)c.V0 / (int)c.A0);
                c.HI = (uint)((int)c.V0 % (int)c.A0);
            }
        }
        if (c.A0 == 0u) {
            Bios.Break(c, m);
        }
        c.At = 4294967295u;
        if (c.A0 != c.At) {
            c.At = 2147483648u;
        } else {
                c.At = 2147483648u;
            if (c.V0 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        // entity+132 becomes A0 minus the quotient. For example, entity+132 = 0 and entity+136 =
        // 1536 give A0 = 1536 and quotient 1, so 1535 is stored.
        c.V0 = c.A0 - c.V0;
        ((PSMemory)m).WriteU32(c.S2 + 132u, c.V0);
    }
    c.V0 = (uint)(short)((PSMemory)m).ReadU16(c.S2 + 140u);
    c.V1 = ((PSMemory)m).ReadU32(c.S2 + 132u);
    // The damping term is factor times entity+132, divided by 256 rounding toward zero (255 is
    // added to negatives before the shift). With factor 64, 1000 loses 250 and becomes 750, and
    // -1000 loses -250 and becomes -750.
    long product = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V0 = c.LO;
    if (((int)(c.V0)) < 0) {
        c.V0 = c.V0 + 255u;
    }
    c.V0 = (uint)(((int)(c.V0)) >> 8);
    c.V0 = c.V1 - c.V0;
    c.V1 = c.V0;
    if (((int)(c.V1)) >= 0) {
        ((PSMemory)m).WriteU32(c.S2 + 132u, c.V0);
    } else {
            ((PSMemory)m).WriteU32(c.S2 + 132u, c.V0);
        c.V1 = c.V1 + 4095u;
    }
    c.A0 = 512u;
    // entity+132 divided by 4096 toward zero is added to entity+128. So 5000 adds 1 and 750 adds
    // 0, which lets motion build up in entity+132 until it passes 4096.
    c.V1 = (uint)(((int)(c.V1)) >> 12);
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 128u);
    c.S1 = ((PSMemory)m).ReadU32(c.S2 + 124u);
    c.V0 = c.V0 + c.V1;
    ((PSMemory)m).WriteU16(c.S2 + 128u, (ushort)(c.V0 & 0xFFFF));
    c.RA = 2149195900u;
    // The projection distance is 512 for all the geometry calls that follow.
    SoTN_main.SetGeomScreen(c, m);
    c.A0 = c.SP + 16u;
    c.V0 = 2048u;
    c.S0 = c.SP + 40u;
    ((PSMemory)m).WriteU16(c.SP + 16u, (ushort)(c.V0 & 0xFFFF));
    // The rotation vector at SP+16 is (2048, entity+128, 0). RotMatrix writes the matrix at SP+40,
    // and S0 keeps that address.
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 128u);
    c.A1 = c.S0;
    ((PSMemory)m).WriteU16(c.SP + 20u, (ushort)0);
    ((PSMemory)m).WriteU16(c.SP + 18u, (ushort)(c.V0 & 0xFFFF));
    c.RA = 2149195936u;
    SoTN_main.RotMatrix(c, m);
    c.V0 = 552u;
    ((PSMemory)m).WriteU32(c.SP + 24u, 0u);
    ((PSMemory)m).WriteU32(c.SP + 28u, 0u);
    ((PSMemory)m).WriteU32(c.SP + 32u, c.V0);
    // The translation at SP+24 is (0, 0, 552), with the signed entity+144 added to Z for a nonzero
    // variant. The matrix is then made current by SetRotMatrix and SetTransMatrix.
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
    if (c.V0 == 0u) {
        c.A0 = c.S0;
    } else {
            c.A0 = c.S0;
        c.V0 = (uint)(short)((PSMemory)m).ReadU16(c.S2 + 144u);
        c.V0 = c.V0 + 552u;
        ((PSMemory)m).WriteU32(c.SP + 32u, c.V0);
    }
    c.A1 = c.SP + 24u;
    c.RA = 2149195992u;
    SoTN_main.TransMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 2149196000u;
    SoTN_main.SetRotMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 2149196008u;
    SoTN_main.SetTransMatrix(c, m);
    c.A0 = c.SP + 16u;
    c.S0 = c.SP + 72u;
    c.A1 = c.S0;
    c.S6 = 2149056512u;
    c.S6 = c.S6 + 2596;
    c.S5 = 2149056512u;
    c.S5 = c.S5 + 2756;
    c.V0 = 144u;
    ((PSMemory)m).WriteU8(c.SP + 104u, (byte)(c.V0 & 0xFF));
    ((PSMemory)m).WriteU8(c.SP + 105u, (byte)(c.V0 & 0xFF));
    ((PSMemory)m).WriteU8(c.SP + 106u, (byte)(c.V0 & 0xFF));
    // The same rotation vector is turned into a second matrix at SP+72 for the light matrix. The
    // colour at SP+104 is grey 144, with the head node's byte 7 as its fourth byte.
    c.V0 = ((PSMemory)m).ReadU8(c.S1 + 7u);
    c.S3 = 0u;
    ((PSMemory)m).WriteU8(c.SP + 107u, (byte)(c.V0 & 0xFF));
    c.RA = 2149196068u;
    SoTN_main.RotMatrix(c, m);
    c.A0 = 88u;
    c.A1 = 88u;
    c.A2 = 88u;
    c.RA = 2149196084u;
    // Back colour 88, far colour 64 and fog range 536/512 set the lighting and depth-cue state
    // that NormalColorDpq reads.
    SoTN_main.SetBackColor(c, m);
    c.A0 = c.S0;
    c.RA = 2149196092u;
    SoTN_main.SetLightMatrix(c, m);
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2852;
    c.RA = 2149196108u;
    SoTN_main.SetColorMatrix(c, m);
    c.A0 = 64u;
    c.A1 = 64u;
    c.A2 = 64u;
    c.RA = 2149196124u;
    SoTN_main.SetFarColor(c, m);
    c.A0 = 536u;
    c.A1 = 512u;
    c.RA = 2149196136u;
    SoTN_main.SetFogNear(c, m);
    c.A0 = (uint)(short)((PSMemory)m).ReadU16(c.S2 + 2u);
    c.A1 = (uint)(short)((PSMemory)m).ReadU16(c.S2 + 6u);
    c.S1 = c.SP + 112u;
    c.RA = 2149196152u;
    // The screen offset is taken from the entity's signed halfwords at +2 and +6.
    SoTN_main.SetGeomOffset(c, m);
    c.S4 = ((PSMemory)m).ReadU32(c.S2 + 152u);
    // Each of the eight passes reads a vertex pointer from base+2596 and a normal pointer from
    // base+2756. RotTransPers writes the screen position to slot 4*i of the fixed output area.
    // NormalColorDpq writes the lit colour 32 bytes further on, using the depth value RotTransPers
    // left at SP+120.
    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.S0 = c.S3 << 2;
        c.A1 = 528482304u;
        c.A1 = c.S0 + c.A1;
        c.A2 = c.SP + 120u;
        c.A3 = c.SP + 124u;
        c.A0 = ((PSMemory)m).ReadU32(c.S6);
        c.S6 = c.S6 + 4u;
        c.S3 = c.S3 + 1u;
        c.RA = 2149196192u;
        SoTN_main.RotTransPers(c, m);
        c.A1 = c.S1;
        c.A0 = ((PSMemory)m).ReadU32(c.S5);
        c.S5 = c.S5 + 4u;
        c.RA = 2149196208u;
        SoTN_main.VectorNormalS(c, m);
        c.A3 = 528482304u;
        c.A3 = c.A3 | 32u;
        c.A0 = c.S1;
        c.A1 = c.SP + 104u;
        c.A2 = ((PSMemory)m).ReadU32(c.SP + 120u);
        c.A3 = c.S0 + c.A3;
        c.RA = 2149196236u;
        SoTN_main.NormalColorDpq(c, m);
        c.V0 = (int)(c.S3) < 8 ? 1u : 0u;
    } while (c.V0 != 0u);
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
    if (c.V0 != 0u) {
        // FP is passed to the dispatched routine: 1 for a nonzero variant, 2 for variant 0.
        c.FP = 1u;
    } else {
            c.FP = 1u;
        c.FP = 2u;
    }
    c.S1 = ((PSMemory)m).ReadU32(c.S2 + 124u);
    // The face loop covers the first four nodes. Each face has four u32 vertex indices in the
    // table at base+2788, 16 bytes apart per face; S0 points at index 0, V1 and A1 at indices 1
    // and 2, and S5 at index 3.
    c.S3 = 0u;
    c.S7 = 528482304u;
    c.S6 = 528482304u;
    c.S6 = c.S6 | 32u;
    c.T4 = 2149056512u;
    c.T4 = c.T4 + 2788;
    c.S5 = c.T4 + 12u;
    c.S0 = 2149056512u;
    c.S0 = c.S0 + 2788;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = c.S3 << 4;
        c.T4 = 2149056512u;
        c.T4 = c.T4 + 2788;
        c.V0 = ((PSMemory)m).ReadU32(c.S0);
        c.V1 = c.T4 + 4u;
        // Each index times 4 selects a slot. Through S7 it reads a projected position, stored at
        // node +8, +20, +32 and +44; through S6 (32 bytes on) it reads a colour, stored at +4,
        // +16, +28 and +40. For example, index 5 reads offsets 20 and 52.
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S7;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        c.V1 = c.A1 + c.V1;
        ((PSMemory)m).WriteU32(c.S1 + 8u, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S7;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 20u, c.V0);
        c.V0 = c.T4 + 8u;
        c.A1 = c.A1 + c.V0;
        c.V0 = ((PSMemory)m).ReadU32(c.A1);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S7;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 32u, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.S5);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S7;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 44u, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S6;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 4u, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.V1);
        c.A0 = ((PSMemory)m).ReadU32(c.S1 + 8u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S6;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 16u, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.A1);
        c.A2 = ((PSMemory)m).ReadU32(c.S1 + 32u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S6;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 28u, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.S5);
        c.A1 = ((PSMemory)m).ReadU32(c.S1 + 20u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S6;
        c.V0 = ((PSMemory)m).ReadU32(c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 40u, c.V0);
        c.RA = 2149196552u;
        // NormalClip gets the first three positions. A result of 0 or below sets bit 8 of node+50
        // and skips the routine.
        SoTN_main.NormalClip(c, m);
        c.V1 = ((PSMemory)m).ReadU16(c.S1 + 50u);
        c.V1 = c.V1 & 65527u;
        if (((int)(c.V0)) > 0) {
            ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFF));
        } else {
                ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V1 | 8u;
            ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
            goto L_801A225C;
        }
        // For a positive result, bit 8 is cleared and the routine gets the node, FP, the current
        // trailing node S4 and the output area plus 64. Its result replaces S4, and bit 8 is set
        // again afterwards.
        c.A0 = c.S1;
        c.A1 = c.FP;
        c.A2 = c.S4;
        c.A3 = 528482304u;
        c.A3 = c.A3 | 64u;
        c.RA = 2149196608u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149234500u);
        c.V1 = ((PSMemory)m).ReadU16(c.S1 + 50u);
        c.S4 = c.V0;
        c.V1 = c.V1 | 8u;
        ((PSMemory)m).WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFF));
L_801A225C:
        c.S1 = ((PSMemory)m).ReadU32(c.S1);
        // S5 and S0 advance 16 bytes to the next face's indices, and S1 follows the node link.
        c.S5 = c.S5 + 16u;
        c.S3 = c.S3 + 1u;
        c.V0 = (int)(c.S3) < 4 ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.S0 = c.S0 + 16u;
    }
    c.S0 = c.S0 + 16u;
    // Every node from the final S4 to the end of the chain gets +50 = 8.
    if (c.S4 == 0u) {
        c.V0 = 8u;
    } else {
            c.V0 = 8u;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ((PSMemory)m).WriteU16(c.S4 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.S4 = ((PSMemory)m).ReadU32(c.S4);
        } while (c.S4 != 0u);
    }
    c.V0 = ((PSMemory)m).ReadU16(c.S2 + 48u);
    if (c.V0 == 0u) {
        // For variant 0, the fifth node's brightness is |rcos(entity+128)| * 40 / 4096, rounding
        // toward zero. A result of 4096 gives 40 and 2048 gives 20. The value goes to bytes 4-6,
        // and the word at +4 is copied to the other three corners.
        c.A0 = (uint)(short)((PSMemory)m).ReadU16(c.S2 + 128u);
        c.S1 = ((PSMemory)m).ReadU32(c.S2 + 148u);
        c.RA = 2149196708u;
        SoTN_main.rcos(c, m);
        if (((int)(c.V0)) < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1 << 3;
        if (((int)(c.V0)) < 0) {
            c.V0 = c.V0 + 4095u;
        }
        c.V0 = (uint)(((int)(c.V0)) >> 12);
        ((PSMemory)m).WriteU8(c.S1 + 4u, (byte)(c.V0 & 0xFF));
        ((PSMemory)m).WriteU8(c.S1 + 6u, (byte)(c.V0 & 0xFF));
        ((PSMemory)m).WriteU8(c.S1 + 5u, (byte)(c.V0 & 0xFF));
        c.V0 = ((PSMemory)m).ReadU32(c.S1 + 4u);
        c.V1 = ((PSMemory)m).ReadU32(c.S1 + 4u);
        c.A0 = ((PSMemory)m).ReadU32(c.S1 + 4u);
        ((PSMemory)m).WriteU32(c.S1 + 16u, c.V0);
        ((PSMemory)m).WriteU32(c.S1 + 28u, c.V1);
        ((PSMemory)m).WriteU32(c.S1 + 40u, c.A0);
    }
// Restores the saved registers from their entry offsets and releases the frame; the destroy path
// also returns through here.
L_801A2A40:
    c.RA = ((PSMemory)m).ReadU32(c.SP + 164u);
    c.FP = ((PSMemory)m).ReadU32(c.SP + 160u);
    c.S7 = ((PSMemory)m).ReadU32(c.SP + 156u);
    c.S6 = ((PSMemory)m).ReadU32(c.SP + 152u);
    c.S5 = ((PSMemory)m).ReadU32(c.SP + 148u);
    c.S4 = ((PSMemory)m).ReadU32(c.SP + 144u);
    c.S3 = ((PSMemory)m).ReadU32(c.SP + 140u);
    c.S2 = ((PSMemory)m).ReadU32(c.SP + 136u);
    c.S1 = ((PSMemory)m).ReadU32(c.SP + 132u);
    c.S0 = ((PSMemory)m).ReadU32(c.SP + 128u);
    c.SP = c.SP + 168u;
}
}
}
