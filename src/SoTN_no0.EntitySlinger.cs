/*
 * Runs one update of an entity whose address arrives in A0, as a state machine keyed on the
 * halfword step at +44. The step picks a code address from a table in emulated memory, and a
 * switch maps each listed address to a labelled block; unlisted addresses go to Dispatcher.Call.
 * The first blocks initialize the entity, wait on collision helpers, set facing from the player's
 * side along with X velocity, spawn a child entity, set X and Y velocities, and finally create up
 * to seven children before destroying the parent, all sharing the epilogue at L_40450. The later
 * blocks act on S2 and S4 instead, stepping fields such as +126, +130 and +134, spawning further
 * entities, and ending through Dispatcher.Call or helper calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
public static partial class SoTN_no0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySlinger(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 40;
        ps.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the entity address through every helper call below, because A0 is reused for
        // helper arguments.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 32, c.RA);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 24, c.S2);
        ps.WriteU32(c.SP + 16, c.S0);
        // Bit 256 of the 32-bit flag word at +52 forces the step at +44 to 6 before the step is
        // read; with the bit clear, the stored step is left alone and V0 merely holds 6.
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;

            if (c.V0 == 0u) {
            c.V0 = 6;
            goto L_40168;
        }
        c.V0 = 6;
        ps.WriteU16(c.S1 + 44, unchecked((ushort)(c.V0)));
        L_40168:
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);

            if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_40450;
        }
        // The step selects a 32-bit entry from a table at base+5916 in emulated memory; step 3,
        // for example, reads the word 12 bytes in.
        c.V0 = c.V1 << 2;
        c.At = 2149318656;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At + 5916);
        // Table values not listed here go to Dispatcher.Call, which runs the code at that address,
        // and the method returns right after.
        switch (c.V0) {
        case 2149414608:
            goto L_401A8;
        case 2149414644:
            goto L_40244;
        case 2149414688:
            goto L_40268;
        case 2149414780:
            goto L_40314;
        case 2149414888:
            goto L_40490;
        case 2149415176:
            goto L_40508;
        case 2149415456:
            goto L_405A8;
        case 2149417880:
            goto L_40A68;
        case 2149418300:
            goto L_40B2C;
        case 2149418436:
            goto L_40B84;
        case 2149418540:
            goto L_40C4C;
        case 2149418688:
            goto L_40C84;
        case 2149418804:
            goto L_40CE4;
        case 2149418904:
            goto L_40D48;
        case 2149419076:
            goto L_40DC4;
        case 2149419384:
            goto L_40EAC;
        case 2149419820:
            goto L_40F38;
        default:
            Dispatcher.Call(c, ps, c.V0);
            return;
        }
        L_401A8:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2996;
        // Each helper call first loads RA with a fixed address, keeping the register state that
        // the called code may read or save consistent.
        c.RA = 2149414624;
        InitializeEntity_no0(c, ps);
        c.V0 = 80;
        ps.WriteU8(c.S1 + 124, unchecked((byte)(c.V0)));
        ps.WriteU8(c.S1 + 128, unchecked((byte)(0)));
        ps.WriteU8(c.S1 + 132, unchecked((byte)(0)));
        goto L_40450;
        L_40244:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8788;
        c.RA = 2149414660;
        UnkCollisionFunc3_no0(c, ps);

            if (c.V0 == 0u) {
            goto L_40450;
        }
        c.V0 = ps.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S1 + 44, unchecked((ushort)(c.V0)));
        goto L_40450;
        L_40268:
        c.RA = 2149414696;
        GetSideToPlayer_no0(c, ps);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8596;
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU8(c.S1 + 20);
        c.A1 = c.S1;
        ps.WriteU8(c.S1 + 128, unchecked((byte)(c.V0)));
        c.RA = 2149414732;
        // Called with A0 set to a data address and A1 set to this entity; its result is not read
        // here.
        Dispatcher.Call(c, ps, 2149349680);
        c.V0 = ps.ReadU8(c.S1 + 128);

            // +128 selects the X velocity written to +8: nonzero gives 32768, and zero gives
            // 4294934528, which is -32768 in two's complement.
            if (c.V0 != 0u) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        ps.WriteU32(c.S1 + 8, (c.V0));
        c.RA = 2149414760;
        GetDistanceToPlayerX_no0(c, ps);
        // The compare is signed, so a negative distance also counts as under 76; in that case the
        // step becomes 3, otherwise it is kept. Both paths then run SlingerAttackCheck.
        c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);

            if (c.V0 == 0u) {
            c.V0 = 3;
            goto L_403F0;
        }
        c.V0 = 3;
        ps.WriteU16(c.S1 + 44, unchecked((ushort)(c.V0)));
        goto L_403F0;
        L_40314:
        c.RA = 2149414788;
        GetSideToPlayer_no0(c, ps);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8612;
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU8(c.S1 + 20);
        c.A1 = c.S1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU8(c.S1 + 128, unchecked((byte)(c.V0)));
        c.RA = 2149414828;
        Dispatcher.Call(c, ps, 2149349680);
        c.V0 = ps.ReadU8(c.S1 + 128);

            if (c.V0 != 0u) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        ps.WriteU32(c.S1 + 8, (c.V0));
        c.RA = 2149414856;
        GetDistanceToPlayerX_no0(c, ps);
        // A distance under 93 keeps the step; 93 or more sets step 2.
        c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);

            if (c.V0 != 0u) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            ps.WriteU16(c.S1 + 44, unchecked((ushort)(c.V0)));
        }
        L_403F0:
        c.A0 = c.S1;
        c.RA = 2149414880;
        SlingerAttackCheck(c, ps);
        goto L_40450;
        L_40490:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8628;
        c.A1 = c.S1;
        c.RA = 2149414904;
        Dispatcher.Call(c, ps, 2149349680);
        c.V1 = c.V0;
        c.V0 = c.V1 & 255;

            if (c.V0 != 0u) {
            c.V0 = c.V1 & 128;
            goto L_40494;
        }
        c.V0 = c.V1 & 128;
        c.A0 = 3;
        c.RA = 2149414928;
        SetStep_no0(c, ps);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8780;
        // The byte table at base+8780 is indexed as two rows of four: bit 0 of +48 picks the row,
        // and the incremented counter at +132 masked to 0–3 picks the column. With +48 = 1 and the
        // counter going from 5 to 6, the row offset is 4 and the column is 2, giving byte 6.
        c.V1 = ps.ReadU8(c.S1 + 132);
        c.V0 = ps.ReadU16(c.S1 + 48);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        ps.WriteU8(c.S1 + 132, unchecked((byte)(c.V1)));
        c.V1 = c.V1 & 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = ps.ReadU8(c.V0);
        ps.WriteU8(c.S1 + 124, unchecked((byte)(c.V0)));
        goto L_40450;
        // A child is spawned only when bit 128 of the result is set, the signed halfword at +86
        // equals 10, and the position passes both range checks below.
        L_40494:

            if (c.V0 == 0u) {
            c.V0 = 10;
            goto L_40450;
        }
        c.V0 = 10;
        c.V1 = (uint)(short)(ps.ReadU16(c.S1 + 86));

            if (c.V1 != 10) {
            goto L_40450;
        }
        // Adding 16 and masking to 16 bits maps X from -16..272 onto 0..288, so one unsigned test
        // covers the range; X = -8 gives 8 and passes, while X = 273 gives 289 and fails.
        c.V0 = ps.ReadU16(c.S1 + 2);
        c.V0 = c.V0 + 16;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 289 ? 1 : 0);

            if (c.V0 == 0u) {
            goto L_40450;
        }
        // Y at +6 must be under 241 unsigned, so any value that would read as negative fails.
        c.V0 = ps.ReadU16(c.S1 + 6);
        c.V0 = (uint)(c.V0 < 241 ? 1 : 0);

            if (c.V0 == 0u) {
            goto L_40450;
        }
        // AllocEntity_no0 receives a start address and an end 6016 bytes later; a zero result
        // skips the spawn.
        c.A0 = 2148007936;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149415072;
        AllocEntity_no0(c, ps);
        c.S0 = c.V0;

            if (c.S0 == 0u) {
            goto L_40450;
        }
        // The call with A0 = 1736 runs first; then CreateEntityFromCurrentEntity_no0 builds the
        // child with A0 = 59 from this entity.
        c.A0 = 1736;
        c.RA = 2149415092;
        Dispatcher.Call(c, ps, 2149369432);
        c.A0 = 59;
        c.A1 = c.S0;
        c.RA = 2149415104;
        CreateEntityFromCurrentEntity_no0(c, ps);
        c.V0 = ps.ReadU16(c.S1 + 20);

            // When the facing is nonzero, 8 is subtracted from the child's X; when it is zero, 8
            // is added. Then 16 is subtracted from its Y, and it copies the parent's facing.
            if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        } else {
            c.V0 = ps.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        ps.WriteU16(c.S0 + 2, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 16;
        ps.WriteU16(c.S0 + 6, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU16(c.S1 + 20);
        ps.WriteU16(c.S0 + 20, unchecked((ushort)(c.V0)));
        goto L_40450;
        L_40508:
        c.V1 = ps.ReadU16(c.S1 + 46);
        c.V0 = 1;

            if (c.V1 != c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_40558;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8788;
        c.RA = 2149415360;
        UnkCollisionFunc3_no0(c, ps);

            if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 46, unchecked((ushort)(c.V0)));
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8796;
        c.A1 = 2;
        c.RA = 2149415400;
        CheckFieldCollision_no0(c, ps);
        goto L_40450;
        // The remaining sub-states sort as follows: 0 runs the velocity setup below, 2 goes to
        // L_40550, and any other value only returns.
        L_40558:

            if (c.V0 != 0u) {
            if (c.V1 != 0u) {
                goto L_40450;
            }
        } else {
            c.V0 = 2;

                if (c.V1 != c.V0) {
                goto L_40450;
            }
            goto L_40550;
        }
        // In sub-state 0, a set bit 0 in the helper result means nothing happens this frame;
        // otherwise new velocities are set.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8644;
        c.A1 = c.S1;
        c.RA = 2149415252;
        Dispatcher.Call(c, ps, 2149349680);
        c.V0 = c.V0 & 1;

            if (c.V0 != 0u) {
            goto L_40450;
        }
        c.S0 = ps.ReadU8(c.S1 + 128);
        c.RA = 2149415276;
        // Random_no0 & 3 equal to 0, one result in four, flips the direction byte taken from +128;
        // the other three keep it. The direction then picks X velocity 131072 or its negative,
        // 4294836224.
        Random_no0(c, ps);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0u) {
            c.V0 = c.S0 & 255;
        } else {
            c.V0 = c.S0 & 255;
            c.S0 = c.S0 ^ 1;
            c.V0 = c.S0 & 255;
        }
        if (c.V0 != 0u) {
            c.V0 = 131072;
        } else {
            c.V0 = 131072;
            c.V0 = 4294836224;
        }
        ps.WriteU32(c.S1 + 8, (c.V0));
        c.V1 = ps.ReadU16(c.S1 + 46);
        // Y velocity at +12 becomes 4294770688, which is -196608 in two's complement. The
        // halfwords at +80 and +82 are cleared and the sub-state moves to 1.
        c.V0 = 4294770688;
        ps.WriteU32(c.S1 + 12, (c.V0));
        ps.WriteU16(c.S1 + 80, unchecked((ushort)(0)));
        ps.WriteU16(c.S1 + 82, unchecked((ushort)(0)));
        c.V1 = c.V1 + 1;
        ps.WriteU16(c.S1 + 46, unchecked((ushort)(c.V1)));
        goto L_40450;
        L_40550:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8656;
        c.A1 = c.S1;
        c.RA = 2149415424;
        Dispatcher.Call(c, ps, 2149349680);
        c.V0 = c.V0 & 1;

            if (c.V0 == 0u) {
            goto L_40450;
        }
        ps.WriteU16(c.S1 + 46, unchecked((ushort)(0)));
        c.A0 = 3;
        c.RA = 2149415448;
        SetStep_no0(c, ps);
        goto L_40450;
        L_405A8:
        c.A0 = 1578;
        c.RA = 2149415464;
        Dispatcher.Call(c, ps, 2149369432);
        c.S2 = 0u;
        c.S3 = 2149056512;
        c.S3 = c.S3 + 8748;
        // S2 counts the children and S3 holds the base of the X offset table; both are
        // callee-saved registers that the epilogue restores.
        do {
            Interrupts.Poll(c, ps);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149415492;
            AllocEntity_no0(c, ps);
            c.S0 = c.V0;

                        // When allocation fails, V0 is zero from the result, so the loop condition
                        // ends the burst early and the remaining children are not made.
                        if (c.S0 == 0u) {
                c.A0 = 60;
                goto L_40A40;
            }
            c.A0 = 60;
            c.A1 = c.S0;
            c.RA = 2149415512;
            CreateEntityFromCurrentEntity_no0(c, ps);
            c.V1 = ps.ReadU16(c.S1 + 20);
            c.V0 = c.S2 & 255;
            ps.WriteU16(c.S0 + 48, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.S0 + 20, unchecked((ushort)(c.V1)));
            // Per-child data comes from parallel tables indexed by i: bytes at +8684 + i go to
            // +136, halfword X offsets sit at +8748 + 2i, halfword Y offsets at +8764 + 2i, and
            // 32-bit X and Y velocities at +8692 + 4i and +8720 + 4i.
            c.V1 = c.S2 & 255;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU8(c.At + 8684);
            ps.WriteU8(c.S0 + 136, unchecked((byte)(c.V0)));
            c.V0 = ps.ReadU16(c.S1 + 20);

            // The X offset is subtracted when the parent's facing is nonzero and added when it is
            // zero.
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 1;
                goto L_40960;
            }
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S3;
            c.V1 = ps.ReadU16(c.S0 + 2);
            c.V0 = ps.ReadU16(c.V0);
            c.V1 = c.V1 - c.V0;
            goto L_40954;
            L_40960:
            c.V0 = c.V0 + c.S3;
            c.V1 = ps.ReadU16(c.S0 + 2);
            c.V0 = ps.ReadU16(c.V0);
            c.V1 = c.V1 + c.V0;
            L_40954:
            ps.WriteU16(c.S0 + 2, unchecked((ushort)(c.V1)));
            c.A0 = c.S2 & 255;
            c.V1 = c.A0 << 1;
            c.V0 = ps.ReadU16(c.S0 + 6);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU16(c.At + 8764);
            c.A0 = c.A0 << 2;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S0 + 6, unchecked((ushort)(c.V0)));
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU32(c.At + 8692);
            ps.WriteU32(c.S0 + 8, (c.V0));
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU32(c.At + 8720);
            // The counter is compared after masking to 8 bits, so a full run covers i = 0 through
            // 6, making seven children.
            c.S2 = c.S2 + 1;
            ps.WriteU32(c.S0 + 12, (c.V0));
            c.V0 = c.S2 & 255;
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            L_40A40:;
        } while (c.V0 != 0u);
        // The parent is destroyed only after the loop has finished copying from it.
        c.A0 = c.S1;
        c.RA = 2149415712;
        DestroyEntity_no0(c, ps);
        L_40450:;
        // Shared epilogue: reloads the saved registers and releases the 40-byte frame.
        c.RA = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
        // From here on, the blocks use the entity address in S2 and the value in S4 as they stand
        // in the context, since this method does not assign them on these paths. They finish
        // through Dispatcher.Call to a fixed address or through helper calls.
        L_40A68:

            if (c.S4 != 0u) {
            c.V0 = 3;
            goto L_40E90;
        }
        // With S4 = 0, eleven children are created in the 188-byte slots that follow S2. S1 runs
        // 20 bytes ahead of the slot pointer S3, so S1+28 is the child's +48, which receives 1 to
        // 11, and S1 is its +20, which receives the parent's facing.
        c.V0 = 3;
        c.S3 = c.S2 + 188;
        c.S0 = 1;
        c.S1 = c.S2 + 208;
        while (true) {
            Interrupts.Poll(c, ps);
            c.A0 = 61;
            c.A1 = c.S3;
            c.RA = 2149417912;
            CreateEntityFromCurrentEntity_no0(c, ps);
            ps.WriteU16(c.S1 + 28, unchecked((ushort)(c.S0)));
            c.S0 = c.S0 + 1;
            c.V0 = ps.ReadU16(c.S2 + 20);
            c.S3 = c.S3 + 188;
            ps.WriteU16(c.S1, unchecked((ushort)(c.V0)));
            c.V0 = (uint)((int)c.S0 < 12 ? 1 : 0);

                        if (c.V0 != 0u) {
                c.S1 = c.S1 + 188;
                continue;
            }
            break;
        }
        c.S1 = c.S1 + 188;
        c.V0 = 3;
        L_40E90:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2804;
        // Byte +25 is set to 3 on both paths before InitializeEntity_no0.
        ps.WriteU8(c.S2 + 25, unchecked((byte)(c.V0)));
        c.RA = 2149417964;
        InitializeEntity_no0(c, ps);
        c.A0 = 11;

            if (c.S4 != c.A0) {
            c.V1 = 4227792896;
            goto L_40AEC;
        }
        // Only when S4 = 11 does the mask 0xFBFFFFFF clear bit 26 of the flag word at +52.
        c.V1 = 4227792896;
        c.V0 = ps.ReadU32(c.S2 + 52);
        c.V1 = c.V1 | 65535;
        c.V0 = c.V0 & c.V1;
        ps.WriteU32(c.S2 + 52, (c.V0));
        // +86 gets 1 for S4 = 0, 2 for S4 = 11, and 9 for every other value.
        L_40AEC:

            if (c.S4 == 0u) {
            c.V0 = 1;
            goto L_40B02;
        }
        c.V0 = 1;

            if (c.S4 != c.A0) {
            c.V0 = 9;
            goto L_40B00;
        }
        c.V0 = 9;
        c.V0 = 2;
        L_40B00:
        L_40B02:
        ps.WriteU16(c.S2 + 86, unchecked((ushort)(c.V0)));
        // +36 is the halfword read from a fixed global address, plus 2*S4, plus 65504, which wraps
        // to -32; for S4 = 3 the result is the global value minus 26.
        c.V1 = c.S4 << 1;
        c.A0 = 65504;
        c.V0 = 2147942400;
        c.V0 = ps.ReadU16(c.V0 + 13308);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S2 + 36, unchecked((ushort)(c.V0)));
        c.RA = 2149418048;
        // Facing at +20 takes bit 0 of GetSideToPlayer_no0 directly, unlike the earlier blocks,
        // which invert it.
        GetSideToPlayer_no0(c, ps);
        c.V0 = c.V0 & 1;

            if (c.S4 != 0u) {
            ps.WriteU16(c.S2 + 20, unchecked((ushort)(c.V0)));
            goto L_40B24;
        }
        // S4 = 0 sets bytes +70 and +71 to 12 and halfwords +16 and +18 to -8 and 8. S4 = 11 uses
        // 16, 8, 16 and 0 and skips +62, which every other S4 sets to 32767.
        ps.WriteU16(c.S2 + 20, unchecked((ushort)(c.V0)));
        c.V0 = 12;
        ps.WriteU8(c.S2 + 70, unchecked((byte)(c.V0)));
        ps.WriteU8(c.S2 + 71, unchecked((byte)(c.V0)));
        c.V0 = 4294967288;
        ps.WriteU16(c.S2 + 16, unchecked((ushort)(c.V0)));
        c.V0 = 8;
        ps.WriteU16(c.S2 + 18, unchecked((ushort)(c.V0)));
        L_40B24:
        c.V0 = 11;

            if (c.S4 != c.V0) {
            c.V0 = 32767;
            goto L_40BA0;
        }
        c.V0 = 32767;
        c.V0 = 16;
        ps.WriteU8(c.S2 + 70, unchecked((byte)(c.V0)));
        c.V0 = 8;
        ps.WriteU8(c.S2 + 71, unchecked((byte)(c.V0)));
        c.V0 = 16;
        ps.WriteU16(c.S2 + 16, unchecked((ushort)(c.V0)));
        ps.WriteU16(c.S2 + 18, unchecked((ushort)(0)));
        goto L_40B30;
        L_40BA0:
        ps.WriteU16(c.S2 + 62, unchecked((ushort)(c.V0)));
        L_40B30:
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S4;
        c.V0 = c.V0 << 7;
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
        c.V0 = 1152;
        ps.WriteU16(c.S2 + 136, unchecked((ushort)(c.V0)));
        // +130 starts at S4*64 + 256. S4 = 0 then quarters it to 64, S4 = 1 halves 320 to 160, and
        // S4 = 2 scales 384 by 3/4 to 288. The sign-bias adds make these shifts round toward zero,
        // as signed division does.
        c.V0 = c.S4 << 6;
        c.V0 = c.V0 + 256;

            if (c.S4 != 0u) {
            ps.WriteU16(c.S2 + 130, unchecked((ushort)(c.V0)));
            goto L_40B4C;
        }
        ps.WriteU16(c.S2 + 130, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);

            if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 3;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        ps.WriteU16(c.S2 + 130, unchecked((ushort)(c.V0)));
        L_40B4C:
        c.V0 = 1;

            if (c.S4 != c.V0) {
            c.V0 = 2;
            goto L_40B00E;
        }
        c.V0 = 2;
        c.V0 = ps.ReadU16(c.S2 + 130);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16(c.S2 + 130, unchecked((ushort)(c.V1)));
        c.V0 = 2;
        L_40B00E:

            if (c.S4 != c.V0) {
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.V1 = (uint)(short)(ps.ReadU16(c.S2 + 130));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;

            if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 3;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        ps.WriteU16(c.S2 + 130, unchecked((ushort)(c.V0)));
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40B2C:
        c.V1 = (uint)(short)(ps.ReadU16(c.S2 + 2));
        c.V0 = (uint)((int)c.V1 < 288 ? 1 : 0);

            if (c.V0 != 0u) {
            c.V0 = (uint)((int)c.V1 < -31 ? 1 : 0);
            goto L_40B8A;
        }
        c.V0 = (uint)((int)c.V1 < -31 ? 1 : 0);

            if (c.V0 != 0u) {
            c.V0 = (uint)(short)(ps.ReadU16(c.S2 + 6));
            c.V0 = (uint)((int)c.V0 < 232 ? 1 : 0);

                        if (c.V0 == 0u) {
                goto L_40B8C;
            }
        }
        L_40B8A:
        c.V0 = ps.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S2 + 132, unchecked((ushort)(c.V0)));
        L_40B8C:
        c.V0 = ps.ReadU16(c.S2 + 126);
        c.V1 = ps.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + 48;
        c.V1 = c.V1 & 31;
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
        c.V0 = 31;

            if (c.V1 != c.V0) {
            c.V0 = 11;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.V0 = 11;

            if (c.S4 != c.V0) {
            c.A0 = 1707;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.A0 = 1707;
        c.V0 = 2149056512;
        c.V0 = c.V0 + 8844;
        ps.WriteU16(c.S2 + 80, unchecked((ushort)(0)));
        ps.WriteU16(c.S2 + 82, unchecked((ushort)(0)));
        ps.WriteU32(c.S2 + 76, (c.V0));
        c.RA = 2149418428;
        Dispatcher.Call(c, ps, 2149369432);
        c.V0 = 2;
        goto L_40F1C;
        L_40B84:
        c.V0 = ps.ReadU16(c.S2 + 126);
        c.A0 = 0;
        c.V0 = c.V0 + 48;
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149418472;
        Dispatcher.Call(c, ps, c.V0);
        // The 32-bit word at +80 spans the halfwords +80 and +82 and is compared with 3080192 | 8.
        // A match triggers the call with A0 = 1745 and then spawnSeed with 0.
        c.V1 = 3080192;
        c.V0 = ps.ReadU32(c.S2 + 80);
        c.V1 = c.V1 | 8;

            if (c.V0 == c.V1) {
            c.A0 = 1745;
            c.RA = 2149418500;
            Dispatcher.Call(c, ps, 2149369432);
            c.A0 = 0;
            c.RA = 2149418508;
            spawnSeed(c, ps);
        }
        // Once the signed halfword at +82 turns negative, the step returns to 1 and +86 becomes 2;
        // otherwise nothing more changes.
        c.V0 = (uint)(short)(ps.ReadU16(c.S2 + 82));

            if ((int)c.V0 >= 0) {
            c.V0 = 1;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.V0 = 1;
        ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V0)));
        c.V0 = 2;
        ps.WriteU16(c.S2 + 86, unchecked((ushort)(c.V0)));
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40C4C:
        c.V1 = ps.ReadU16(c.S2 + 144);
        c.V0 = ps.ReadU16(c.S2 + 126);
        c.V1 = c.V1 + 384;
        c.A0 = c.V1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.V0 + 256;
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
        ps.WriteU16(c.S2 + 144, unchecked((ushort)(c.V1)));
        c.RA = 2149418576;
        rsin(c, ps);
        c.V1 = (uint)(short)(ps.ReadU16(c.S2 + 144));
        c.V0 = (uint)((int)c.V0 >> 3);
        // When +144 reads signed as 24576 or more, bit 2 of byte +25 is cleared. After wrapping
        // past 32767 the value reads negative and the bit is left alone; for example, 32640 + 384
        // reads as -32512.
        c.V1 = (uint)((int)c.V1 < 24576 ? 1 : 0);

            if (c.V1 != 0u) {
            ps.WriteU16(c.S2 + 30, unchecked((ushort)(c.V0)));
            goto L_40C70;
        }
        ps.WriteU16(c.S2 + 30, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU8(c.S2 + 25);
        c.V0 = c.V0 & 251;
        ps.WriteU8(c.S2 + 25, unchecked((byte)(c.V0)));
        L_40C70:
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149418636;
        Dispatcher.Call(c, ps, c.V0);
        c.V0 = (uint)(short)(ps.ReadU16(c.S2 + 82));

            // When +82 turns negative, +80 and +82 are cleared, +76 gets another table address,
            // the call with A0 = 1707 runs, and the step advances by one through the write at
            // L_40EEC.
            if ((int)c.V0 >= 0) {
            c.A0 = 1707;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.A0 = 1707;
        c.V0 = 2149056512;
        c.V0 = c.V0 + 8960;
        ps.WriteU16(c.S2 + 80, unchecked((ushort)(0)));
        ps.WriteU16(c.S2 + 82, unchecked((ushort)(0)));
        ps.WriteU32(c.S2 + 76, (c.V0));
        c.RA = 2149418676;
        Dispatcher.Call(c, ps, 2149369432);
        c.V0 = ps.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto L_40EEC;
        L_40C84:
        c.A0 = 0;
        c.V1 = ps.ReadU16(c.S2 + 126);
        c.V0 = 8;
        ps.WriteU8(c.S2 + 70, unchecked((byte)(c.V0)));
        c.V0 = 28;
        ps.WriteU8(c.S2 + 71, unchecked((byte)(c.V0)));
        c.V0 = 8;
        ps.WriteU16(c.S2 + 16, unchecked((ushort)(c.V0)));
        ps.WriteU16(c.S2 + 18, unchecked((ushort)(0)));
        c.V1 = c.V1 + 48;
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V1)));
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149418752;
        Dispatcher.Call(c, ps, c.V0);
        // +132 counts down. When the new value masked to 6 bits is 31, as when 32 becomes 31, the
        // call with A0 = 1745 and then spawnSeed with 1 run; this repeats every 64 decrements.
        c.V0 = ps.ReadU16(c.S2 + 132);
        c.V1 = 31;
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S2 + 132, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 & 63;

            if (c.V0 != c.V1) {
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.A0 = 1745;
        c.RA = 2149418788;
        Dispatcher.Call(c, ps, 2149369432);
        c.A0 = 1;
        c.RA = 2149418796;
        spawnSeed(c, ps);
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40CE4:
        c.V0 = 11;

            if (c.S4 != c.V0) {
            c.A0 = 0;
            goto L_40D24;
        }
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149418836;
        Dispatcher.Call(c, ps, c.V0);
        L_40D24:
        c.V0 = ps.ReadU16(c.S2 + 136);
        c.V1 = ps.ReadU16(c.S2 + 134);
        c.V0 = c.V0 - 8;
        ps.WriteU16(c.S2 + 136, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU16(c.S2 + 126);
        c.V1 = c.V1 - 1;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V1)));
        c.V1 = c.V1 << 16;
        c.V0 = c.V0 + 192;

            if (c.V1 != 0u) {
            ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU16(c.S2 + 44);
        c.V1 = 12;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V1)));
        c.V0 = c.V0 + 1;
        L_40EEC:
        ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V0)));
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40D48:
        c.S0 = 11;

            if (c.S4 != c.S0) {
            c.A0 = 0;
            goto L_40D88;
        }
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149418936;
        Dispatcher.Call(c, ps, c.V0);
        L_40D88:
        c.V0 = (uint)(short)(ps.ReadU16(c.S2 + 134));

            if (c.V0 != 0u) {
            c.V1 = c.V0;
            goto L_40ED0;
        }
        c.V1 = c.V0;
        c.V1 = ps.ReadU16(c.S2 + 126);
        c.V0 = ps.ReadU16(c.S2 + 136);
        c.V1 = c.V1 + 48;
        c.V0 = c.V0 + 16;
        ps.WriteU16(c.S2 + 136, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 1152 ? 1 : 0);

            if (c.V0 != 0u) {
            ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V1)));
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        // At the limit, +136 is clamped to 1152 and the step is taken from the halfword at +46.
        // For S4 = 11 with +46 equal to 1 or 2, one subtraction plus an unsigned test catches both
        // values; then +80 = 7, +82 = 1, +76 gets a table address, and the step becomes 2 instead.
        // +46 = 0 wraps to 0xFFFFFFFF and fails the test.
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V1)));
        c.V1 = ps.ReadU16(c.S2 + 46);
        c.V0 = 1152;
        ps.WriteU16(c.S2 + 136, unchecked((ushort)(c.V0)));

            if (c.S4 != c.S0) {
            ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V1)));
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V1)));
        c.V0 = c.V1 - 1;
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);

            if (c.V0 == 0u) {
            c.V0 = 7;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.V0 = 7;
        ps.WriteU16(c.S2 + 80, unchecked((ushort)(c.V0)));
        c.V0 = 1;
        ps.WriteU16(c.S2 + 82, unchecked((ushort)(c.V0)));
        c.V0 = 2149056512;
        c.V0 = c.V0 + 8844;
        ps.WriteU32(c.S2 + 76, (c.V0));
        c.V0 = 2;
        L_40F1C:
        ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V0)));
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40ED0:
        c.V0 = c.V1 - 1;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V0)));
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40DC4:
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 7;

            if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S2 + 126);
            c.V0 = c.V0 + 384;
            ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
            c.V0 = 11;
            goto L_40D68;
        }
        c.A0 = 1621;
        c.RA = 2149419108;
        Dispatcher.Call(c, ps, 2149369432);
        c.V0 = ps.ReadU16(c.S2 + 126);
        c.V0 = c.V0 + 384;
        ps.WriteU16(c.S2 + 126, unchecked((ushort)(c.V0)));
        c.V0 = 11;
        // For S4 = 11 on even values of +134, the code address from another global word is called
        // with A0 = 224 and A1 = 256. A nonzero result is an entity address, which is destroyed
        // and then rebuilt with A0 = 2 from this entity.
        L_40D68:

            if (c.S4 != c.V0) {
            goto L_41054;
        }
        c.V0 = ps.ReadU16(c.S2 + 134);
        c.V0 = c.V0 & 1;

            if (c.V0 != 0u) {
            c.A0 = 224;
            goto L_41054;
        }
        c.A0 = 224;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14388);
        c.A1 = 256;
        c.RA = 2149419176;
        Dispatcher.Call(c, ps, c.V0);
        c.S3 = c.V0;

            if (c.S3 == 0u) {
            goto L_41054;
        }
        c.A0 = c.S3;
        c.RA = 2149419196;
        DestroyEntity_no0(c, ps);
        c.A0 = 2;
        c.A1 = c.S3;
        c.RA = 2149419208;
        CreateEntityFromCurrentEntity_no0(c, ps);
        c.V0 = 1;
        // The new entity gets +48 = 1 and a +36 two more than the parent's.
        ps.WriteU16(c.S3 + 48, unchecked((ushort)(c.V0)));
        c.V0 = ps.ReadU16(c.S2 + 36);
        c.V0 = c.V0 + 2;
        ps.WriteU16(c.S3 + 36, unchecked((ushort)(c.V0)));
        // X is the parent's X plus (rand & 31), minus 31 when the facing is nonzero (a range of
        // -31..0) or minus 15 otherwise (a range of -15..16). Y adds (rand & 31) - 16, a range of
        // -16..15.
        c.V0 = ps.ReadU16(c.S2 + 20);

            if (c.V0 != 0u) {
            c.RA = 2149419256;
            rand(c, ps);
            c.V1 = ps.ReadU16(c.S2 + 2);
            c.V0 = c.V0 & 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 31;
            goto L_41048;
        }
        c.RA = 2149419284;
        rand(c, ps);
        c.V1 = ps.ReadU16(c.S2 + 2);
        c.V0 = c.V0 & 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 - 15;
        L_41048:
        ps.WriteU16(c.S3 + 2, unchecked((ushort)(c.V1)));
        c.RA = 2149419308;
        rand(c, ps);
        c.V1 = ps.ReadU16(c.S2 + 6);
        c.V0 = c.V0 & 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 - 16;
        ps.WriteU16(c.S3 + 6, unchecked((ushort)(c.V1)));
        L_41054:
        c.V0 = ps.ReadU16(c.S2 + 134);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;

            if (c.V0 != 0u) {
            c.V0 = 12;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.V0 = 12;
        c.V0 = c.V0 - c.S4;
        c.V1 = ps.ReadU16(c.S2 + 44);
        c.V0 = c.V0 << 1;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V0)));
        c.V1 = c.V1 + 1;
        ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V1)));
        Dispatcher.Call(c, ps, 2149420092);
        return;
        L_40EAC:
        c.V0 = ps.ReadU16(c.S2 + 134);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;

            if (c.V0 != 0u) {
            c.V0 = 11;
            Dispatcher.Call(c, ps, 2149420092);
            return;
        }
        c.V0 = 11;

            if (c.S4 == c.V0) {
            c.A0 = 1688;
            c.RA = 2149419428;
            Dispatcher.Call(c, ps, 2149369432);
        }
        c.V0 = ps.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;

            if (c.S4 == 0u) {
            ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V0)));
            goto L_40F68;
        }
        // Nonzero S4 moves Y by +8, calls EntityExplosionSpawn_no0 with A0 = 1 and A1 = 0, then
        // func_801D8DCC.
        ps.WriteU16(c.S2 + 44, unchecked((ushort)(c.V0)));
        c.A0 = 1;
        c.V0 = ps.ReadU16(c.S2 + 6);
        c.A1 = 0;
        c.V0 = c.V0 + 8;
        ps.WriteU16(c.S2 + 6, unchecked((ushort)(c.V0)));
        c.RA = 2149419472;
        EntityExplosionSpawn_no0(c, ps);
        func_801D8DCC(c, ps);
        return;
        L_40F68:
        c.A0 = 2;
        c.RA = 2149419488;
        spawnSeed(c, ps);
        c.A0 = 4;
        c.S1 = (uint)(short)(ps.ReadU16(c.S2 + 2));
        ps.WriteU16(c.S2 + 84, unchecked((ushort)(0)));
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14408);
        c.S3 = (uint)(short)(ps.ReadU16(c.S2 + 6));
        c.A1 = 1;
        c.RA = 2149419520;
        Dispatcher.Call(c, ps, c.V0);
        // The result, sign-extended from 16 bits, is stored at +100; a value of -1 skips the setup
        // below.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;

            if (c.V0 == c.V1) {
            ps.WriteU32(c.S2 + 100, (c.V0));
        } else {
            ps.WriteU32(c.S2 + 100, (c.V0));
            // Otherwise the result i selects a 52-byte record in a global table, since (((3i)<<2)
            // + i)<<2 = 52i; i = 2 starts 104 bytes in. Bit 0x800000 is then set in the flag word
            // at +52.
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S2 + 52, (c.V0));
            c.V0 = 26;
            ps.WriteU16(c.A0 + 26, unchecked((ushort)(c.V0)));
            c.V0 = 351;
            ps.WriteU16(c.A0 + 14, unchecked((ushort)(c.V0)));
            c.V0 = 63;
            ps.WriteU8(c.A0 + 48, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 24, unchecked((byte)(c.V0)));
            c.V0 = 192;
            ps.WriteU8(c.A0 + 25, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 13, unchecked((byte)(c.V0)));
            c.V0 = 255;
            ps.WriteU8(c.A0 + 49, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 37, unchecked((byte)(c.V0)));
            c.V0 = 55;
            ps.WriteU8(c.A0 + 36, unchecked((byte)(0)));
            ps.WriteU8(c.A0 + 12, unchecked((byte)(0)));
            ps.WriteU16(c.A0 + 50, unchecked((ushort)(c.V0)));
            c.V1 = ps.ReadU16(c.S2 + 36);
            c.V0 = 128;
            ps.WriteU8(c.A0 + 42, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 41, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 40, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 30, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 29, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 28, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 18, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 17, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 16, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 6, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 5, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 4, unchecked((byte)(c.V0)));
            // Record field +38 gets the entity's +36 minus 2.
            c.V1 = c.V1 - 2;
            ps.WriteU16(c.A0 + 38, unchecked((ushort)(c.V1)));
            // With r the halfword at +148, the coordinate pairs become (+8,+10) = (X-r, Y-r),
            // (+20,+22) = (X+r, Y-r), (+32,+34) = (X-r, Y+r) and (+44,+46) = (X+r, Y+r), the
            // corners of a square centred on the entity.
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.V0 = c.S1 - c.V0;
            ps.WriteU16(c.A0 + 32, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 8, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.V0 = c.V0 + c.S1;
            ps.WriteU16(c.A0 + 44, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 20, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.V0 = c.S3 - c.V0;
            ps.WriteU16(c.A0 + 22, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 10, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.V0 = c.V0 + c.S3;
            ps.WriteU16(c.A0 + 46, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 34, unchecked((ushort)(c.V0)));
        }
        // +134 is set to 24 whether or not a record was filled, before func_801D8DCC runs.
        c.V0 = 24;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V0)));
        func_801D8DCC(c, ps);
        return;
        L_40F38:
        c.V0 = ps.ReadU16(c.S2 + 134);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S2 + 134, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        Dispatcher.Call(c, ps, 2149419840);
        return;
    }

}
}
