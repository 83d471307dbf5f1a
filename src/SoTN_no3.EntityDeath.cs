/*
 * Runs one update of the entity whose address arrives in A0, keeping all of its state in that
 * entity's memory and in a shared flag word at 0x801D0000 + 32208. The halfword at offset 44
 * selects the work. Range checks near the top adjust the words at offsets 8 and 12 and call
 * MoveEntity_no3. Values below 20 then index a jump table in memory, and each entry is matched
 * against fixed addresses to pick a label. Many handlers call the routine at 2149338516 with a
 * table address and the entity, and call SetStep_no3 with a new value when that call returns zero,
 * a counter runs out or a shared flag bit is set. The frame is released at L24 for the early
 * handlers and at L38 for the labels from L25 on, which act on the second entity at offset 188.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no3 {
        /// <summary>
        /// Takes the entity address in A0 and leaves its results only in memory. S0 holds the
        /// entity for the whole call. S1 starts as the second entity at offset 188, but the
        /// spawning paths in L3 and L23 overwrite S1 with the new entity's address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityDeath(CpuContext c, IMemory m) {
            // The explicit cast requires the IMemory passed in to be a PSMemory; any other
            // implementation makes this line throw InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Opens a 32-byte frame. S0, S1, S2 and RA are saved at offsets 16 to 28 and read back
            // in the epilogues, so the callees below may change those registers.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            // Tests 4 <= step <= 12 with one unsigned compare. Subtracting 4 makes steps below 4
            // wrap to huge values, so step 3 gives 0xFFFFFFFF and fails, while step 12 gives 8 and
            // passes.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 - 4;
            c.V0 = c.V0 < 9 ? 1U : 0U;
            if (c.V0 == 0) {
                // S1 is set to the entity at offset 188 in both branches because the switch
                // handlers and the labels from L25 onward read it.
                c.S1 = c.S0 + 188;
            }else {
                c.S1 = c.S0 + 188;
                // The halfword at 132 counts down once per call. When it is already zero, the
                // toggle at 134 flips between 0 and 1 and the counter reloads with 127, so each
                // phase lasts 128 calls.
                c.V0 = mem.ReadU16(c.S0 + 132);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 132);
                    c.V0 = c.V0 - 1;
                }else {
                    c.V0 = mem.ReadU16(c.S0 + 134);
                    if (c.V0 == 0) {
                        c.V0 = 1;
                    }else {
                        c.V0 = 1;
                        mem.WriteU16(c.S0 + 134, 0);
                        goto L0;
                    }
                    mem.WriteU16(c.S0 + 134, (ushort)c.V0);
                    L0: ;
                    c.V0 = 127;
                }
                mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 134);
                // The toggle picks the sign: the word at offset 12 rises by 512 per call in one
                // phase and falls by 512 per call in the other, and MoveEntity_no3 is called
                // afterwards.
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    c.V0 = c.V0 + 512;
                }else {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    c.V0 = c.V0 - 512;
                }
                mem.WriteU32(c.S0 + 12, c.V0);
                // As before every call in this method, RA is loaded with a fixed value first; the
                // caller's RA comes back from the frame in the epilogue.
                c.RA = 2149320924;
                MoveEntity_no3(c, m);
            }
            // Steps 13 to 17 pass the same unsigned range trick. The word at offset 12 is moved
            // 512 toward zero each call, so 1024 reaches zero after two calls, after which
            // MoveEntity_no3 is skipped.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 - 13;
            c.V0 = c.V0 < 5 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0 + 12);
                if (c.V0 != 0) {
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 512;
                    }else {
                        c.V0 = c.V0 - 512;
                    }
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.RA = 2149320992;
                    MoveEntity_no3(c, m);
                }
            }
            // Any step of 19 or more subtracts 3072 from the word at offset 8 and 10240 from the
            // word at offset 12 on every call before MoveEntity_no3, in addition to any dispatch
            // below.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 19 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU32(c.S0 + 8);
                c.V1 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 - 3072;
                c.V1 = c.V1 - 10240;
                mem.WriteU32(c.S0 + 8, c.V0);
                mem.WriteU32(c.S0 + 12, c.V1);
                c.RA = 2149321040;
                MoveEntity_no3(c, m);
            }
            // Steps of 20 or more skip the dispatch and fall straight through to L24; only smaller
            // values index the jump table.
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V1 < 20 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }else {
                c.V0 = c.V1 << 2;
                // The table entry is the word at 0x801B0000 + 29972 + step * 4, so step 3 reads
                // offset 29984.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 29972);
                // Each entry is compared with a fixed set of addresses, each paired with a label
                // in this method. A value outside the set is handed to Dispatcher.Call, and the
                // method returns right after that call.
                switch (c.V0) {
                    case 2149321084:
                        goto L1;
                    case 2149321472:
                        goto L2;
                    case 2149321560:
                        goto L3;
                    case 2149321772:
                        goto L4;
                    case 2149321860:
                        goto L5;
                    case 2149322176:
                        goto L6;
                    case 2149322236:
                        goto L7;
                    case 2149322292:
                        goto L8;
                    case 2149322360:
                        goto L9;
                    case 2149322416:
                        goto L11;
                    case 2149322468:
                        goto L12;
                    case 2149322524:
                        goto L14;
                    case 2149322576:
                        goto L15;
                    case 2149322632:
                        goto L17;
                    case 2149322672:
                        goto L18;
                    case 2149322732:
                        goto L19;
                    case 2149322796:
                        goto L20;
                    case 2149322852:
                        goto L21;
                    case 2149322960:
                        goto L23;
                    case 2149323144:
                        goto L24;
                    case 2149324024:
                        goto L25;
                    case 2149324204:
                        goto L26;
                    case 2149324232:
                        goto L27;
                    case 2149324388:
                        goto L31;
                    case 2149324736:
                        goto L34;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);return;
                L1: ;
                // Handler L1 waits for bit 0x80 of the shared flag word; until that bit is set,
                // the handler only returns.
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                c.V0 = c.V0 & 128;
                if (c.V0 == 0) {
                    c.A0 = 4;
                    goto L24;
                }else {
                    c.A0 = 4;
                    // Calls the function pointer stored at 0x80040000 - 14408 with A0 = 4 and A1 =
                    // 2. The low 16 bits of its result are sign-extended into S2, and a result of
                    // 0xFFFF in that half (-1) ends the handler.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 2;
                    c.RA = 2149321128;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S2 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.S2 == c.V0) {
                        goto L24;
                    }else {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 2816;
                        c.RA = 2149321164;
                        // After InitializeEntity_no3, the handler stamps fixed values on the
                        // entity. It stores S2 at offset 100, which L5 reads back, clears offsets
                        // 86 and 124, and sets bit 0x800000 in the word at offset 52.
                        InitializeEntity_no3(c, m);
                        // A0 is loaded with the second entity here so that DestroyEntity_no3 below
                        // receives it; none of the stores in between touch A0.
                        c.A0 = c.S1;
                        c.V0 = 0xFFFF8008;
                        mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                        c.V0 = 726;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = 68;
                        mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        c.V1 = 0x800000;
                        mem.WriteU32(c.S0 + 100, c.S2);
                        mem.WriteU16(c.S0 + 86, 0);
                        mem.WriteU16(c.S0 + 124, 0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.RA = 2149321224;
                        DestroyEntity_no3(c, m);
                        // The second entity slot is then filled from the current entity, with 91
                        // in A0.
                        c.A0 = 91;
                        c.A1 = c.S1;
                        c.RA = 2149321236;
                        CreateEntityFromCurrentEntity_no3(c, m);
                        // Computes S2 * 52 with shifts and adds: 2S2 + S2 = 3S2, times 4 gives
                        // 12S2, plus S2 gives 13S2, times 4 gives 52S2. For example, S2 = 3 gives
                        // offset 156 into the 52-byte records at 0x80080000 + 28652.
                        c.V0 = c.S2 << 1;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 28652;
                        c.A0 = c.V0 + c.V1;
                        // A zero start address skips the walk. Otherwise, the loop follows a chain
                        // in which each node's first word points to the next node, stopping after
                        // the node whose link is zero, while V1 counts nodes from 0.
                        if (c.A0 == 0) {
                            c.V1 = 0;
                            goto L24;
                        }else {
                            c.V1 = 0;
                            // The constants sit in T0 to T3 and A1 to A3, so every node receives
                            // the same byte and halfword values without reloading them.
                            c.T3 = 53;
                            c.T2 = 351;
                            c.T1 = 85;
                            c.T0 = 16;
                            c.A3 = 56;
                            c.A2 = 176;
                            c.A1 = 255;
                            do {
                                // Interrupts.Poll is called once per iteration, as in every loop
                                // of this method.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // The first node (V1 = 0) gets 351 at offset 14 and 85 at offset
                                // 50. Every later node copies offset 14 from the entity's offset
                                // 22 (726, set above) and gets 53 at offset 50.
                                if (c.V1 != 0) {
                                    c.V0 = mem.ReadU16(c.S0 + 22);
                                    mem.WriteU16(c.A0 + 50, (ushort)c.T3);
                                    mem.WriteU16(c.A0 + 14, (ushort)c.V0);
                                }else {
                                    mem.WriteU16(c.A0 + 14, (ushort)c.T2);
                                    mem.WriteU16(c.A0 + 50, (ushort)c.T1);
                                }
                                c.V0 = mem.ReadU16(c.S0 + 90);
                                mem.WriteU8(c.A0 + 36, (byte)c.T0);
                                mem.WriteU8(c.A0 + 12, (byte)c.T0);
                                mem.WriteU8(c.A0 + 48, (byte)c.A3);
                                mem.WriteU8(c.A0 + 24, (byte)c.A3);
                                mem.WriteU8(c.A0 + 25, (byte)c.A2);
                                mem.WriteU8(c.A0 + 13, (byte)c.A2);
                                mem.WriteU8(c.A0 + 49, (byte)c.A1);
                                mem.WriteU8(c.A0 + 37, (byte)c.A1);
                                mem.WriteU8(c.A0 + 42, (byte)0);
                                mem.WriteU8(c.A0 + 30, (byte)0);
                                mem.WriteU8(c.A0 + 18, (byte)0);
                                mem.WriteU8(c.A0 + 6, (byte)0);
                                mem.WriteU8(c.A0 + 41, (byte)0);
                                mem.WriteU8(c.A0 + 29, (byte)0);
                                mem.WriteU8(c.A0 + 17, (byte)0);
                                mem.WriteU8(c.A0 + 5, (byte)0);
                                mem.WriteU8(c.A0 + 40, (byte)0);
                                mem.WriteU8(c.A0 + 28, (byte)0);
                                mem.WriteU8(c.A0 + 16, (byte)0);
                                mem.WriteU8(c.A0 + 4, (byte)0);
                                // Each node's offset 26 receives the entity's offset 90 divided by
                                // 4, which is 68 / 4 = 17 here. Offset 38 receives the entity's
                                // offset 36 plus the node index plus 1, so the second node gets
                                // offset 36 + 2.
                                c.V0 = c.V0 >> 2;
                                mem.WriteU16(c.A0 + 26, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 36);
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                                c.A0 = mem.ReadU32(c.A0);
                                if (c.A0 == 0) {
                                    break;
                                }
                                c.V1 = c.V1 + 1;
                            }while (true);
                            c.V1 = c.V1 + 1;
                            goto L24;
                        }
                    }
                }
                L2: ;
                // Handler L2 calls the routine with the table at 0x80180000 + 7112 and the entity.
                // While the routine returns nonzero, the handler only returns; on zero, it calls
                // SetStep_no3 with 2 and prepares the next phase.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7112;
                c.A1 = c.S0;
                c.RA = 2149321488;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 != 0) {
                    goto L24;
                }
                c.A0 = 2;
                c.RA = 2149321504;
                SetStep_no3(c, m);
                c.V0 = 4;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                // Adds 16 to offset 6 and records base values for L3: the unchanged offset 2 goes
                // to offset 128 and the new offset 6 to offset 130. Offset 30 starts at 4096.
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = 4096;
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.A0 = mem.ReadU16(c.S0 + 6);
                c.V0 = 58;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                mem.WriteU16(c.S0 + 128, (ushort)c.V1);
                mem.WriteU16(c.S0 + 130, (ushort)c.A0);
                goto L24;
                L3: ;
                // Handler L3 lowers offset 30 by 64 per call, so from 4096 it reaches zero after
                // 64 calls. At that point, SetStep_no3 is called with 3 and byte 25 is cleared.
                c.V0 = mem.ReadU16(c.S0 + 30);
                c.V0 = c.V0 - 64;
                mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.A0 = 3;
                    c.RA = 2149321596;
                    SetStep_no3(c, m);
                    mem.WriteU8(c.S0 + 25, 0);
                }
                // With d = 4096 - offset 30, offset 2 becomes base 128 plus 29d / 4096 and offset
                // 6 becomes base 130 minus 40d / 4096. 29d is built as (8d - d) * 4 + d, and 40d
                // as (4d + d) * 8. At d = 2048, the two offsets are 14 and 20.
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 30);
                c.A0 = 4096;
                c.V1 = c.A0 - c.V1;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.A1 = c.V0 + c.V1;
                // Adding 4095 before the arithmetic shift right by 12 makes negative products
                // round toward zero, as signed division by 4096 does.
                if ((int)c.A1 < 0) {
                    c.A1 = c.A1 + 4095;
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 30);
                c.V1 = c.A0 - c.V1;
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.V0 << 3;
                c.V0 = mem.ReadU16(c.S0 + 128);
                c.V1 = (uint)((int)c.A1 >> 12);
                c.V0 = c.V0 + c.V1;
                if ((int)c.A0 >= 0) {
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                }else {
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.A0 = c.A0 + 4095;
                }
                c.V0 = (uint)((int)c.A0 >> 12);
                c.V1 = mem.ReadU16(c.S0 + 130);
                c.A0 = mem.ReadU16(c.S0 + 30);
                c.V1 = c.V1 - c.V0;
                // Bits 0x10 to 0x40 of offset 30 gate a spawn. Because offset 30 moves in steps of
                // 64 from 4096, the masked value is zero only on every other call (4096, 3968 and
                // so on), and only then is a new entity requested.
                c.A0 = c.A0 & 112;
                if (c.A0 != 0) {
                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    goto L24;
                }else {
                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149321732;
                    // The routine at 2149340372 is called with A0 = 0x80080000 - 10152 and A1 = A0
                    // + 6016. Its result replaces S1. A nonzero result is set up by
                    // CreateEntityFromCurrentEntity_no3 with 94, then gets 58 at offset 86 and a
                    // copy of offset 30.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 94;
                        goto L24;
                    }else {
                        c.A0 = 94;
                        c.A1 = c.S1;
                        c.RA = 2149321752;
                        CreateEntityFromCurrentEntity_no3(c, m);
                        c.V1 = mem.ReadU16(c.S0 + 30);
                        c.V0 = 58;
                        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 30, (ushort)c.V1);
                        goto L24;
                    }
                }
                L4: ;
                // Handler L4, on a zero result, calls SetStep_no3 with 4 and then the function
                // pointer at 0x80040000 - 14372 with 1953. It also resets offsets 132 and 134 to
                // 64 and 0, which drive the counter near the top.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7136;
                c.A1 = c.S0;
                c.RA = 2149321788;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 == 0) {
                    c.A0 = 4;
                    c.RA = 2149321804;
                    SetStep_no3(c, m);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1953;
                    c.RA = 2149321824;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 64;
                    mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 134, 0);
                }
                // On every call, the entity's offset 2 is set to base 128, and offset 6 to base
                // 130 minus 16.
                c.V0 = mem.ReadU16(c.S0 + 130);
                c.V1 = mem.ReadU16(c.S0 + 128);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto L24;
                L5: ;
                // Handler L5 rebuilds the chain start from the record index saved at offset 100 in
                // L1, using the same 52-byte stride.
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 28652;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // Offset 124 grows by 4 per call from the 0 stored in L1. At 96, after 24 calls,
                // 0x1 is ORed into the shared flag word; at 128, after 32 calls, the phase ends.
                c.V1 = mem.ReadU16(c.S0 + 124);
                c.A0 = c.V0 + c.A0;
                c.V1 = c.V1 + 4;
                mem.WriteU16(c.S0 + 124, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 124);
                c.V0 = 96;
                if (c.V1 != c.V0) {
                    c.V0 = 128;
                }else {
                    c.V0 = 128;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 32208);
                    c.V0 = c.V0 | 1;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 32208, c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 124);
                    c.V0 = 128;
                }
                // On the final call, every node gets 8 at offset 50, offset 86 becomes 16, offset
                // 124 is reloaded with 32 for L6, and SetStep_no3 is called with 5.
                if (c.V1 == c.V0) {
                    if (c.A0 == 0) {
                        c.V0 = 8;
                    }else {
                        c.V0 = 8;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                            c.A0 = mem.ReadU32(c.A0);
                        }while (c.A0 != 0);
                    }
                    c.A0 = 5;
                    c.V0 = 16;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 32;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.RA = 2149322016;
                    SetStep_no3(c, m);
                    goto L24;
                }else {
                    if (c.A0 == 0) {
                        goto L24;
                    }else {
                        // On other calls, node offsets 8 and 32 take offset 2 - 14, and 20 and 44
                        // take offset 2 + 26. Offsets 10 and 22 take offset 6 - 40, and 34 and 46
                        // take offset 6 + 39. Twelve bytes take the low byte of offset 124.
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V1 = c.V0 - 14;
                            c.V0 = c.V0 + 26;
                            mem.WriteU16(c.A0 + 32, (ushort)c.V1);
                            mem.WriteU16(c.A0 + 8, (ushort)c.V1);
                            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
                            mem.WriteU16(c.A0 + 20, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 = c.V0 - 40;
                            c.V0 = c.V0 + 39;
                            mem.WriteU16(c.A0 + 22, (ushort)c.V1);
                            mem.WriteU16(c.A0 + 10, (ushort)c.V1);
                            mem.WriteU16(c.A0 + 46, (ushort)c.V0);
                            mem.WriteU16(c.A0 + 34, (ushort)c.V0);
                            c.V0 = mem.ReadU8(c.S0 + 124);
                            mem.WriteU8(c.A0 + 42, (byte)c.V0);
                            mem.WriteU8(c.A0 + 30, (byte)c.V0);
                            mem.WriteU8(c.A0 + 18, (byte)c.V0);
                            mem.WriteU8(c.A0 + 6, (byte)c.V0);
                            mem.WriteU8(c.A0 + 41, (byte)c.V0);
                            mem.WriteU8(c.A0 + 29, (byte)c.V0);
                            mem.WriteU8(c.A0 + 17, (byte)c.V0);
                            mem.WriteU8(c.A0 + 5, (byte)c.V0);
                            mem.WriteU8(c.A0 + 40, (byte)c.V0);
                            mem.WriteU8(c.A0 + 28, (byte)c.V0);
                            mem.WriteU8(c.A0 + 16, (byte)c.V0);
                            mem.WriteU8(c.A0 + 4, (byte)c.V0);
                            c.A0 = mem.ReadU32(c.A0);
                        }while (c.A0 != 0);
                        goto L24;
                    }
                }
                L6: ;
                // Handler L6 counts offset 124 down from 32 and calls SetStep_no3 with 6 when it
                // reaches zero; the mask limits the test to the 16 stored bits.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6964;
                c.A1 = c.S0;
                c.RA = 2149322192;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0) {
                    goto L24;
                }else {
                    c.A0 = 6;
                    c.RA = 2149322228;
                    SetStep_no3(c, m);
                    goto L24;
                }
                L7: ;
                // Handler L7 ignores the routine's result and waits for bit 0x2 of the shared flag
                // word before calling SetStep_no3 with 7.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6952;
                c.A1 = c.S0;
                c.RA = 2149322252;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0) {
                    goto L24;
                }else {
                    c.A0 = 7;
                    c.RA = 2149322284;
                    SetStep_no3(c, m);
                    goto L24;
                }
                L8: ;
                // Handler L8 calls SetStep_no3 with 8 on a zero result. It sets the second
                // entity's offset 124 to 2 when the entity's offset 86 is 7 to 10, and to 1
                // otherwise, then shares the test at L10.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6916;
                c.A1 = c.S0;
                c.RA = 2149322308;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 == 0) {
                    c.A0 = 8;
                    c.RA = 2149322324;
                    SetStep_no3(c, m);
                }
                c.V0 = mem.ReadU16(c.S0 + 86);
                c.V0 = c.V0 - 7;
                c.V0 = c.V0 < 4 ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = 2;
                }else {
                    c.V0 = 2;
                    c.V0 = 1;
                }
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                goto L10;
                L9: ;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6952;
                c.A1 = c.S0;
                c.RA = 2149322376;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                // L10 serves both L8 and L9: once bit 0x4 of the shared flag word is set,
                // SetStep_no3 is called with 9.
                L10: ;
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                c.V0 = c.V0 & 4;
                if (c.V0 == 0) {
                    goto L24;
                }else {
                    c.A0 = 9;
                    c.RA = 2149322408;
                    SetStep_no3(c, m);
                    goto L24;
                }
                L11: ;
                // Handler L11 calls SetStep_no3 with 10 on a zero result and stores 1 at the
                // second entity's offset 124. It then joins L13, which calls SetStep_no3 with 11
                // once bit 0x8 is set; L12 reaches the same test after reading the flag word
                // itself.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7092;
                c.A1 = c.S0;
                c.RA = 2149322432;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149322448;
                    SetStep_no3(c, m);
                }
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                c.V1 = 1;
                mem.WriteU16(c.S1 + 124, (ushort)c.V1);
                goto L13;
                L12: ;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6952;
                c.A1 = c.S0;
                c.RA = 2149322484;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                L13: ;
                c.V0 = c.V0 & 8;
                if (c.V0 == 0) {
                    goto L24;
                }else {
                    c.A0 = 11;
                    c.RA = 2149322516;
                    SetStep_no3(c, m);
                    goto L24;
                }
                L14: ;
                // Handlers L14 and L15 repeat that pattern with the tables at offsets 7060 and
                // 6952: step 12 follows a zero result, and bit 0x10 leads to step 13.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7060;
                c.A1 = c.S0;
                c.RA = 2149322540;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 == 0) {
                    c.A0 = 12;
                    c.RA = 2149322556;
                    SetStep_no3(c, m);
                }
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                c.V1 = 1;
                mem.WriteU16(c.S1 + 124, (ushort)c.V1);
                goto L16;
                L15: ;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 6952;
                c.A1 = c.S0;
                c.RA = 2149322592;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 32208);
                L16: ;
                c.V0 = c.V0 & 16;
                if (c.V0 == 0) {
                    goto L24;
                }else {
                    c.A0 = 13;
                    c.RA = 2149322624;
                    SetStep_no3(c, m);
                    goto L24;
                }
                L17: ;
                // Handler L17 calls SetStep_no3 with 14 on a zero result. In both cases, it stores
                // 1 at the second entity's offset 124 through L22.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7000;
                c.A1 = c.S0;
                c.RA = 2149322648;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L22;
                }else {
                    c.V0 = 1;
                    c.A0 = 14;
                    c.RA = 2149322664;
                    SetStep_no3(c, m);
                    c.V0 = 1;
                    goto L22;
                }
                L18: ;
                // Handler L18 waits for a zero result, then calls the function pointer at
                // 0x80040000 - 14372 with 1952 and SetStep_no3 with 15.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7016;
                c.A1 = c.S0;
                c.RA = 2149322688;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 != 0) {
                    goto L24;
                }else {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1952;
                    c.RA = 2149322716;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 15;
                    c.RA = 2149322724;
                    SetStep_no3(c, m);
                    goto L24;
                }
                L19: ;
                // Handler L19, on a zero result, calls SetStep_no3 with 16 and ORs 0x20 into the
                // shared flag word.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7024;
                c.A1 = c.S0;
                c.RA = 2149322748;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 != 0) {
                    goto L24;
                }else {
                    c.A0 = 16;
                    c.RA = 2149322764;
                    SetStep_no3(c, m);
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 32208);
                    c.V0 = c.V0 | 32;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 32208, c.V0);
                    goto L24;
                }
                L20: ;
                // Handler L20 calls SetStep_no3 with 18 on a zero result. Unless the entity's
                // offset 86 reads as 30, the second entity's offset 124 becomes 1.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7028;
                c.A1 = c.S0;
                c.RA = 2149322812;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 == 0) {
                    c.A0 = 18;
                    c.RA = 2149322828;
                    SetStep_no3(c, m);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
                c.V0 = 30;
                if (c.V1 == c.V0) {
                    c.V0 = 1;
                    goto L24;
                }else {
                    c.V0 = 1;
                    goto L22;
                }
                L21: ;
                // Handler L21, on a zero result, calls SetStep_no3 with 19 and the function
                // pointer with 1953. It loads offsets 8 and 12 with 65536 and 327680 and clears
                // offset 132.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7044;
                c.A1 = c.S0;
                c.RA = 2149322868;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                if (c.V0 == 0) {
                    c.A0 = 19;
                    c.RA = 2149322884;
                    SetStep_no3(c, m);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1953;
                    c.RA = 2149322904;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 65536;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = 327680;
                    mem.WriteU32(c.S0 + 12, c.V0);
                    mem.WriteU16(c.S0 + 132, 0);
                }
                // The second entity's offset 124 ends as 1 when the entity's offset 86 is 1, and
                // as 2 otherwise.
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                }else {
                    c.V0 = 2;
                    mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                    goto L24;
                }
                c.V0 = 1;
                L22: ;
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                goto L24;
                L23: ;
                // Handler L23 writes the same 1-or-2 value. When the low two bits of offset 132
                // are zero, once every four calls, it requests a new entity as L3 does, copies
                // offset 86 into it and sets its offset 48 to 1.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7052;
                c.A1 = c.S0;
                c.RA = 2149322976;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = 2;
                }else {
                    c.V0 = 2;
                    c.V0 = 1;
                }
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 132);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0) {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149323036;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 94;
                    }else {
                        c.A0 = 94;
                        c.A1 = c.S1;
                        c.RA = 2149323056;
                        CreateEntityFromCurrentEntity_no3(c, m);
                        c.V1 = mem.ReadU16(c.S0 + 86);
                        c.V0 = 1;
                        mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 86, (ushort)c.V1);
                    }
                    // 3 is stored at offset 124 of whatever S1 holds after the spawn attempt.
                    c.V0 = 3;
                    mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                }
                // Offset 132 advances by one each call. Once the entity's offset 6, read as
                // signed, falls below -32, 0x40 is ORed into the shared flag word and both the
                // entity and its second entity at offset 188 are destroyed.
                c.V0 = mem.ReadU16(c.S0 + 132);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 1;
                c.V1 = (uint)((int)c.V1 < -32 ? 1 : 0);
                if (c.V1 == 0) {
                    mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                }else {
                    mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 32208);
                    c.V0 = c.V0 | 64;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 32208, c.V0);
                    c.A0 = c.S0;
                    c.RA = 2149323136;
                    DestroyEntity_no3(c, m);
                    c.A0 = c.S0 + 188;
                    c.RA = 2149323144;
                    DestroyEntity_no3(c, m);
                }
            }
            L24: ;
            // Epilogue for the handlers above: restores RA, S2, S1 and S0 from the frame and
            // releases the 32 bytes.
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            L25: ;
            // The labels from L25 down are reached only from the jump table and work on S1, the
            // second entity at offset 188 of S0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2756;
            c.RA = 2149324040;
            InitializeEntity_no3(c, m);
            c.A0 = mem.ReadU16(c.S1 + 48);
            c.V0 = 0x80180000;
            c.V0 = c.V0 + 7260;
            // The low nibble of offset 48 selects a 12-byte record at 0x80180000 + 7260 (index * 3
            // * 4), so index 3 reads offset 36. The record supplies offset 84 from its halfword 0,
            // offset 90 from halfword 2, offset 22 from halfword 4 plus 208, byte 24 from byte 6,
            // and offset 128 from word 8. Offset 44 becomes index + 1.
            c.A0 = c.A0 & 15;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU16(c.V1 + 4);
            c.V0 = c.V0 + 208;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 6);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = mem.ReadU16(c.V1);
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2);
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.V1 + 8);
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.A0);
            mem.WriteU32(c.S1 + 128, c.V0);
            // A nonzero high byte of offset 48 is copied to offset 36. A nonzero second nibble
            // overrides offset 22 with 33183, byte 24 with 16 and offset 20 with 1. For 0x0213,
            // offset 44 becomes 4 and offset 36 becomes 2, and the 0x10 nibble triggers the
            // override.
            c.V0 = c.V1 & 65280;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            }else {
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 240;
            if (c.V0 == 0) {
                c.V0 = 33183;
                goto L38;
            }else {
                c.V0 = 33183;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                goto L38;
            }
            L26: ;
            // L26 moves the entity, sets offset 12 to 65536 and joins L36 with the table address
            // taken from offset 128.
            c.RA = 2149324212;
            MoveEntity_no3(c, m);
            c.A1 = c.S1;
            c.A0 = mem.ReadU32(c.S1 + 128);
            c.V0 = 65536;
            mem.WriteU32(c.S1 + 12, c.V0);
            goto L36;
            L27: ;
            // L27 destroys the entity when the routine returns zero. Otherwise, offset 46 steps
            // through a short sequence: 0 sets byte 25 to 8 and byte 108 to 128; 1 waits for
            // offset 80 to equal 5; 2 lowers byte 108 by 4 each call.
            c.A0 = mem.ReadU32(c.S1 + 128);
            c.A1 = c.S1;
            c.RA = 2149324244;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L37;
            }
            c.V0 = 1;
            c.V1 = mem.ReadU16(c.S1 + 46);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 8;
                        goto L28;
                    }else {
                        c.V0 = 8;
                        goto L38;
                    }
                }else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L38;
                    }else {
                        goto L30;
                    }
                }
                L28: ;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V1 = 128;
                mem.WriteU8(c.S1 + 108, (byte)c.V1);
                goto L29;
            }
            c.V1 = mem.ReadU16(c.S1 + 80);
            c.V0 = 5;
            if (c.V1 != c.V0) {
                goto L38;
            }
            c.V0 = mem.ReadU16(c.S1 + 46);
            L29: ;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto L38;
            // Adding 252 to the byte is an 8-bit subtraction of 4, so 128 becomes 124.
            L30: ;
            c.V0 = mem.ReadU8(c.S1 + 108);
            c.V0 = c.V0 + 252;
            mem.WriteU8(c.S1 + 108, (byte)c.V0);
            goto L38;
            L31: ;
            // L31 sets up on its first call, when offset 46 is 0: bit 0x4 goes into byte 25, and
            // byte 136 decides how offset 132 and byte 137 are adjusted before the rsin and rcos
            // step.
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU8(c.S1 + 25);
                c.V1 = mem.ReadU8(c.S1 + 136);
                c.V0 = c.V0 | 4;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 1;
                // When byte 136 is 1 and byte 137 is at least 4, 3 is subtracted from byte 137 and
                // 2048 from offset 132. When byte 136 is 2, byte 137 * 192 is added to offset 132
                // (3b << 6). Any other case changes neither.
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                }else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.A0 = 0x92490000;
                        goto L32;
                    }else {
                        c.A0 = 0x92490000;
                        goto L33;
                    }
                }
                c.V0 = mem.ReadU8(c.S1 + 137);
                c.V0 = c.V0 < 4 ? 1U : 0U;
                if (c.V0 != 0) {
                    c.A0 = 0x92490000;
                    goto L33;
                }else {
                    c.A0 = 0x92490000;
                    c.V0 = mem.ReadU8(c.S1 + 137);
                    c.V1 = mem.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 253;
                    c.V1 = c.V1 - 2048;
                    mem.WriteU8(c.S1 + 137, (byte)c.V0);
                    mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                    goto L33;
                }
                L32: ;
                c.V0 = mem.ReadU8(c.S1 + 137);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                L33: ;
                // V1 becomes byte 137 * 320 (5b << 6). The code keeps the high word of its signed
                // 64-bit product with the constant in A0, adds V1, shifts right by 4 and subtracts
                // the sign bit. This scales V1 by a fixed fraction, rounded toward zero, into the
                // factor S0.
                c.V0 = mem.ReadU8(c.S1 + 137);
                c.A0 = c.A0 | 9363;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long e = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                // Offset 132 is kept within 0 to 4095 and copied to offset 30, then passed
                // sign-extended in A0 to rsin and rcos. Offset 8 receives S0 times the rsin
                // result, and offset 12 receives the negated S0 times the rcos result, both taken
                // from LO.
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 & 4095;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 132);
                mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = c.S0 + c.V1;
                c.S0 = (uint)((int)c.S0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149324600;
                SoTN_main.rsin(c, m);
                long f = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 132);
                c.V0 = c.LO;
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149324620;
                SoTN_main.rcos(c, m);
                long g = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)g;
                c.HI = (uint)(g >> 32);
                // Incrementing offset 46 makes it nonzero, so this setup runs only once.
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            // On every L31 call, once offset 80 reaches 13, the words at offsets 8 and 12 each
            // lose a quarter of their value, rounded toward zero: 1000 becomes 750, and -1000
            // becomes -750.
            c.V0 = mem.ReadU16(c.S1 + 80);
            c.V0 = c.V0 < 13 ? 1U : 0U;
            if (c.V0 != 0) {
                goto L35;
            }else {
                c.V1 = mem.ReadU32(c.S1 + 8);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                }else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.A0 = mem.ReadU32(c.S1 + 12);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S1 + 8, c.V0);
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                }else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.A0 - c.V0;
                mem.WriteU32(c.S1 + 12, c.V0);
                goto L35;
            }
            L34: ;
            // L34 sets up once, while offset 46 is 0. Offset 12 becomes 0xFFFF4000 (-49152),
            // offset 20 gets the low bit of Random_no3's result, offset 26 becomes 192, bit 0x1 is
            // set in byte 25, and offset 46 is advanced.
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.RA = 2149324760;
                Random_no3(c, m);
                c.V1 = 0xFFFF0000;
                c.V1 = c.V1 | 16384;
                mem.WriteU32(c.S1 + 12, c.V1);
                c.V1 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 & 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 192;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 25);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 1;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
            L35: ;
            // L35 moves the entity and passes the table address at offset 128, with the entity, to
            // the routine at L36. A zero result falls into L37, which destroys the entity.
            c.RA = 2149324820;
            MoveEntity_no3(c, m);
            c.A0 = mem.ReadU32(c.S1 + 128);
            c.A1 = c.S1;
            L36: ;
            c.RA = 2149324836;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516);
            if (c.V0 != 0) {
                goto L38;
            }
            L37: ;
            c.A0 = c.S1;
            c.RA = 2149324852;
            DestroyEntity_no3(c, m);
            L38: ;
            // Epilogue for the labels from L25 on: reloads RA, S1 and S0 from the frame and
            // releases the 32 bytes.
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
