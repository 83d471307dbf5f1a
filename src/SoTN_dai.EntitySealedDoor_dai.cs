/*
 * Runs one update of the entity whose record address arrives in A0, as a six-step state machine
 * whose current step is the halfword at +44. Step 0 sets the entity up and claims a node chain,
 * whose index it stores at +100. Later steps move the halfword at +132 between 2048, 3072 and
 * 4096, and set or clear bit 8 in each node's +50 halfword. The steps also share two global words
 * at 2147942400+12020 and +12028. Step 0 must run before the others, because every later step
 * finds its node chain through +100, and the shared tail re-centres the entity's x using the +134
 * offset that step 0 sets. After the step logic, a shared tail rebuilds the chain's geometry from
 * +132, updates +130 and +22, and writes four halfwords into a buffer.
 */
namespace Recompiled{
    using System;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_dai{
        /// <summary>
        /// Entity update: S1 holds the entity for the whole call. Every path except the switch's
        /// default branch ends at the register restore at the bottom. Step 3 can also skip the
        /// drawing tail and go straight to that restore.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySealedDoor_dai(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (global::ZalriVel.Runtime.Memory.PSMemory)m;
            // Opens a 64-byte frame and saves RA, FP and S0–S7, because the body uses all of them
            // as working registers. The bottom restores them from the same slots. Slot SP+16 is
            // used later as scratch for T3.
            c.SP = (uint)(c.SP - 64);
            mem.WriteU32((uint)(c.SP + 28), c.S1);
            // From here on, every +N offset on S1 is a field of the entity record passed in A0.
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 60), c.RA);
            mem.WriteU32((uint)(c.SP + 56), c.FP);
            mem.WriteU32((uint)(c.SP + 52), c.S7);
            mem.WriteU32((uint)(c.SP + 48), c.S6);
            mem.WriteU32((uint)(c.SP + 44), c.S5);
            mem.WriteU32((uint)(c.SP + 40), c.S4);
            mem.WriteU32((uint)(c.SP + 36), c.S3);
            mem.WriteU32((uint)(c.SP + 32), c.S2);
            mem.WriteU32((uint)(c.SP + 24), c.S0);
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
            // Steps 6 and above skip all state logic and go straight to the drawing tail with V1
            // still holding the step. Because that value is not 1, the two table calls at the
            // start of the tail run.
            c.V0 = c.V1 < 6u ? 1u : 0u;
            if (c.V0 != 0ul) goto L_8007E420;
            c.V0 = c.V1 << 2;
            goto L_8007E490;
        L_8007E420:
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU32((uint)(c.At + 720));
            switch (c.V0)
            {
                case 2149414072: goto L_8007E44C;
                case 2149414916: goto L_8007E509;
                case 2149415528: goto L_8007E711;
                case 2149415704: goto L_8007E7F8;
                case 2149415788: goto L_8007E86A;
                case 2149415892: goto L_8007E8D4;
                default:
                    // Any word not in the list is passed to the dispatcher as a call target, and
                    // the method returns at once after that call.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L_8007E44C:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2444);
            c.RA = 2149414088;
            // Step 0 begins here and runs only once: after it, the step is set to 4, or to 1 by
            // falling into the step-1 body below.
            InitializeEntity_dai(c, m);
            c.V0 = 1;
            mem.WriteU16((uint)(c.S1 + 84), (ushort)0);
            mem.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 13308));
            c.V0 = 581;
            // +22 starts at 581; the tail later keeps it in the range 581..584.
            mem.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            mem.WriteU16((uint)(c.S1 + 20), (ushort)0);
            c.V1 = (uint)(c.V1 - 32);
            // +36 is set to the global halfword at 2147942400+13308 minus 32; the nodes' +38 field
            // gets the same value below.
            mem.WriteU16((uint)(c.S1 + 36), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)(c.S1 + 48));
            // Both branches store y+31 back into +6. The only difference is the value of +134: -4
            // when bit 256 of +48 is set, and +4 when it is clear.
            c.V0 = (uint)(c.V0 + 31);
            c.V1 = c.V1 & 256u;
            if (c.V1 == 0) goto L_8007E4BC;
            mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
            c.V0 = unchecked((uint)-4);
            goto L_8007E4CC;
        L_8007E4BC:
            mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
            c.V0 = 4;
        L_8007E4CC:
            mem.WriteU16((uint)(c.S1 + 134), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.S1 + 134));
            c.A0 = 4;
            // Shifts x by +134: for example, x=100 with bit 256 set becomes 96. The tail subtracts
            // +134 again to get back to the unshifted x.
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 4;
            c.RA = 2149414208;
            // Calls the function pointer stored at 2147745792-14408 with A0=4 and A1=4. Its result
            // is cut to 16 bits and sign-extended, so a return of 0xFFFF counts as -1.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = unchecked((uint)-1);
            // A result of -1 is still stored in +100. The entity is then passed to the fixed
            // dispatcher target, and the method exits without drawing.
            if (c.V0 != c.V1) goto L_8007E530;
            mem.WriteU32((uint)(c.S1 + 100), c.V0);
            c.A0 = c.S1;
            c.RA = 2149414236;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
            goto L_8007F050;
        L_8007E530:
            mem.WriteU32((uint)(c.S1 + 100), c.V0);
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.T1 = 2149056512u;
            c.T1 = (uint)(c.T1 + 8872);
            // The shifts and adds multiply the index by 52: 2v+v=3v, times 4 is 12v, plus v is
            // 13v, times 4 is 52v. Index 3 therefore gives base+28652+156. The same sequence
            // appears in every later step that finds the chain.
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S1 + 52));
            c.V1 = unchecked((uint)(1 << 23));
            // Sets bit 23 (0x800000) in the entity's word at +52.
            c.V0 = c.V0 | c.V1;
            c.V1 = mem.ReadU16((uint)(c.S1 + 6));
            c.S2 = 0u;
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0));
            // Word +0 of each node is the address of the next node. If the head's next is null,
            // the head is the last node and goes straight to the last-node setup.
            if (c.V0 == 0ul) { c.T0 = (uint)(c.V1 - 31); goto L_8007E5E4; }
            c.T0 = (uint)(c.V1 - 31);
            c.A3 = (uint)(c.V1 + 31);
            c.T2 = 127u;
            c.A2 = (uint)(c.T1 + 7);
        // Runs once for each node that has a non-null next, so every node except the last. T1
        // moves 8 bytes per node through a byte table, and A2 stays at T1+7, so both point into
        // the same 8-byte row.
        L_8007E58C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Copies the row's eight bytes into node offsets 12, 24, 36, 48, 13, 25, 37 and 49, in
            // that order.
            c.V0 = mem.ReadU8((uint)(c.T1 + 0));
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 - 6));
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 - 5));
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 - 4));
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 - 3));
            mem.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 - 2));
            mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 - 1));
            mem.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
            c.V1 = mem.ReadU8((uint)(c.A2 + 0));
            c.V0 = 21;
            mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V0 = 580;
            mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
            mem.WriteU8((uint)(c.S0 + 49), (byte)c.V1);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16((uint)(c.V0 + 13308));
            // The y fields get y-31 (+10, +22) and y+31 (+34, +46), where y is the already moved
            // +6. +38 gets the global halfword minus 32, like the entity's +36.
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.A3);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.A3);
            c.V0 = (uint)(c.V0 - 32);
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            if (c.S2 != 0ul) goto L_8007E5E0;
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.A3);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.A3);
        L_8007E5E0:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.T2);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.T2);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.T2);
            c.V1 = mem.ReadU32((uint)(c.S0 + 4));
            c.A0 = mem.ReadU32((uint)(c.S0 + 4));
            c.A1 = mem.ReadU32((uint)(c.S0 + 4));
            c.V0 = 6;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU32((uint)(c.S0 + 16), c.V1);
            mem.WriteU32((uint)(c.S0 + 28), c.A0);
            mem.WriteU32((uint)(c.S0 + 40), c.A1);
            // Every node's +50 starts at 6. Bit 8 is then added to node 2 when entity bit 256 is
            // clear, or to node 1 when it is set. The drawing loop skips any node with bit 8 set.
            if (c.S2 != c.V0) goto L_8007E630;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0ul) goto L_8007E630;
            c.V0 = 1;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E630:
            c.V0 = 1;
            c.A2 = (uint)(c.A2 + 8);
            if (c.S2 != c.V0) goto L_8007E648;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0ul) goto L_8007E648;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E648:
            c.S2 = (uint)(c.S2 + 1);
            // Moves to the next node and stops once that node's own next is null, so S0 leaves the
            // loop pointing at the last node.
            c.S0 = mem.ReadU32((uint)(c.S0 + 0));
            c.V0 = mem.ReadU32((uint)(c.S0 + 0));
            if (c.V0 == 0ul) goto L_8007E670;
            c.T1 = (uint)(c.T1 + 8);
            goto L_8007E58C;
        L_8007E670:
            c.T1 = (uint)(c.T1 + 8);
        L_8007E5E4:
            c.V0 = 21;
            mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V1 = mem.ReadU16((uint)(c.S1 + 22));
            c.V0 = 64;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 80;
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = 72;
            mem.WriteU8((uint)(c.S0 + 25), (byte)0);
            mem.WriteU8((uint)(c.S0 + 13), (byte)0);
            mem.WriteU8((uint)(c.S0 + 49), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
            mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V1);
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V0 = (uint)(c.V0 - 8);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V0 = (uint)(c.V0 + 8);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            c.A0 = c.S1;
            c.V0 = (uint)(c.V0 - 36);
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
            c.V1 = mem.ReadU16((uint)(c.S1 + 6));
            c.V0 = 170;
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = 51;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V1 = (uint)(c.V1 + 36);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V1);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V1);
            c.RA = 2149414820;
            SealedDoorIsNearPlayer_dai(c, m);
            // If SealedDoorIsNearPlayer_dai returns zero, step 0 continues straight into the
            // step-1 body in the same call, with A0 already set to the entity.
            if (c.V0 == 0ul) { c.A0 = c.S1; goto L_8007E77C; }
            c.A0 = c.S1;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0ul) goto L_8007E790;
            // When the check succeeds, +132 is set to 4096 if bit 256 of +48 is clear, or to 2048
            // if it is set. These are the values that step 2 drives +132 towards.
            c.V0 = 2048;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V1 = 4096;
            c.V0 = c.V0 & 256u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V1);
            if (c.V0 == 0ul) goto L_8007E750;
        L_8007E790:
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        L_8007E750:
            c.V0 = 24;
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = 4;
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 13284), unchecked((uint)0));
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12020), unchecked((uint)0));
            mem.WriteU16((uint)(c.S1 + 86), (ushort)0);
            goto L_8007E96C;
        L_8007E509:
            c.A0 = c.S1;
        L_8007E77C:
            c.A1 = 8;
            c.A2 = 32;
            c.A3 = 5;
            c.RA = 2149414936;
            // Calls GetPlayerCollisionWith_dai on the entity with A1=8, A2=32 and A3=5.
            GetPlayerCollisionWith_dai(c, m);
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.V0 = 3072;
            // +132 is reset to 3072 on every call in step 1.
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0));
            c.S2 = 0u;
            if (c.V0 == 0ul) goto L_8007E82C;
            c.V1 = 6;
        // Walks every node except the last: the head gets +50=6, and every other node gets bit 8
        // added to +50. The last node's +50 is then set to 51.
        L_8007E808:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.S2 != 0ul) goto L_8007E820;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V1);
            goto L_8007E828;
        L_8007E820:
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E828:
            c.S0 = mem.ReadU32((uint)(c.S0 + 0));
            c.V0 = mem.ReadU32((uint)(c.S0 + 0));
            if (c.V0 == 0ul) goto L_8007E83C;
            c.S2 = (uint)(c.S2 + 1);
            goto L_8007E808;
        L_8007E83C:
            c.S2 = (uint)(c.S2 + 1);
        L_8007E82C:
            c.V0 = 51;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.S0 = 2147942400u;
            // S0 is reused here for the global halfword at 13292. If it equals the result of
            // GetSideToPlayer_dai, step 1 does nothing more this call.
            c.S0 = mem.ReadU16((uint)(c.S0 + 13292));
            c.RA = 2149415080;
            GetSideToPlayer_dai(c, m);
            if (c.S0 == c.V0) { c.V0 = 25; goto L_8007E970; }
            // Continues only when the global halfword at 13316 is 1, or when it is 25 and the
            // global word at 2147745792-13920 is nonzero. Every other value leaves the step
            // unchanged.
            c.V0 = 25;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 13316));
            if (c.V1 != c.V0) goto L_8007E894;
            c.V0 = 1;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 13920));
            if (c.V0 != 0ul) { c.V0 = 1; goto L_8007E8A0; }
        L_8007E894:
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_8007E970;
        L_8007E8A0:
            c.A0 = c.S1;
            c.RA = 2149415144;
            SealedDoorIsNearPlayer_dai(c, m);
            // SealedDoorIsNearPlayer_dai is checked a second time here; a zero result ends step 1
            // for this call.
            if (c.V0 == 0ul) goto L_8007E970;
            c.V0 = 2148073472u;
            // Bit 2 of the global byte at 2148073472+31092 chooses the branch: if it is set,
            // control goes to the +132 sequence at L_8007E8E4; if it is clear, the spawn branch
            // below runs.
            c.V0 = mem.ReadU8((uint)(c.V0 + 31092));
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0ul) goto L_8007E8E4;
            c.V0 = mem.ReadU8((uint)(c.S1 + 137));
            // Byte +137 limits the spawn to once. It is set only after AllocEntity_dai returns a
            // non-null slot, so a failed allocation is retried on the next call.
            if (c.V0 != 0ul) goto L_8007E970;
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149415208;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            c.A0 = 14;
            if (c.S0 == 0ul) goto L_8007E970;
            c.A1 = c.S0;
            c.V0 = 1;
            mem.WriteU8((uint)(c.S1 + 137), (byte)c.V0);
            c.RA = 2149415236;
            // Builds the new entity from the current one with type argument 14. It then sets the
            // new entity's +2 to 128, its +6 to 176, and its word at +124 to a fixed address.
            CreateEntityFromCurrentEntity_dai(c, m);
            c.V0 = 128;
            mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = 176;
            mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = (uint)(c.V0 + 8960);
            mem.WriteU32((uint)(c.S0 + 124), c.V0);
            goto L_8007E970;
        L_8007E8E4:
            c.V0 = mem.ReadU32((uint)(c.S1 + 100));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652);
            c.S0 = (uint)(c.V1 + c.V0);
            c.S2 = 0u;
            // Unlike the other walks, this one runs until S0 itself is null, so it also visits the
            // last node.
            if (c.S0 == 0ul) goto L_8007E9A4;
            c.A0 = 1u;
            c.V1 = 2u;
        L_8007E930:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Clears bit 8 of +50 on the head, and on node 1 when entity bit 256 is clear or node
            // 2 when it is set. This undoes the marks set in steps 0 and 1.
            if (c.S2 != c.A0) goto L_8007E948;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0ul) goto L_8007E948;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 65527u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E948:
            if (c.S2 != c.V1) goto L_8007E958;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0ul) goto L_8007E958;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 65527u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E958:
            if (c.S2 != 0ul) goto L_8007E968;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 65527u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E968:
            c.S0 = mem.ReadU32((uint)(c.S0 + 0));
            if (c.S0 == 0ul) goto L_8007E95C;
            c.S2 = (uint)(c.S2 + 1);
            goto L_8007E930;
        L_8007E95C:
            c.S2 = (uint)(c.S2 + 1);
        L_8007E9A4:
            c.V0 = 2;
            // Clears +86 and global 12020, and sets global 12028 to 2.
            mem.WriteU16((uint)(c.S1 + 86), (ushort)0);
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12020), unchecked((uint)0));
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.RA = 2149415484;
            GetSideToPlayer_dai(c, m);
            // +136 becomes the inverted low bit of GetSideToPlayer_dai's result: a result of 0
            // gives 1, and a result of 1 gives 0. Steps 3 and 4 use +136 to choose 32768 or 8192.
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU8((uint)(c.S1 + 136), (byte)c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1602;
            c.RA = 2149415516;
            // Calls the function pointer at 2147745792-14372 with A0=1602. Step 4 makes the same
            // call when it advances.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            // Step 1 becomes step 2.
            c.V0 = (uint)(c.V0 + 1);
            goto L_8007E96C;
        L_8007E711:
            c.V0 = 24;
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12020), unchecked((uint)0));
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0ul) goto L_8007E7A0;
            // With bit 256 clear, +132 rises by 32 per call and is clamped at 4096. Starting from
            // 3072, it takes 32 calls to reach 4096; the step advances only on the call that lands
            // on exactly 4096.
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 + 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 4096 ? 1u : 0u;
            if (c.V0 != 0ul) goto L_8007E7B0;
            c.V0 = 4096;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        L_8007E7B0:
            c.V0 = 4096;
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = 4096;
            if (c.V1 != c.V0) goto L_8007E970;
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_8007E96C;
        L_8007E7A0:
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 - 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 2049 ? 1u : 0u;
            if (c.V0 == 0ul) goto L_8007E7B4;
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        L_8007E7B4:
            c.V0 = 2048;
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = 2048;
            if (c.V1 != c.V0) goto L_8007E970;
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_8007E96C;
        L_8007E7F8:
            c.V0 = 2147942400u;
            // Step 3 waits while the signed global word at 12028 is 4 or more. In that case it
            // returns at once, and nothing in the drawing tail runs this call.
            c.V0 = mem.ReadU32((uint)(c.V0 + 12028));
            c.V0 = (int)c.V0 < 4 ? 1u : 0u;
            if (c.V0 == 0ul) goto L_8007F050;
            // Global 12020 is set to 8192 when +136 is zero, otherwise to 32768. Global 12028 is
            // then set to 3 and the step moves to 4.
            c.V0 = mem.ReadU8((uint)(c.S1 + 136));
            if (c.V0 != 0ul) goto L_8007E81C;
            c.V0 = 8192;
            goto L_8007E7E0;
        L_8007E81C:
            c.V0 = 32768;
        L_8007E7E0:
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12020), c.V0);
            c.V0 = 3;
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_8007E96C;
        L_8007E86A:
            c.V0 = mem.ReadU8((uint)(c.S1 + 136));
            if (c.V0 != 0ul) goto L_8007E87C;
            c.V0 = 8192;
            goto L_8007E880;
        L_8007E87C:
            c.V0 = 32768;
        L_8007E880:
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12020), c.V0);
            // S0 keeps the address of global 12028 so that it can be cleared after the near check.
            c.S0 = 2147942400u;
            c.S0 = (uint)(c.S0 + 12028);
            c.V0 = 4;
            mem.WriteU32((uint)(c.S0 + 0), c.V0);
            c.A0 = c.S1;
            c.RA = 2149415840;
            SealedDoorIsNearPlayer_dai(c, m);
            // Step 4 stays put while SealedDoorIsNearPlayer_dai returns nonzero. Once it returns
            // zero, the 1602 call is made, the step becomes 5, and global 12028 is reset to 0.
            if (c.V0 != 0ul) goto L_8007E970;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1602;
            c.RA = 2149415868;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            mem.WriteU32((uint)(c.S0 + 0), unchecked((uint)0));
            goto L_8007E970;
        L_8007E8D4:
            c.V0 = 4;
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12020), unchecked((uint)0));
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At + 12028), c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0ul) goto L_8007E914;
            // With bit 256 clear, +132 falls by 32 per call and is clamped at 3072 once the result
            // drops below 3073. From 4096, this takes 32 calls.
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 - 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 3073 ? 1u : 0u;
            if (c.V0 == 0ul) goto L_8007E92C;
            goto L_8007E93C;
        L_8007E914:
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 + 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 3072 ? 1u : 0u;
            if (c.V0 != 0ul) goto L_8007E92C;
        L_8007E93C:
            c.V0 = 3072;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            goto L_8007E940;
        L_8007E92C:
            c.V0 = 3072;
        L_8007E940:
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = 3072;
            // Nothing more happens until +132 equals 3072 exactly.
            if (c.V1 != c.V0) goto L_8007E970;
            c.V0 = mem.ReadU32((uint)(c.S1 + 100));
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652);
            c.S0 = (uint)(c.V1 + c.V0);
            c.S2 = 0u;
            if (c.S0 == 0ul) goto L_8007E9EC;
        L_8007E9BC:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 4096u;
            if (c.V0 == 0ul) goto L_8007E9D4;
            if (c.S2 == 0ul) goto L_8007E9E0;
        L_8007E9D4:
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_8007E9E0:
            c.S0 = mem.ReadU32((uint)(c.S0 + 0));
            if (c.S0 == 0ul) goto L_8007E9F4;
            c.S2 = (uint)(c.S2 + 1);
            goto L_8007E9BC;
        L_8007E9F4:
            c.S2 = (uint)(c.S2 + 1);
        L_8007E9EC:
            c.V0 = 1;
            mem.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
        L_8007E96C:
            mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
        L_8007E970:
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
        L_8007E490:
            c.V0 = 1;
            c.A0 = 1;
            // In every step other than 1, the function pointers at 2147745792-14304 (called with
            // A0=1, A1=32) and -14300 (called with A0=1, A1=1) are called before the chain is
            // drawn.
            if (c.V1 == c.V0) goto L_8007EAA4;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14304));
            c.A1 = 32;
            c.RA = 2149416188;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14300));
            c.A1 = 1;
            c.RA = 2149416212;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_8007EAA4:
            c.A0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.S1 + 134));
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0ul) goto L_8007EAC4;
            c.A0 = (uint)(c.A0 - c.V1);
            c.S4 = (uint)(c.A0 - 1);
            goto L_8007EAD4;
        L_8007EAC4:
            c.A0 = (uint)(c.A0 - c.V1);
            c.S4 = (uint)(c.A0 + 1);
        L_8007EAD4:
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0 + 0));
            c.V1 = mem.ReadU16((uint)(c.S1 + 132));
            c.S2 = 0u;
            // If the head has no next node, only the last-node update below runs.
            if (c.V0 == 0ul) goto L_8007EEEC;
            c.V0 = (uint)(c.V1 << 16);
            // S3 is +132 read as a signed 16-bit value. T3 records whether S3 is below 3585, and
            // is kept in slot SP+16 across the rcos and rsin calls.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T3 = (int)c.S3 < 3585 ? 1u : 0u;
            mem.WriteU32((uint)(c.SP + 16), c.T3);
            c.V0 = c.V1 & 1023u;
            // FP is (+132 & 1023) >> 4, which lies in 0..63. S6 is a copy of FP and S5 is FP+63.
            // For example, 3584 gives 512>>4 = 32, so S5 = 95; 3072 gives 0.
            c.FP = (uint)(c.V0 >> 4);
            c.S6 = c.FP;
            c.S5 = (uint)(c.FP + 63);
        L_8007EB10:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 8u;
            // Nodes with bit 8 of +50 set are skipped and keep their previous geometry.
            if (c.V0 != 0ul) goto L_8007EFAC;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0ul) goto L_8007EC9C;
            // With bit 256 clear, nodes after the head reuse the head's result: +8 and +32 get S4,
            // and +20 and +44 get S7. Their bytes 4..6 and 28..30 get 63 when S3 is exactly 4096,
            // otherwise FP.
            if (c.S2 == 0ul) goto L_8007EB3C;
            c.V0 = 4096;
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.S4);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.S4);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.S7);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.S7);
            if (c.S3 == c.V0) { c.V0 = 63; goto L_8007ED30; }
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 29), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 30), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 28), (byte)c.S6);
            goto L_8007EFAC;
        L_8007EB3C:
            c.V0 = 4096;
            c.A0 = c.S3;
            c.RA = 2149416396;
            // The head's +8 and +32 become S4 + 2*(rcos(S3)>>8). A cosine result of 2048, for
            // example, adds 16. That sum is kept in S7 for the nodes that follow.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = (uint)(c.S4 + c.V0);
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.S7);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.S7);
            c.RA = 2149416428;
            SoTN_main.rsin(c, m);
            // Subtracts ((rsin(S3)>>4)*3)>>7 from the head's +8 to get +20 and +44. A sine result
            // of 4096 gives 256*3 = 768, and 768>>7 = 6, so 6 is subtracted.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S0 + 8));
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = (uint)(c.V0 - c.V1);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            // When S3 is 3969 or more, +20 and +44 are overridden to +8 plus 1.
            c.V0 = (int)c.S3 < 3969 ? 1u : 0u;
            if (c.V0 != 0ul) goto L_8007EBB0;
            c.V0 = mem.ReadU16((uint)(c.S0 + 8));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        L_8007EBB0:
            c.T3 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = 4;
            if (c.T3 != 0ul) goto L_8007EBD0;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 12;
            goto L_8007EBE0;
        L_8007EBD0:
            c.V0 = 3;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 13;
        L_8007EBE0:
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = 4096;
            // The head's bytes 16..18 and 40..42 get 127-FP, or 63 when S3 is exactly 4096.
            if (c.S3 != c.V0) { c.V0 = 127; goto L_8007ED68; }
            c.V0 = 127;
            c.V0 = 63;
            goto L_8007ED6C;
        L_8007EC9C:
            if (c.S2 != 0ul) { c.V0 = (uint)(c.S7 - 1); goto L_8007ED4C; }
            c.V0 = (uint)(c.S7 - 1);
            c.A0 = c.S3;
            c.RA = 2149416640;
            // The head's +20 and +44 become S4 + 2*(rcos>>8) (also kept in S7). Its +8 and +32
            // become +20 plus the same scaled sine term, so a sine of 4096 adds 6.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = (uint)(c.S4 + c.V0);
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.S7);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.S7);
            c.RA = 2149416672;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S0 + 20));
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            // When S3 is below 2176, +8 and +32 are overridden to +20 minus 1.
            c.V0 = (int)c.S3 < 2176 ? 1u : 0u;
            if (c.V0 == 0ul) { c.V0 = (int)c.S3 < 2560 ? 1u : 0u; goto L_8007ECF8; }
            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
            c.V0 = mem.ReadU16((uint)(c.S0 + 20));
            c.V0 = (uint)(c.V0 - 1);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
        L_8007ECF8:
            if (c.V0 == 0ul) { c.V0 = 4; goto L_8007ED14; }
            c.V0 = 4;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 12;
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
        L_8007ED14:
            c.V0 = (int)c.S3 < 2561 ? 1u : 0u;
            if (c.V0 != 0ul) goto L_8007ED24;
            c.V0 = 2048;
            c.V0 = 3;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 13;
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
        L_8007ED24:
            c.V0 = 2048;
            // The head's bytes 4..6 and 28..30 get 127 when S3 is exactly 2048, otherwise S5
            // (FP+63). The 127 loaded into V0 before the jump is not used on that path.
            if (c.S3 != c.V0) { c.V0 = 127; goto L_8007ED48; }
            c.V0 = 127;
        L_8007ED30:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 29), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 30), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 28), (byte)c.V0);
            goto L_8007EFAC;
        L_8007ED48:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 29), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 30), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 28), (byte)c.S5);
            goto L_8007EFAC;
        L_8007ED4C:
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.S4);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.S4);
            // Later nodes in the bit-256 branch get 63 when S3 is 2048, otherwise 63-FP, in bytes
            // 16..18 and 40..42.
            if (c.S3 == c.V0) { c.V0 = 63; goto L_8007ED6C; }
            c.V0 = 63;
        L_8007ED68:
            c.V0 = (uint)(c.V0 - c.FP);
        L_8007ED6C:
            mem.WriteU8((uint)(c.S0 + 17), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 18), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 16), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 41), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 42), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 40), (byte)c.V0);
        L_8007EFAC:
            c.S0 = mem.ReadU32((uint)(c.S0 + 0));
            c.V0 = mem.ReadU32((uint)(c.S0 + 0));
            if (c.V0 == 0ul) goto L_8007EFC0;
            c.S2 = (uint)(c.S2 + 1);
            goto L_8007EB10;
        L_8007EFC0:
            c.S2 = (uint)(c.S2 + 1);
        L_8007EEEC:
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 86));
            // The last node's +50 is 51 when +86 is nonzero, otherwise 10; +86 is set to 1 by step
            // 5 and cleared by steps 0 and 1. Its +14 follows the entity's +22.
            if (c.V0 != 0ul) { c.V0 = 51; goto L_8007EF0C; }
            c.V0 = 51;
            c.V0 = 10;
        L_8007EF0C:
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 22));
            mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 130));
            // +130 rises by 32 per call. When the new signed value reaches 897 or more, it is
            // replaced by its negative: 896+32 = 928 becomes -928, and counting then starts up
            // from there.
            c.V1 = (uint)(c.V0 + 32);
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 897 ? 1u : 0u;
            mem.WriteU16((uint)(c.S1 + 130), (ushort)c.V1);
            if (c.V0 != 0ul) goto L_8007EF58;
            c.V0 = (uint)(0u - c.V1);
            mem.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
        L_8007EF58:
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 130));
            if ((int)c.V0 < 0) goto L_8007EF6C;
            goto L_8007EF74;
        L_8007EF6C:
            c.V0 = (uint)(0u - c.V0);
        L_8007EF74:
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)(c.V0 + 581);
            mem.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 86));
            // A2 points at a 16-byte entry chosen by the byte at +48. The first 8 bytes of the
            // entry are used when +86 is nonzero, and the second 8 bytes (read at A2+8 below) when
            // it is zero. A1 starts at -24 (4294967272 as unsigned).
            c.A0 = mem.ReadU8((uint)(c.S1 + 48));
            c.S2 = 0u;
            if (c.V0 == 0ul) goto L_8007F02C;
            c.A3 = 2147942400u;
            c.A3 = (uint)(c.A3 + 12430);
            c.V1 = 2149056512u;
            c.V1 = (uint)(c.V1 + 8896);
            c.V0 = c.A0 << 4;
            c.A2 = (uint)(c.V0 + c.V1);
            c.A1 = 4294967272u;
        // Four passes, with y offsets -24, -8, 8 and 24. Row = (y + offset + the global halfword
        // at 12430+4), sign-extended and shifted right by 4. Column = (x + the halfword at 12430)
        // shifted right by 4. The entry's next halfword is stored at the global base word at 12420
        // + 2*(row*W*16 + column), where W is the word at 12430+22. For example, row 5, W 2 and
        // column 3 give element 163, which is byte offset 326.
        L_8007EFFC:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            c.V1 = mem.ReadU16((uint)(c.A3 + 4));
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = mem.ReadU32((uint)(c.A3 + 22));
            c.V0 = (uint)((int)c.V0 >> 20);
            // The product is kept in LO/HI as a 64-bit signed multiply; only the low 32 bits are
            // used in the address.
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16((uint)(c.A2 + 0));
            c.A2 = (uint)(c.A2 + 2);
            c.S2 = (uint)(c.S2 + 1);
            c.S4 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.A3 + 0));
            c.V1 = (uint)(c.S4 + c.V1);
            c.V1 = (uint)(c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V1 + c.V0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 + 12420));
            c.V0 = c.V0 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.V0 + 0), (ushort)c.A0);
            // Stops after the fourth halfword, once S2 reaches 4.
            c.V0 = (int)c.S2 < 4 ? 1u : 0u;
            if (c.V0 == 0ul) goto L_8007F018;
            c.A1 = (uint)(c.A1 + 16);
            goto L_8007EFFC;
        L_8007F018:
            c.A1 = (uint)(c.A1 + 16);
            goto L_8007F050;
        L_8007F02C:
            c.A3 = 2147942400u;
            c.A3 = (uint)(c.A3 + 12430);
            c.V1 = 2149056512u;
            c.V1 = (uint)(c.V1 + 8896);
            c.V0 = c.A0 << 4;
            c.A2 = (uint)(c.V0 + c.V1);
            c.A1 = 4294967272u;
        L_8007F060:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Same address calculation as the loop above, but the value written comes from the
            // second half of the 16-byte entry.
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            c.V1 = mem.ReadU16((uint)(c.A3 + 4));
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = mem.ReadU32((uint)(c.A3 + 22));
            c.V0 = (uint)((int)c.V0 >> 20);
            long product2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.A0 = mem.ReadU16((uint)(c.A2 + 8));
            c.A2 = (uint)(c.A2 + 2);
            c.S2 = (uint)(c.S2 + 1);
            c.S4 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.A3 + 0));
            c.V1 = (uint)(c.S4 + c.V1);
            c.V1 = (uint)(c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V1 + c.V0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 + 12420));
            c.V0 = c.V0 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.V0 + 0), (ushort)c.A0);
            c.V0 = (int)c.S2 < 4 ? 1u : 0u;
            if (c.V0 == 0ul) goto L_8007F0A4;
            c.A1 = (uint)(c.A1 + 16);
            goto L_8007F060;
        L_8007F0A4:
            c.A1 = (uint)(c.A1 + 16);
        L_8007F050:
            c.RA = mem.ReadU32((uint)(c.SP + 60));
            c.FP = mem.ReadU32((uint)(c.SP + 56));
            c.S7 = mem.ReadU32((uint)(c.SP + 52));
            c.S6 = mem.ReadU32((uint)(c.SP + 48));
            c.S5 = mem.ReadU32((uint)(c.SP + 44));
            c.S4 = mem.ReadU32((uint)(c.SP + 40));
            c.S3 = mem.ReadU32((uint)(c.SP + 36));
            c.S2 = mem.ReadU32((uint)(c.SP + 32));
            c.S1 = mem.ReadU32((uint)(c.SP + 28));
            c.S0 = mem.ReadU32((uint)(c.SP + 24));
            c.SP = (uint)(c.SP + 64);
        }
    }
}
