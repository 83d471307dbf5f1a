/*
 * Runs one frame of a state machine for the entity record passed in A0, which S3 holds for the
 * whole call. The halfword at offset 44 picks the main state and the one at offset 46 the step
 * within it. The branches animate, move, spawn child entities, compare sides and distances with
 * the player, and call func_801C6BEC or func_801C6C0C with small codes. Most paths end in a shared
 * tail that maps offset 86 through two tables into offsets 16, 18, 70 and 71, may place a
 * primitive, and walks the primitive list held at offset 124. Saved registers live in an 88-byte
 * stack frame that is restored at the end.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D2364(CpuContext c, IMemory m) {
        // The memory interface is cast to the concrete type for its typed reads and writes; any
        // other implementation makes this cast throw.
        PSMemory mem = (PSMemory)m;
            // Reserves an 88-byte frame: offsets 56 to 80 hold the six callee-saved registers and
            // RA, which are restored from the same slots at L_801D2D50, and offsets 16 to 43 serve
            // as the result buffer for the probe calls in state 3.
            c.SP = (c.SP - 88);
        mem.WriteU32((c.SP + 68), c.S3);
            // S3 keeps the entity pointer across every call below, so helpers may overwrite A0
            // freely.
            c.S3 = c.A0;
        mem.WriteU32((c.SP + 80), c.RA);
        mem.WriteU32((c.SP + 76), c.S5);
        mem.WriteU32((c.SP + 72), c.S4);
        mem.WriteU32((c.SP + 64), c.S2);
        mem.WriteU32((c.SP + 60), c.S1);
        mem.WriteU32((c.SP + 56), c.S0);
            // Bit 0x100 of the flags word at offset 52 bypasses the state machine. The entity
            // tries to spawn a kind-2 entity from itself and writes 2 to the child's offset 48. It
            // then destroys itself without running the shared tail.
            c.V0 = mem.ReadU32((c.S3 + 52));
            c.V0 = (c.V0 & 256);
        if (c.V0 == 0) {
            c.V0 = 3;
            goto L_801D23D0;
        }
            c.V0 = 3;
            c.A0 = 2148007936;
            c.A0 = (c.A0 - 11512);
            c.A1 = (c.A0 + 6016);
            c.RA = 0x801D23AC;
            // AllocEntity is given the range from A0 to A0+6016 and returns 0 in V0 when nothing
            // is free; on failure the entity still destroys itself.
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 2;
            goto L_801D2468;
        }
            c.A0 = 2;
            c.A1 = c.S3;
            c.A2 = c.S1;
            c.RA = 0x801D23C4;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 2;
        mem.WriteU16((c.S1 + 48), (ushort)(c.V0));
        goto L_801D2468;
    L_801D23D0:
            c.A0 = mem.ReadU16((c.S3 + 44));
        if (c.A0 == c.V0) {
            c.V0 = ((int)c.A0 < 4) ? 1u : 0u;
            goto L_801D2590;
        }
            c.V0 = ((int)c.A0 < 4) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 1;
            goto L_801D2408;
        }
            c.V0 = 1;
        if (c.A0 == c.V0) {
            c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
            goto L_801D2500;
        }
            c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801D2528;
        }
        if (c.A0 != 0) {
            goto L_801D2C20;
        }
        goto L_801D2430;
    L_801D2408:
            c.V0 = 5;
        if (c.A0 == c.V0) {
            c.V0 = ((int)c.A0 < 5) ? 1u : 0u;
            goto L_801D2A38;
        }
            c.V0 = ((int)c.A0 < 5) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 255;
            goto L_801D2784;
        }
            c.V0 = 255;
        if (c.A0 != c.V0) {
            goto L_801D2C20;
        }
        goto L_801D2B74;
    L_801D2430:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 2584);
            c.RA = 0x801D243C;
            TE2_InitializeEntity(c, m);
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((c.V0 - 14668));
            c.A1 = 32;
            c.RA = 0x801D2454;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits so that 0xFFFF compares equal to -1, the
            // value that sends the entity to DestroyEntity.
            c.V0 = (c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
        if (c.A0 != c.V0) {
            c.V0 = (c.A0 << 1);
            goto L_801D2478;
        }
            c.V0 = (c.A0 << 1);
    L_801D2468:
            c.A0 = c.S3;
            c.RA = 0x801D2470;
            TE2_DestroyEntity(c, m);
        goto L_801D2D50;
    L_801D2478:
            c.V0 = (c.V0 + c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 + c.A0);
            c.V0 = (c.V0 << 2);
            c.V1 = 2148007936;
            c.V1 = (c.V1 + 27292);
            c.S2 = (c.V0 + c.V1);
            c.V0 = mem.ReadU32((c.S3 + 52));
            c.V1 = 8388608;
        // The index goes to offset 100 and the node address to offset 124, which the shared tail
        // walks every frame; bit 0x800000 is set in the flags at 52 either way.
        mem.WriteU32((c.S3 + 100), c.A0);
        mem.WriteU32((c.S3 + 124), c.S2);
            c.V0 = (c.V0 | c.V1);
        if (c.S2 == 0) {
            mem.WriteU32((c.S3 + 52), c.V0);
            goto L_801D2C20;
        }
        mem.WriteU32((c.S3 + 52), c.V0);
            // Walks the linked list that starts at the node, with the next pointer at word 0.
            // Every node gets the same byte and halfword values, and offset 38 one above the
            // entity's offset 36. Byte 13 is written before the loop for the first node and at the
            // end of each pass for the next one.
            c.A0 = 1;
            c.V1 = 128;
            c.A2 = 192;
            c.A1 = 8;
        mem.WriteU8((c.S2 + 13), (byte)(c.A0));
        while (true) {
            // Polls interrupts once per node, because the loop's length depends on the list.
            Interrupts.Poll(c, m);
            mem.WriteU8((c.S2 + 12), (byte)(c.A0));
            mem.WriteU8((c.S2 + 4), (byte)(c.V1));
            mem.WriteU8((c.S2 + 5), (byte)(c.V1));
            mem.WriteU8((c.S2 + 6), (byte)(c.A2));
            c.V0 = mem.ReadU16((c.S3 + 36));
            mem.WriteU16((c.S2 + 50), (ushort)(c.A1));
            c.V0 = (c.V0 + 1);
            mem.WriteU16((c.S2 + 38), (ushort)(c.V0));
            c.S2 = mem.ReadU32(c.S2);
            if (c.S2 == 0) {
                goto L_801D2C20;
            }
            mem.WriteU8((c.S2 + 13), (byte)(c.A0));
        }
    L_801D2500:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7648);
            c.RA = 0x801D250C;
            Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = (c.V0 & 1);
        if (c.V0 == 0) {
            goto L_801D2C20;
        }
            c.A0 = 2;
            c.RA = 0x801D2520;
            func_801C6BEC(c, m);
        goto L_801D2C20;
    L_801D2528:
            c.RA = 0x801D2530;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801D2B60;
        }
        goto L_801D2C20;
    L_801D2590:
            c.V1 = mem.ReadU16((c.S3 + 46));
            c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            goto L_801D25B4;
        }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                c.V0 = 4294836224;
                goto L_801D25A4;
            }
            c.V0 = 4294836224;
            goto L_801D2C20;
        }
            c.V0 = 2;
        if (c.V1 == c.V0) {
            goto L_801D272C;
        }
        if (c.V1 != c.A0) {
            goto L_801D2C20;
        }
        goto L_801D2754;
    L_801D25A4:
            c.V1 = mem.ReadU16((c.S3 + 20));
        mem.WriteU32((c.S3 + 12), c.V0);
        if (c.V1 == 0) {
            c.V0 = 4294836224;
        } else {
            c.V0 = 4294836224;
            c.V0 = 65536;
        }
            c.V0 = (c.V0 | 32768);
        mem.WriteU32((c.S3 + 8), c.V0);
            c.V0 = mem.ReadU16((c.S3 + 46));
            c.V0 = (c.V0 + 1);
        mem.WriteU16((c.S3 + 46), (ushort)(c.V0));
    L_801D25B4:
            c.RA = 0x801D25BC;
            // Each frame calls func_801C610C and then adds 8192 to the word at offset 12; starting
            // from -131072 it takes 16 additions to reach 0 if nothing else changes the word.
            func_801C610C(c, m);
            c.V0 = mem.ReadU32((c.S3 + 12));
            c.V0 = (c.V0 + 8192);
        // Offset 86 is chosen from the new value: a negative value sets 2, -32767 through 32768
        // overwrites it with 3, and anything above 32768 sets 4. For -122880 it stays 2; for 8192
        // it becomes 3.
        if ((int)c.V0 >= 0) {
            mem.WriteU32((c.S3 + 12), c.V0);
        } else {
            mem.WriteU32((c.S3 + 12), c.V0);
            c.V0 = 2;
            mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
        }
            c.V0 = mem.ReadU32((c.S3 + 12));
            c.V0 = ((int)c.V0 < -32767) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 3;
        } else {
            c.V0 = 3;
            mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
        }
            c.V1 = mem.ReadU32((c.S3 + 12));
            c.V0 = 32768;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A2 = (c.SP + 16);
        } else {
            c.A2 = (c.SP + 16);
            c.V0 = 4;
            mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
        }
            // Calls a routine through the pointer at a fixed address with the signed halfword at
            // offset 2, the one at offset 6 plus 25, zero in A3 and the stack buffer at SP+16 for
            // results. Bit 0 of the first result word gates the rest of the step.
            c.A3 = 0;
            c.S1 = 2147745792;
            c.S1 = (c.S1 - 14664);
            c.A0 = (uint)(short)(mem.ReadU16((c.S3 + 2)));
            c.A1 = (uint)(short)(mem.ReadU16((c.S3 + 6)));
            c.V0 = mem.ReadU32(c.S1);
            c.A1 = (c.A1 + 25);
            c.RA = 0x801D2630;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 16));
            c.V0 = (c.V0 & 1);
        if (c.V0 == 0) {
            c.A2 = (c.SP + 16);
            goto L_801D2C20;
        }
            c.A2 = (c.SP + 16);
            c.A3 = 0;
            // The word at SP+40 from the first probe is kept in S0 for adding to offset 6 later,
            // because a second probe at offset 6 plus 17 overwrites the buffer.
            c.S0 = mem.ReadU32((c.SP + 40));
            c.A0 = (uint)(short)(mem.ReadU16((c.S3 + 2)));
            c.A1 = (uint)(short)(mem.ReadU16((c.S3 + 6)));
            c.V0 = mem.ReadU32(c.S1);
            c.A1 = (c.A1 + 17);
            c.RA = 0x801D2664;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 16));
            c.V0 = (c.V0 & 1);
        // When the second probe's bit 0 is set, func_801C6C0C gets 3 and the step ends.
        if (c.V0 != 0) {
            c.A0 = 3;
            c.RA = 0x801D2680;
            func_801C6C0C(c, m);
            goto L_801D2C20;
        }
            c.V0 = mem.ReadU16((c.S3 + 6));
            c.V0 = (c.V0 + c.S0);
        mem.WriteU16((c.S3 + 6), (ushort)(c.V0));
            c.RA = 0x801D269C;
            // S0 is the side flag with bit 0 inverted; a match with offset 20 keeps A0 at 2. A
            // mismatch also gives 2 when the distance is under 65, and 3 otherwise.
            TE2_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1);
            c.S0 = (c.V0 ^ 1);
            c.RA = 0x801D26A8;
            TE2_GetDistanceToPlayerX(c, m);
            c.V1 = mem.ReadU16((c.S3 + 20));
            c.S4 = c.V0;
        if (c.S0 == c.V1) {
            c.A0 = 2;
        } else {
            c.A0 = 2;
            c.V0 = ((int)c.S4 < 65) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = 3;
            }
        }
            c.RA = 0x801D26D0;
            func_801C6C0C(c, m);
            // Subtracting 33 and comparing unsigned accepts only distances 33 through 127: 32
            // wraps to 0xFFFFFFFF and fails, while 127 gives 94 and passes.
            c.V0 = (c.S4 - 33);
            c.V0 = (c.V0 < 95) ? 1u : 0u;
        if (c.V0 == 0) {
            goto L_801D2C20;
        }
            c.RA = 0x801D26E8;
            // An even random value first calls func_801C6BEC with 4. After that, a value below 3,
            // or a signed halfword at offset 62 below 16, calls it with 5.
            Random_te2(c, m);
            c.S0 = c.V0;
            c.V0 = (c.S0 & 1);
        if (c.V0 != 0) {
            c.V0 = ((int)c.S0 < 3) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.S0 < 3) ? 1u : 0u;
            c.A0 = 4;
            c.RA = 0x801D2700;
            func_801C6BEC(c, m);
            c.V0 = ((int)c.S0 < 3) ? 1u : 0u;
        }
        if (c.V0 == 0) {
            c.V0 = (uint)(short)(mem.ReadU16((c.S3 + 62)));
            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_801D2C20;
            }
        }
            c.A0 = 5;
            c.RA = 0x801D2728;
            func_801C6BEC(c, m);
        goto L_801D2C20;
    L_801D272C:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7680);
            c.A1 = c.S3;
            c.RA = 0x801D2740;
            TE2_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_801D2C20;
        }
            c.A0 = 0;
            c.RA = 0x801D2750;
            func_801C6C0C(c, m);
        goto L_801D2C20;
    L_801D2754:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7688);
            c.A1 = c.S3;
            c.RA = 0x801D2768;
            TE2_AnimateEntity(c, m);
        if (c.V0 != 0) {
            c.A0 = 0;
            goto L_801D2C20;
        }
            c.A0 = 0;
            c.V0 = mem.ReadU16((c.S3 + 20));
            c.V1 = 2;
        goto L_801D2AB0;
    L_801D2784:
            c.V1 = mem.ReadU16((c.S3 + 46));
            c.V0 = (c.V1 < 10) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = (c.V1 << 2);
            goto L_801D2C20;
        }
            c.V0 = (c.V1 << 2);
            c.At = 2149318656;
            c.At = (c.At + c.V0);
            c.V0 = mem.ReadU32((c.At + 4388));
        switch (c.V0) {
            case 0x801D27A8: goto L_801D27A8;
            case 0x801D27CC: goto L_801D27CC;
            case 0x801D27FC: goto L_801D27FC;
            case 0x801D2824: goto L_801D2824;
            case 0x801D28A0: goto L_801D28A0;
            case 0x801D28E4: goto L_801D28E4;
            case 0x801D29AC: goto L_801D29AC;
            case 0x801D29E0: goto L_801D29E0;
            case 0x801D2A20: goto L_801D2A20;
            case 0x801D2A64: goto L_801D2A64;
            case 0x801D2A90: goto L_801D2A90;
            case 0x801D2ACC: goto L_801D2ACC;
            case 0x801D2B18: goto L_801D2B18;
            case 0x801D2B44: goto L_801D2B44;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
    L_801D27A8:
            c.RA = 0x801D27B0;
            TE2_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1);
            c.V1 = mem.ReadU16((c.S3 + 20));
            c.S0 = (c.V0 ^ 1);
        if (c.V1 != c.S0) {
            goto L_801D2A90;
        }
        goto L_801D2A80;
    L_801D27CC:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7720);
            c.A1 = c.S3;
            c.RA = 0x801D27DC;
            TE2_AnimateEntity(c, m);
        if (c.V0 != 0) {
            c.V0 = 4294574080;
            goto L_801D2C20;
        }
            c.V0 = 4294574080;
        mem.WriteU32((c.S3 + 12), c.V0);
            c.V0 = mem.ReadU16((c.S3 + 46));
            c.V1 = 19;
        mem.WriteU32((c.S3 + 8), 0);
        mem.WriteU16((c.S3 + 86), (ushort)(c.V1));
        goto L_801D29A0;
    L_801D27FC:
            c.RA = 0x801D2804;
            // Moves, then adds 12288 to offset 12 until the word turns positive. From -393216 that
            // takes 33 frames, because 32 additions land exactly on 0, if nothing else changes the
            // word.
            func_801C610C(c, m);
            c.V0 = mem.ReadU32((c.S3 + 12));
            c.V0 = (c.V0 + 12288);
        if ((int)c.V0 <= 0) {
            mem.WriteU32((c.S3 + 12), c.V0);
            goto L_801D2C20;
        }
        mem.WriteU32((c.S3 + 12), c.V0);
            c.V0 = mem.ReadU16((c.S3 + 46));
            c.V0 = (c.V0 + 1);
        goto L_801D29A4;
    L_801D2824:
            c.A1 = 2147942400;
            c.A1 = (c.A1 + 11912);
            c.A0 = c.S3;
            c.RA = 0x801D2834;
            TE2_GetAngleBetweenEntities(c, m);
            c.V0 = (c.V0 - 1024);
            c.V1 = (c.V0 & 4095);
            c.V0 = mem.ReadU16((c.S3 + 20));
        if (c.V0 == 0) {
            c.S0 = c.V1;
        } else {
            c.S0 = c.V1;
            c.V0 = 4096;
            c.S0 = (c.V0 - c.V1);
        }
            // Angles with bit 2048 set, 2048 to 4095, call func_801C6C0C with 8 and stop.
            // Otherwise the code writes 20 to offset 86 and sets byte 145, which enables primitive
            // placement in the tail. It also stores the angle at 140, clears offsets 12 and 30,
            // sets bit 4 of byte 25 and advances.
            c.V0 = (c.S0 & 2048);
        if (c.V0 == 0) {
            c.V0 = 20;
        } else {
            c.V0 = 20;
            c.A0 = 8;
            c.RA = 0x801D2868;
            func_801C6C0C(c, m);
            goto L_801D2C20;
        }
            c.V1 = mem.ReadU16((c.S3 + 46));
        mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
            c.V0 = 1;
        mem.WriteU8((c.S3 + 145), (byte)(c.V0));
            c.V0 = mem.ReadU8((c.S3 + 25));
        mem.WriteU16((c.S3 + 140), (ushort)(c.S0));
        mem.WriteU32((c.S3 + 12), 0);
        mem.WriteU16((c.S3 + 30), 0);
            c.V1 = (c.V1 + 1);
            c.V0 = (c.V0 | 4);
        mem.WriteU8((c.S3 + 25), (byte)(c.V0));
        mem.WriteU16((c.S3 + 46), (ushort)(c.V1));
    L_801D28A0:
            c.A1 = (uint)(short)(mem.ReadU16((c.S3 + 140)));
            c.A0 = 2149318656;
            c.A0 = (c.A0 + 4364);
            c.RA = 0x801D28B4;
            SoTN_main.FntPrint(c, m);
            c.A0 = (c.S3 + 30);
            c.S0 = mem.ReadU16((c.S3 + 140));
            c.A2 = 40;
            c.A1 = (c.S0 - 896);
            c.A1 = (c.A1 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801D28D0;
            TE2_StepTowards(c, m);
        if (c.V0 == 0) {
            goto L_801D2C20;
        }
            c.V0 = mem.ReadU16((c.S3 + 46));
            c.V0 = (c.V0 + 1);
        goto L_801D29A4;
    L_801D28E4:
            c.A0 = 2148007936;
            c.A0 = (c.A0 - 23544);
            c.A1 = (c.A0 + 6016);
            c.RA = 0x801D28F4;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 40;
        } else {
            c.A0 = 40;
            c.A1 = c.S3;
            c.A2 = c.S1;
            c.RA = 0x801D290C;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16((c.S3 + 20));
            mem.WriteU16((c.S1 + 20), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S3 + 20));
            c.S0 = mem.ReadU16((c.S3 + 140));
            if (c.V0 == 0) {
                c.A0 = (c.S0 << 16);
            } else {
                c.A0 = (c.S0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801D2930;
                SoTN_main.rsin(c, m);
                // Multiplies the rsin result by 9 and shifts it right 12; for 4096 that gives
                // 36864 >> 12 = 9. The term is subtracted from offset 2 with facing 0 and added
                // otherwise, while the rcos term is always added to offset 6.
                c.V1 = (c.V0 << 3);
                c.V1 = (c.V1 + c.V0);
                c.V0 = mem.ReadU16((c.S1 + 2));
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = (c.V0 + c.V1);
                goto L_801D2964;
            }
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801D2950;
            SoTN_main.rsin(c, m);
            c.V1 = (c.V0 << 3);
            c.V1 = (c.V1 + c.V0);
            c.V0 = mem.ReadU16((c.S1 + 2));
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = (c.V0 - c.V1);
        L_801D2964:
            mem.WriteU16((c.S1 + 2), (ushort)(c.V0));
            c.A0 = (c.S0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801D2974;
            SoTN_main.rcos(c, m);
            c.V1 = (c.V0 << 3);
            c.V1 = (c.V1 + c.V0);
            c.V0 = mem.ReadU16((c.S1 + 6));
            c.V1 = (uint)((int)c.V1 >> 12);
            mem.WriteU16((c.S1 + 140), (ushort)(c.S0));
            mem.WriteU32((c.S1 + 156), c.S3);
            c.V0 = (c.V0 + c.V1);
            mem.WriteU16((c.S1 + 6), (ushort)(c.V0));
        }
            // Whether or not the spawn worked, writes 64 to the counter at offset 128 and advances
            // the step.
            c.V0 = mem.ReadU16((c.S3 + 46));
            c.V1 = 64;
        mem.WriteU16((c.S3 + 128), (ushort)(c.V1));
    L_801D29A0:
            c.V0 = (c.V0 + 1);
    L_801D29A4:
        mem.WriteU16((c.S3 + 46), (ushort)(c.V0));
        goto L_801D2C20;
    L_801D29AC:
            c.V0 = mem.ReadU16((c.S3 + 128));
            c.V0 = (c.V0 - 1);
        mem.WriteU16((c.S3 + 128), (ushort)(c.V0));
            c.V0 = (c.V0 << 16);
        if (c.V0 != 0) {
            c.V0 = 19;
            goto L_801D2C20;
        }
            c.V0 = 19;
            c.V1 = mem.ReadU16((c.S3 + 46));
        mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
        mem.WriteU8((c.S3 + 145), 0);
            c.V1 = (c.V1 + 1);
        mem.WriteU16((c.S3 + 46), (ushort)(c.V1));
        goto L_801D2C20;
    L_801D29E0:
            c.A0 = (c.S3 + 30);
            c.A1 = 0;
            c.A2 = 64;
            c.RA = 0x801D29F0;
            TE2_StepTowards(c, m);
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7648);
            c.RA = 0x801D2A00;
            Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = (c.V0 & 1);
        if (c.V0 == 0) {
            c.A0 = 9;
            goto L_801D2C20;
        }
            c.A0 = 9;
        mem.WriteU8((c.S3 + 25), 0);
            c.RA = 0x801D2A14;
            func_801C6C0C(c, m);
            c.V0 = 1;
        mem.WriteU16((c.S3 + 80), (ushort)(c.V0));
        goto L_801D2C20;
    L_801D2A20:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7680);
            c.A1 = c.S3;
            c.RA = 0x801D2A30;
            TE2_AnimateEntity(c, m);
        goto L_801D2B58;
    L_801D2A38:
            c.V1 = mem.ReadU16((c.S3 + 46));
            c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = (c.V1 << 2);
            goto L_801D2C20;
        }
            c.V0 = (c.V1 << 2);
            c.At = 2149318656;
            c.At = (c.At + c.V0);
            c.V0 = mem.ReadU32((c.At + 4428));
        switch (c.V0) {
            case 0x801D2A64: goto L_801D2A64;
            case 0x801D2A90: goto L_801D2A90;
            case 0x801D2ACC: goto L_801D2ACC;
            case 0x801D2B18: goto L_801D2B18;
            case 0x801D2B44: goto L_801D2B44;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
    L_801D2A64:
        mem.WriteU8((c.S3 + 144), 0);
            c.RA = 0x801D2A6C;
            TE2_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1);
            c.V1 = mem.ReadU16((c.S3 + 20));
            c.S0 = (c.V0 ^ 1);
        if (c.V1 != c.S0) {
            goto L_801D2A90;
        }
    L_801D2A80:
            c.A0 = 2;
            c.RA = 0x801D2A88;
            func_801C6C0C(c, m);
        goto L_801D2C20;
    L_801D2A90:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7688);
            c.A1 = c.S3;
            c.A2 = c.S1;
            c.RA = 0x801D2AA4;
            TE2_AnimateEntity(c, m);
        if (c.V0 != 0) {
            c.A0 = 2;
            goto L_801D2C20;
        }
            c.A0 = 2;
            c.V0 = mem.ReadU16((c.S3 + 20));
            c.V1 = 1;
    L_801D2AB0:
        mem.WriteU16((c.S3 + 86), (ushort)(c.V1));
            c.V0 = (c.V0 ^ 1);
        mem.WriteU16((c.S3 + 20), (ushort)(c.V0));
            c.RA = 0x801D2AC4;
            func_801C6C0C(c, m);
        goto L_801D2C20;
    L_801D2ACC:
            c.A0 = 2148007936;
            c.A0 = (c.A0 - 23544);
            c.A1 = (c.A0 + 6016);
            c.RA = 0x801D2ADC;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 41;
            goto L_801D2B60;
        }
            c.A0 = 41;
            c.A1 = c.S3;
            c.A2 = c.S1;
            c.RA = 0x801D2AF4;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16((c.S3 + 20));
        mem.WriteU16((c.S1 + 20), (ushort)(c.V0));
            c.V0 = mem.ReadU16((c.S3 + 36));
            c.A0 = 3;
        mem.WriteU32((c.S1 + 156), c.S3);
            c.V0 = (c.V0 + 1);
        mem.WriteU16((c.S1 + 36), (ushort)(c.V0));
            c.RA = 0x801D2B18;
            func_801C6C0C(c, m);
    L_801D2B18:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7696);
            c.A1 = c.S3;
            c.RA = 0x801D2B28;
            TE2_AnimateEntity(c, m);
        if (c.V0 != 0) {
            c.V0 = 1;
            goto L_801D2C20;
        }
            c.V0 = 1;
        mem.WriteU8((c.S3 + 144), (byte)(c.V0));
            c.A0 = 4;
            c.RA = 0x801D2B3C;
            func_801C6C0C(c, m);
        goto L_801D2C20;
    L_801D2B44:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 7712);
            c.A1 = c.S3;
            c.RA = 0x801D2B54;
            TE2_AnimateEntity(c, m);
            c.V0 = mem.ReadU8((c.S3 + 144));
    L_801D2B58:
        if (c.V0 != 0) {
            goto L_801D2C20;
        }
    L_801D2B60:
            c.A0 = 3;
            c.RA = 0x801D2B6C;
            func_801C6BEC(c, m);
        goto L_801D2C20;
    L_801D2B74:
            c.A1 = (uint)(short)(mem.ReadU16((c.S3 + 86)));
            c.A0 = 2149318656;
            c.A0 = (c.A0 + 4376);
            c.RA = 0x801D2B88;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472;
            c.V0 = mem.ReadU16((c.V0 + 28488));
            c.V0 = (c.V0 & 128);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16((c.S3 + 48));
            if (c.V0 != 0) {
                goto L_801D2C20;
            }
            c.V0 = mem.ReadU16((c.S3 + 86));
            c.V1 = mem.ReadU16((c.S3 + 48));
            c.V0 = (c.V0 + 1);
            c.V1 = (c.V1 | 1);
            mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
            mem.WriteU16((c.S3 + 48), (ushort)(c.V1));
        } else {
            mem.WriteU16((c.S3 + 48), 0);
        }
            c.V0 = 2148073472;
            c.V0 = mem.ReadU16((c.V0 + 28488));
            c.V0 = (c.V0 & 32);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16((c.S3 + 46));
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16((c.S3 + 86));
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = (c.V0 - 1);
                c.V1 = (c.V1 | 1);
                mem.WriteU16((c.S3 + 86), (ushort)(c.V0));
                mem.WriteU16((c.S3 + 46), (ushort)(c.V1));
            }
        } else {
            mem.WriteU16((c.S3 + 46), 0);
        }
    L_801D2C20:
            c.V0 = (uint)(short)(mem.ReadU16((c.S3 + 86)));
            c.At = 2149056512;
            c.At = (c.At + c.V0);
            c.S0 = (mem.ReadU8((c.At + 7792)));
            c.V1 = 2149056512;
            c.V1 = (c.V1 + 7772);
            c.V0 = (c.S0 << 2);
            c.V1 = (c.V0 + c.V1);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = (c.V1 + 1);
            c.V0 = (c.V0 << 24);
            c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16((c.S3 + 16), (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = (c.V1 + 1);
            c.V0 = (c.V0 << 24);
            c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16((c.S3 + 18), (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8((c.S3 + 70), (byte)(c.V0));
            c.V0 = mem.ReadU8(c.V1 + 1);
            // With byte 145 set, looks up a primitive in the list at offset 124 and places it
            // around the signed position halfwords at offsets 2 and 6.
            c.V1 = mem.ReadU8((c.S3 + 145));
        if (c.V1 == 0) {
            mem.WriteU8((c.S3 + 71), (byte)(c.V0));
        } else {
            mem.WriteU8((c.S3 + 71), (byte)(c.V0));
            c.A0 = mem.ReadU32((c.S3 + 124));
            c.RA = 0x801D2C8C;
            TE2_FindFirstUnkPrim(c, m);
            c.S2 = c.V0;
            if (c.S2 != 0) {
                c.S4 = (uint)(short)(mem.ReadU16((c.S3 + 2)));
                c.S5 = (uint)(short)(mem.ReadU16((c.S3 + 6)));
                c.RA = 0x801D2CA8;
                Random_te2(c, m);
                c.S0 = c.V0;
                c.RA = 0x801D2CB0;
                Random_te2(c, m);
                // The first random value keeps its low 12 bits, moved up 4 and sign-extended, as
                // the angle, so 0x123 becomes 0x1230. The second random value, masked to 0 to 31,
                // is the radius.
                c.S0 = (c.S0 << 20);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.S1 = (c.V0 & 31);
                c.RA = 0x801D2CC4;
                SoTN_main.rcos(c, m);
                // The radius times the rcos result, shifted right 12, offsets the x value: radius
                // 31 with 4096 gives 31. Only LO of the 64-bit product is used.
                long product = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S4 = (c.S4 + c.V0);
                c.RA = 0x801D2CDC;
                SoTN_main.rsin(c, m);
                product = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                // The primitive gets halfwords 8 and 10 from the offset position, byte 31 cleared
                // and byte 43 set to 1, the flag the list walk below tests.
                c.V0 = 1;
                mem.WriteU16((c.S2 + 8), (ushort)(c.S4));
                mem.WriteU8((c.S2 + 31), 0);
                mem.WriteU8((c.S2 + 43), (byte)(c.V0));
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S5 = (c.S5 + c.V0);
                mem.WriteU16((c.S2 + 10), (ushort)(c.S5));
            }
        }
            // Walks the list at offset 124 and calls func_801D229C on each node whose byte 43 is
            // nonzero. The last node, whose next pointer is 0, gets halfwords 8 and 10 zeroed and
            // 51 at offset 50.
            c.S2 = mem.ReadU32((c.S3 + 124));
        if (c.S2 == 0) {
            c.S1 = 51;
        } else {
            c.S1 = 51;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((c.S2 + 43));
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    c.RA = 0x801D2D28;
                    func_801D229C(c, m);
                }
                c.S0 = mem.ReadU32(c.S2);
                if (c.S0 == 0) {
                    mem.WriteU16((c.S2 + 8), 0);
                    mem.WriteU16((c.S2 + 10), 0);
                    mem.WriteU16((c.S2 + 50), (ushort)(c.S1));
                }
                c.S2 = c.S0;
            } while (c.S2 != 0);
        }
    L_801D2D50:
            c.RA = mem.ReadU32((c.SP + 80));
            c.S5 = mem.ReadU32((c.SP + 76));
            c.S4 = mem.ReadU32((c.SP + 72));
            c.S3 = mem.ReadU32((c.SP + 68));
            c.S2 = mem.ReadU32((c.SP + 64));
            c.S1 = mem.ReadU32((c.SP + 60));
            c.S0 = mem.ReadU32((c.SP + 56));
            c.SP = (c.SP + 88);
    }
}
