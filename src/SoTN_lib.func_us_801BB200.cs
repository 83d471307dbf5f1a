/*
 * Runs one frame of a step-driven entity update. The entity address arrives in A0 and is kept in
 * S2, and the halfword at offset 44 picks the step through a table of code addresses. Each known
 * address jumps to a labelled block, and any other is handed to Dispatcher.Call. Early blocks set
 * up the entity, spawn child entities in the 188-byte slots after it, wait on shared flag words
 * and write tile halfwords once a position limit is reached. Middle blocks check a position window
 * and call routines whose addresses are read from memory. Later blocks work on the entity in S0,
 * animating a record at offset 124 until DestroyEntity_lib removes it; all blocks pass values
 * through registers in c, so each callee's arguments must be in A0 to A3 first.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Text.Json;
namespace Recompiled {
    public static partial class SoTN_lib {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801BB200(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves 40 bytes of stack and saves S0 to S3 and RA, because the blocks below use
            // these registers; the block at L_ddf_9 restores them.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            // The step is an unsigned halfword. Any value of 7 or more fails the check below and
            // returns at once without touching the entity.
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_ddf_9;
            }
            c.V0 = c.V1 << 2;
            // The table entry address is 2149253120 plus step times 4, minus 10224. For step 3
            // that is 2149253120 + 12 - 10224.
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 10224);
            uint target = c.V0;
            // Search tree over the code addresses the table can hold. Each match jumps to its
            // block. An address not listed here falls through to Dispatcher.Call, which runs it
            // and returns.
            if (target <= 2149299988) {
            if (target <= 2149299288) {
            if (target <= 2149298984) {
            if (target == 2149298760) goto L_ddf_0;
            if (target == 2149298984) goto L_ddf_2;
            }
            else {
            if (target == 2149299048) goto L_ddf_3;
            if (target == 2149299068) goto L_ddf_4;
            if (target == 2149299288) goto L_ddf_5;
            }
            }
            else {
            if (target <= 2149299584) {
            if (target == 2149299320) goto L_ddf_6;
            // This table value goes straight to the restore-and-return block, so the step it
            // stands for does nothing.
            if (target == 2149299484) goto L_ddf_9;
            if (target == 2149299584) goto L_ddf_10;
            }
            else {
            if (target == 2149299780) goto L_ddf_11;
            if (target == 2149299904) goto L_ddf_12;
            if (target == 2149299988) goto L_ddf_13;
            }
            }
            }
            else {
            if (target <= 2149302064) {
            if (target <= 2149300176) {
            if (target == 2149300064) goto L_ddf_14;
            if (target == 2149300176) goto L_ddf_15;
            }
            else {
            if (target == 2149300340) goto L_ddf_16;
            if (target == 2149301996) goto L_ddf_20;
            if (target == 2149302064) goto L_ddf_21;
            }
            }
            else {
            if (target <= 2149302516) {
            if (target == 2149302104) goto L_ddf_22;
            if (target == 2149302192) goto L_ddf_23;
            if (target == 2149302516) goto L_ddf_25;
            }
            else {
            if (target == 2149302624) goto L_ddf_26;
            if (target == 2149302792) goto L_ddf_28;
            if (target == 2149302860) goto L_ddf_29;
            }
            }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_ddf_0: ;
            // Sets up the entity from the descriptor at 2149056512 + 2396. Then offset 36 is set
            // to 105, and offset 86 to the low byte of the parameter at offset 48 plus 15.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2396;
            c.RA = 2149298776;
            InitializeEntity_lib(c, m);
            c.S0 = a.ReadU8(c.S2 + 48);
            c.V0 = 105;
            a.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48);
            // Example: parameter 258 has low byte 2 and bit 256 set, so offset 86 becomes 17 and
            // offset 20 becomes 1. Parameter 0 gives 15 and leaves offset 20 alone.
            c.V1 = c.S0 + 15;
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 86, (ushort)c.V1);
            } else {
                a.WriteU16(c.S2 + 86, (ushort)c.V1);
                c.V0 = 1;
                a.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            // Only an entity whose parameter halfword is zero spawns children. Both branches clear
            // byte 132, which step L_ddf_2 later polls.
            c.V0 = a.ReadU16(c.S2 + 48);
            if (c.V0 != 0) {
                a.WriteU8(c.S2 + 132, (byte)0);
            } else {
                a.WriteU8(c.S2 + 132, (byte)0);
                // First loop: creates entity type 64 in the slots at S2+188, +376 and +564, with
                // parameters 1, 2 and 3. The loop stops when S0 reaches 4, leaving S1 on the last
                // filled slot.
                c.S1 = c.S2 + 188;
                c.S0 = 1;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = 64;
                    c.A1 = c.S1;
                    c.RA = 2149298852;
                    CreateEntityFromCurrentEntity_lib(c, m);
                    a.WriteU16(c.S1 + 48, (ushort)c.S0);
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + 188;
                } while (true);
                // Moves one slot past the last one filled, to S2+752, before the second loop
                // starts.
                c.S1 = c.S1 + 188;
                c.S0 = 0;
                // Second loop: fills four more slots from S2+752 to S2+1316, with parameters 256
                // to 259. Bit 256 in those parameters picks the other branches in the position and
                // tile code.
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = 64;
                    c.A1 = c.S1;
                    c.RA = 2149298888;
                    CreateEntityFromCurrentEntity_lib(c, m);
                    c.V0 = c.S0 + 256;
                    a.WriteU16(c.S1 + 48, (ushort)c.V0);
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + 188;
                } while (true);
                c.S1 = c.S1 + 188;
            }
            // Offset 6 becomes 600 minus the halfword at 2147942400 + 12434. Offset 2 becomes 288,
            // or 736 when parameter bit 256 is set, minus the halfword at 2147942400 + 12430.
            // Example: with 100 there and bit 256 clear, offset 2 is 188.
            c.V0 = 600;
            c.A0 = 2147942400;
            c.A0 = a.ReadU16(c.A0 + 12434);
            c.V1 = a.ReadU16(c.S2 + 48);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 256;
            if (c.V1 == 0) {
                a.WriteU16(c.S2 + 6, (ushort)c.V0);
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 12430);
                c.V0 = 288;
            } else {
                a.WriteU16(c.S2 + 6, (ushort)c.V0);
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 12430);
                c.V0 = 736;
            }
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S2 + 2, (ushort)c.V0);
            goto L_ddf_9;
            L_ddf_2: ;
            // Moves to step 2 when the global word at 2149056512 + 6856 is nonzero and the
            // parameter's low byte is zero. Any entity also moves when its own byte 132 is
            // nonzero. Otherwise it stays and returns.
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 + 6856);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.S2 + 48);
                if (c.V0 != 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    a.WriteU16(c.S2 + 44, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU8(c.S2 + 132);
            if (c.V0 == 0) {
                c.V0 = 2;
                goto L_ddf_9;
            }
            c.V0 = 2;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_ddf_9;
            L_ddf_3: ;
            // Starts a move: offset 12 gets 262144, the step goes up by one, and control falls
            // into the next block, which repeats each frame.
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V1 = 262144;
            a.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            L_ddf_4: ;
            c.RA = 2149299076;
            // Moves the entity, then adds 8192 to the word at offset 12 every frame. S0 is the
            // parameter's low byte and S3 is its high byte (0 or 1 for the spawned children).
            MoveEntity_lib(c, m);
            c.S0 = a.ReadU8(c.S2 + 48);
            c.V1 = a.ReadU16(c.S2 + 48);
            c.V0 = a.ReadU32(c.S2 + 12);
            c.S3 = c.V1 >> 8;
            c.V0 = c.V0 + 8192;
            a.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 3;
            // The limit is (3 - low byte) times 16, minus (the signed halfword at 2147942400 +
            // 12434, minus 616). Example: low byte 1 with 616 stored gives 32. While this is not
            // below the signed offset 6, the block returns and moving goes on.
            c.S1 = c.V0 - c.S0;
            c.A0 = c.S1 << 4;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.V1 = c.V1 - 616;
            c.A0 = c.A0 - c.V1;
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 4;
                goto L_ddf_9;
            }
            // Unless the low byte is 4, this sets byte 132 of the next slot (S2 + 188 + 132 = S2 +
            // 320), the byte step L_ddf_2 polls. Each child in turn releases the next one.
            c.V0 = 4;
            if (c.S0 == c.V0) {
                c.A3 = 3058;
            } else {
                c.A3 = 3058;
                c.V0 = 1;
                a.WriteU8(c.S2 + 320, (byte)c.V0);
            }
            // Clamps offset 6 to the limit. For parameters with bit 256, it also calls the routine
            // stored at 2147745792 - 14372 with 1616 and switches the tile base from 3058 to 3085.
            c.V0 = a.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                a.WriteU16(c.S2 + 6, (ushort)c.A0);
            } else {
                a.WriteU16(c.S2 + 6, (ushort)c.A0);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1616;
                c.RA = 2149299200;
                Dispatcher.Call(c, m, c.V0);
                c.A3 = 3085;
            }
            // The tile index is the base plus 80 times (3 - low byte). It is doubled into a byte
            // offset from the buffer address held at 2147942400 + 12420. Example: low byte 1 with
            // base 3058 gives index 3218, which is byte offset 6436.
            c.V0 = c.S1 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 4;
            c.A3 = c.A3 + c.V0;
            c.A0 = c.A3 << 1;
            // The source halfword comes from the table at 2149056512 + 6824, at (7 - low byte)
            // times 4 plus high byte times 2. Then offset 12 is cleared and the step goes up by
            // one.
            c.V0 = 7;
            c.V0 = c.V0 - c.S0;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 6824;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.S3 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12420);
            c.V1 = a.ReadU16(c.V1);
            c.A0 = c.A0 + c.V0;
            a.WriteU16(c.A0, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S2 + 44);
            a.WriteU32(c.S2 + 12, 0);
            goto L_ddf_7;
            L_ddf_5: ;
            // Waits until the global word at 2149056512 + 6856 is zero, then moves to the next
            // step. L_ddf_11 sets that word and L_ddf_15 clears it.
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 + 6856);
            if (c.V0 != 0) goto L_ddf_9;
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto L_ddf_8;
            L_ddf_6: ;
            // Same tile write as above, except the table row is (3 - low byte) times 4 instead of
            // (7 - low byte) times 4. Parameter bit 256 still selects base 3085.
            c.A3 = 3058;
            c.V0 = a.ReadU16(c.S2 + 48);
            c.V1 = a.ReadU16(c.S2 + 48);
            c.S0 = c.V0 & 255;
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.S3 = c.V1 >> 8;
            } else {
                c.S3 = c.V1 >> 8;
                c.A3 = 3085;
            }
            c.V0 = 3;
            c.V0 = c.V0 - c.S0;
            c.A2 = c.V0 << 2;
            c.V0 = c.A2 + c.V0;
            c.V0 = c.V0 << 4;
            c.A3 = c.A3 + c.V0;
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.V1 = c.A3 << 1;
            c.V0 = 2149056512;
            c.V0 = c.V0 + 6824;
            c.A2 = c.A2 + c.V0;
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.A2;
            c.A2 = 2147942400;
            c.A2 = a.ReadU32(c.A2 + 12420);
            c.V0 = a.ReadU16(c.V0);
            c.V1 = c.V1 + c.A2;
            a.WriteU16(c.V1, (ushort)c.V0);
            c.RA = 2149299436;
            // Asks AllocEntity_lib for a free slot between the addresses in A0 and A1. When it
            // returns zero, no child is made, but the step still advances and offset 86 is
            // cleared.
            AllocEntity_lib(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149299460;
                CreateEntityFromEntity_lib(c, m);
                // The new child from CreateEntityFromEntity_lib, of type 2, gets parameter 3.
                c.V0 = 3;
                a.WriteU16(c.S1 + 48, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 44);
            a.WriteU16(c.S2 + 86, (ushort)0);
            L_ddf_7: ;
            c.V0 = c.V0 + 1;
            L_ddf_8: ;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            // Shared exit for the blocks above: restores the saved registers and the 40-byte stack
            // frame.
            L_ddf_9: ;
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
            return;
            L_ddf_10: ;
            // Sets up the entity from the descriptor at 2149056512 + 2096. It then calls the
            // routine at 2147745792 - 14272 with 17 and 0. A nonzero result destroys this entity
            // and returns.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2096;
            c.RA = 2149299600;
            InitializeEntity_lib(c, m);
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14272);
            c.A1 = 0;
            c.RA = 2149299624;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.A0 = 31;
            } else {
                c.A0 = 31;
                c.A0 = c.S2;
                c.RA = 2149299640;
                DestroyEntity_lib(c, m);
                goto L_ddf_19;
            }
            // Creates type 31 in the slot at 2147942400 + 28312 and type 18 in the slot 188 bytes
            // before it. Both get positions at offsets 2 and 6 of the form constant minus the
            // halfwords at 12430 and 12434.
            c.S0 = 2147942400;
            c.S0 = c.S0 + 28312;
            c.A1 = c.S0;
            c.RA = 2149299664;
            CreateEntityFromCurrentEntity_lib(c, m);
            c.A1 = c.S0 - 188;
            c.S1 = 2147942400;
            c.S1 = c.S1 + 12430;
            c.S0 = 512;
            c.V0 = a.ReadU16(c.S1);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V0 = c.S0 - c.V0;
            c.At = 2147942400;
            a.WriteU16(c.At + 28314, (ushort)c.V0);
            c.V0 = 672;
            c.V0 = c.V0 - c.V1;
            c.At = 2147942400;
            a.WriteU16(c.At + 28318, (ushort)c.V0);
            c.A0 = 18;
            c.RA = 2149299728;
            CreateEntityFromCurrentEntity_lib(c, m);
            // The second slot gets parameter 6 at offset 48 (28124 + 48 = 28172). Its offset 2 is
            // 512 minus the halfword at 12430, and its offset 6 is 624 minus the halfword at
            // 12434. Control then falls into the window check.
            c.V1 = a.ReadU16(c.S1);
            c.V0 = 6;
            c.At = 2147942400;
            a.WriteU16(c.At + 28172, (ushort)c.V0);
            c.S0 = c.S0 - c.V1;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V0 = 624;
            c.At = 2147942400;
            a.WriteU16(c.At + 28126, (ushort)c.S0);
            c.V0 = c.V0 - c.V1;
            c.At = 2147942400;
            a.WriteU16(c.At + 28130, (ushort)c.V0);
            L_ddf_11: ;
            c.V0 = 2147942400;
            // Adds each halfword at 13274 and 13278 to its partner at 12430 and 12434, as signed
            // values. Subtracting the low edge and comparing unsigned means values below the edge
            // wrap high and fail. The first sum must lie in 369 to 655, the second in 545 to 703.
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 12430);
            c.A1 = 2147942400;
            c.A1 = (uint)(short)a.ReadU16(c.A1 + 13278);
            c.V1 = 2147942400;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 - 369;
            c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
            if (c.V0 == 0) {
                c.A1 = c.A1 + c.V1;
                goto L_ddf_19;
            }
            c.A1 = c.A1 + c.V1;
            c.V0 = c.A1 - 545;
            c.V0 = (uint)(c.V0 < 159 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = 17;
                goto L_ddf_19;
            }
            // Inside the window: sets the word at 2149056512 + 6856 to 1, which releases L_ddf_5
            // waiters, and sets bit 0 of the word at 6860. It calls the routine at 2147745792 -
            // 14272 with 17 and 2, then advances the step.
            c.A0 = 17;
            c.V0 = 1;
            c.At = 2149056512;
            a.WriteU32(c.At + 6856, c.V0);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 + 6860);
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14272);
            c.V0 = c.V0 | 1;
            c.At = 2149056512;
            a.WriteU32(c.At + 6860, c.V0);
            c.A1 = 2;
            c.RA = 2149299896;
            Dispatcher.Call(c, m, c.V1);
            goto L_ddf_17;
            L_ddf_12: ;
            // Calls the routine at 2147745792 - 14344. When it returns nonzero, 144 is passed to
            // the routine at -14372. Then 1 is stored at 2148073472 + 31016, 797 is stored at
            // +30992, and the step advances.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14344);
            c.RA = 2149299924;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 144;
                c.RA = 2149299952;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1;
            }
            c.At = 2148073472;
            a.WriteU32(c.At + 31016, c.V0);
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V1 = 797;
            c.At = 2148073472;
            a.WriteU32(c.At + 30992, c.V1);
            c.V0 = c.V0 + 1;
            goto L_ddf_18;
            L_ddf_13: ;
            // While the routine at -14344 returns zero, this passes the word at 30992 to the
            // routine at -14372, clears 31016 and advances the step. Either way control falls into
            // the next block.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14344);
            c.RA = 2149300008;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.A0 = 2148073472;
                c.A0 = a.ReadU32(c.A0 + 30992);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.At = 2148073472;
                a.WriteU32(c.At + 31016, 0);
                c.RA = 2149300048;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            L_ddf_14: ;
            // Does nothing until bit 1 of the word at 2149056512 + 6860 is set. Then it calls the
            // -14272 routine with 17 and 1, repeats the conditional 144 call, stores 777 at 30992
            // and sets the step to 5 directly.
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 + 6860);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0) {
                c.A0 = 17;
                goto L_ddf_19;
            }
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14272);
            c.A1 = 1;
            c.RA = 2149300108;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14344);
            c.RA = 2149300128;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 144;
                c.RA = 2149300156;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 777;
            c.At = 2148073472;
            a.WriteU32(c.At + 30992, c.V0);
            c.V0 = 5;
            goto L_ddf_18;
            L_ddf_15: ;
            // Waits for bit 2 of the word at 6860. The step only advances once AllocEntity_lib
            // finds a slot, so a failed allocation retries next frame.
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 + 6860);
            c.V0 = c.V0 & 4;
            if (c.V0 == 0) goto L_ddf_19;
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149300216;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 66;
                goto L_ddf_19;
            }
            c.A0 = 66;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149300240;
            CreateEntityFromEntity_lib(c, m);
            // The new type 66 child is placed at 128, 128 with parameter 7. Then 777 and 1 go to
            // 30992 and 31016, 6864 is set to 1 and 6856 is cleared. Masking with 4294967294
            // clears only bit 0 of 6860.
            c.V0 = 128;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = 7;
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.A0 = a.ReadU16(c.S2 + 44);
            c.V0 = 777;
            c.At = 2148073472;
            a.WriteU32(c.At + 30992, c.V0);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 + 6860);
            c.V1 = 1;
            c.At = 2148073472;
            a.WriteU32(c.At + 31016, c.V1);
            c.At = 2149056512;
            a.WriteU32(c.At + 6864, c.V1);
            c.V1 = 4294967294;
            c.At = 2149056512;
            a.WriteU32(c.At + 6856, 0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 & c.V1;
            c.At = 2149056512;
            a.WriteU32(c.At + 6860, c.V0);
            a.WriteU16(c.S2 + 44, (ushort)c.A0);
            goto L_ddf_19;
            L_ddf_16: ;
            // Waits until the routine at -14344 returns zero. Then it passes the word at 30992 to
            // the routine at -14372, clears 31016 and advances the step.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14344);
            c.RA = 2149300360;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto L_ddf_19;
            c.A0 = 2148073472;
            c.A0 = a.ReadU32(c.A0 + 30992);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.At = 2148073472;
            a.WriteU32(c.At + 31016, 0);
            c.RA = 2149300400;
            Dispatcher.Call(c, m, c.V0);
            L_ddf_17: ;
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            L_ddf_18: ;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            L_ddf_19: ;
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            L_ddf_20: ;
            // From here on the entity is the one addressed by S0, not S2. This block sets it up
            // from the descriptor at 2149056512 + 2420, sets byte 24 to 48 and halfwords 26 and 28
            // to 384. It also sets the top bit of word 52 and bits 0 and 1 of byte 25.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2420;
            c.RA = 2149302012;
            InitializeEntity_lib(c, m);
            c.V0 = 48;
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 384;
            c.A0 = 2147483648;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V1 = a.ReadU8(c.S0 + 25);
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 | 3;
            a.WriteU32(c.S0 + 52, c.V0);
            a.WriteU8(c.S0 + 25, (byte)c.V1);
            goto L_ddf_31;
            L_ddf_21: ;
            // The word at offset 8 becomes 262144, or 4294705152 (minus 262144 as a signed word)
            // when halfword 20 is zero. The word at offset 12 always becomes 262144. Then the step
            // advances.
            c.V0 = a.ReadU16(c.S0 + 20);
            if (c.V0 != 0) {
                c.V0 = 262144;
            } else {
                c.V0 = 262144;
                c.V0 = 4294705152;
            }
            a.WriteU32(c.S0 + 8, c.V0);
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V1 = 262144;
            a.WriteU32(c.S0 + 12, c.V1);
            goto L_ddf_24;
            L_ddf_22: ;
            // Moves and animates with the frame data at 2149056512 + 7116. It only continues once
            // CheckColliderOffsets_lib, given the data at +6892, returns nonzero. It then sets
            // halfwords 26 and 28 to 320 and 512, clears 80 and 82, and sets bytes 70 and 71 to 8.
            c.RA = 2149302112;
            MoveEntity_lib(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7116;
            c.A1 = c.S0;
            c.RA = 2149302128;
            AnimateEntity_lib(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6892;
            c.A1 = 0;
            c.RA = 2149302144;
            CheckColliderOffsets_lib(c, m);
            if (c.V0 == 0) {
                c.V0 = 320;
                goto L_ddf_31;
            }
            c.V0 = 320;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 512;
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V1 = 8;
            a.WriteU16(c.S0 + 80, (ushort)0);
            a.WriteU16(c.S0 + 82, (ushort)0);
            a.WriteU8(c.S0 + 70, (byte)c.V1);
            a.WriteU8(c.S0 + 71, (byte)c.V1);
            goto L_ddf_24;
            L_ddf_23: ;
            // Waits for AnimateEntity_lib with the data at +7128 to return zero. It then asks the
            // routine at 2147745792 - 14408, with 4 and 1, for an index.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7128;
            c.A1 = c.S0;
            c.RA = 2149302208;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0) {
                c.A0 = 4;
                goto L_ddf_31;
            }
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149302236;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result. A result of -1 means no index, and the
            // entity is destroyed.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_ddf_30;
            }
            // The shifts and adds multiply the index by 52: ((i*3)*4 + i)*4. Index 2 gives a
            // record at 2148007936 + 28652 + 104. The index is stored at offset 100, the record
            // address at 124, and bit 23 is set in word 52.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            a.WriteU32(c.S0 + 100, c.A0);
            c.A0 = 104;
            a.WriteU32(c.S0 + 124, c.A1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 19;
            a.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = 589;
            a.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.V0 = 200;
            c.V1 = 127;
            a.WriteU8(c.A1 + 13, (byte)c.V0);
            a.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = 255;
            a.WriteU8(c.A1 + 12, (byte)c.A0);
            a.WriteU8(c.A1 + 24, (byte)c.V1);
            a.WriteU8(c.A1 + 36, (byte)c.A0);
            a.WriteU8(c.A1 + 37, (byte)c.V0);
            a.WriteU8(c.A1 + 48, (byte)c.V1);
            a.WriteU8(c.A1 + 49, (byte)c.V0);
            // Corner fields of the record: halfwords 8 and 32 get x - 16, 20 and 44 get x + 28, 10
            // and 22 get y - 48, and 34 and 46 get y + 12. Here x and y are halfwords 2 and 6.
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V1 = c.V0 - 16;
            c.V0 = c.V0 + 28;
            a.WriteU16(c.A1 + 8, (ushort)c.V1);
            a.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 8);
            c.V1 = a.ReadU16(c.A1 + 20);
            a.WriteU16(c.A1 + 32, (ushort)c.V0);
            a.WriteU16(c.A1 + 44, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 48;
            a.WriteU16(c.A1 + 10, (ushort)c.V0);
            a.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6);
            c.A0 = 1627;
            c.V0 = c.V0 + 12;
            a.WriteU16(c.A1 + 34, (ushort)c.V0);
            a.WriteU16(c.A1 + 46, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V1 = 51;
            a.WriteU16(c.A1 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 2;
            a.WriteU16(c.A1 + 38, (ushort)c.V0);
            // Offset 86 becomes 37, and the counter at 128 and halfwords 80 and 82 are cleared.
            // PlaySfxPositional_lib is called with 1627 in A0, and the step advances.
            c.V0 = 37;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            a.WriteU16(c.S0 + 82, (ushort)0);
            a.WriteU16(c.S0 + 80, (ushort)0);
            a.WriteU16(c.S0 + 128, (ushort)0);
            c.RA = 2149302496;
            PlaySfxPositional_lib(c, m);
            c.V0 = a.ReadU16(c.S0 + 44);
            L_ddf_24: ;
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_ddf_31;
            L_ddf_25: ;
            // The counter at 128 runs 0 to 16 here, and each frame moves record halfwords 10 and
            // 22 by counter + 1 - 16. Adding 65520 is subtracting 16 in 16 bits. Counter 0 moves
            // them up by 15. When the counter reaches 17, it is set to 29, byte 71 becomes 64,
            // halfword 18 drops by 32 and the step advances.
            c.V0 = a.ReadU16(c.S0 + 128);
            c.A1 = a.ReadU32(c.S0 + 124);
            c.A0 = c.V0 + 1;
            c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU16(c.S0 + 128, (ushort)c.A0);
            } else {
                a.WriteU16(c.S0 + 128, (ushort)c.A0);
                c.V0 = 29;
                a.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = 64;
                a.WriteU8(c.S0 + 71, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = a.ReadU16(c.S0 + 18);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 - 32;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                a.WriteU16(c.S0 + 18, (ushort)c.V1);
                goto L_ddf_31;
            }
            c.V0 = 65520;
            c.V1 = a.ReadU16(c.A1 + 10);
            c.V0 = c.A0 + c.V0;
            c.V1 = c.V1 + c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 34);
            a.WriteU16(c.A1 + 10, (ushort)c.V1);
            c.A0 = (uint)(short)a.ReadU16(c.A1 + 10);
            a.WriteU16(c.A1 + 22, (ushort)c.V1);
            c.V0 = c.V0 - c.A0;
            goto L_ddf_27;
            L_ddf_26: ;
            // Counts the 29 down, one per frame. On the frame it reaches zero, halfwords 80, 82
            // and 60 are cleared, record halfword 50 becomes 8 and the step advances. Before that,
            // 28 frames each move halfwords 10 and 22 down by 4.
            c.V0 = a.ReadU16(c.S0 + 128);
            c.A1 = a.ReadU32(c.S0 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S0 + 44);
                a.WriteU16(c.S0 + 80, (ushort)0);
                a.WriteU16(c.S0 + 82, (ushort)0);
                a.WriteU16(c.S0 + 60, (ushort)0);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = 8;
                a.WriteU16(c.A1 + 50, (ushort)c.V0);
                goto L_ddf_31;
            }
            c.V0 = a.ReadU16(c.A1 + 10);
            c.V1 = a.ReadU8(c.A1 + 37);
            c.V0 = c.V0 + 4;
            // Adding 254 to the byte lowers record bytes 37 and 49 by 2 each frame, from the 255
            // set at creation. The values written to byte 71 and halfword 18 just below are
            // replaced at L_ddf_27.
            c.V1 = c.V1 + 254;
            a.WriteU16(c.A1 + 10, (ushort)c.V0);
            a.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = 8;
            a.WriteU8(c.A1 + 37, (byte)c.V1);
            a.WriteU8(c.A1 + 49, (byte)c.V1);
            a.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = 4294967292;
            a.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 34);
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 10);
            c.V0 = c.V0 - c.V1;
            L_ddf_27: ;
            // Halves the signed height (halfword 34 minus halfword 10), rounding toward zero by
            // adding the sign bit first, then subtracts 16. Example: 112 - 40 = 72, giving byte 71
            // = 20 and halfword 18 = -20 (65516).
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - 16;
            a.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 71);
            c.V0 = 0u - c.V0;
            a.WriteU16(c.S0 + 18, (ushort)c.V0);
            goto L_ddf_31;
            L_ddf_28: ;
            // Lowers halfword 28 by 32 each frame while AnimateEntity_lib with the data at +7144
            // returns nonzero. When it returns zero, byte 108 is set to 128, bit 3 of byte 25 is
            // set, and the step advances.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7144;
            c.V0 = a.ReadU16(c.S0 + 28);
            c.A1 = c.S0;
            c.V0 = c.V0 - 32;
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.RA = 2149302820;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0) {
                c.V0 = 128;
                goto L_ddf_31;
            }
            c.V0 = 128;
            c.V1 = a.ReadU16(c.S0 + 44);
            a.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 8;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L_ddf_31;
            L_ddf_29: ;
            // Adding 240 lowers byte 108 by 16 each frame, and halfword 28 drops by 16. Starting
            // from 128, the byte hits zero on the eighth frame, and the entity is then destroyed.
            c.V0 = a.ReadU8(c.S0 + 108);
            c.V0 = c.V0 + 240;
            a.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 28);
            c.V1 = a.ReadU8(c.S0 + 108);
            c.V0 = c.V0 - 16;
            if (c.V1 != 0) {
                a.WriteU16(c.S0 + 28, (ushort)c.V0);
                goto L_ddf_31;
            }
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            L_ddf_30: ;
            c.A0 = c.S0;
            c.RA = 2149302904;
            DestroyEntity_lib(c, m);
            L_ddf_31: ;
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
