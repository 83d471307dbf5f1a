/*
 * Runs one update of the entity record whose address arrives in A0 and is kept in S1 for the whole
 * call. It picks a handler from the 16-bit step at +44. The handlers change the entity, a chain of
 * 52-byte nodes selected by the index at +100, and words at 0x80070000+12020 and +12028, and most
 * of them advance the step. Most paths then run a shared tail. The tail sets node positions and
 * bytes from the signed angle at +132 using rcos and rsin, swings +130 to change +22, and writes
 * four halfwords into a grid whose base is read from 0x80070000+12420. Callee-saved registers live
 * in a 64-byte stack frame that is restored at L_80256674.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rnz0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySealedDoor_rnz0(CpuContext c, IMemory m) {
            // The IMemory is cast to the concrete PSMemory type once, and every read and write
            // below goes through that cast reference.
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 64-byte frame. Offsets 24..60 hold the saved registers, and offset 16
            // holds a spill slot used by the rendering loop.
            c.SP -= 64u;
            // S1 has to be saved before it is overwritten with the entity pointer, because the
            // epilogue restores it from SP+28.
            mem.WriteU32(c.SP + 28u, (uint)c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 60u, (uint)c.RA);
            mem.WriteU32(c.SP + 56u, (uint)c.FP);
            mem.WriteU32(c.SP + 52u, (uint)c.S7);
            mem.WriteU32(c.SP + 48u, (uint)c.S6);
            mem.WriteU32(c.SP + 44u, (uint)c.S5);
            mem.WriteU32(c.SP + 40u, (uint)c.S4);
            mem.WriteU32(c.SP + 36u, (uint)c.S3);
            mem.WriteU32(c.SP + 32u, (uint)c.S2);
            mem.WriteU32(c.SP + 24u, (uint)c.S0);
            // V1 holds the step, and d1 also reads it. A step of 6 or more skips every handler and
            // goes straight to the shared tail.
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)((c.V1 < 6u) ? 1 : 0);
            if(c.V0 == 0) goto d1;
            // Start of jump table for switch on the entity step
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU32(c.At - 20804);
            // The table word for the step is compared with each handler's address. A match jumps
            // straight to the C# label, so the dispatcher is only used for a word that matches
            // none of them.
            var jumpQuery = c.V0;
            if(jumpQuery == 2149316852u) goto L_801BF8F4;
            if(jumpQuery == 2149317696u) goto L_801BFC40;
            if(jumpQuery == 2149318308u) goto L_801BFEA4;
            if(jumpQuery == 2149318484u) goto L_801BFF54;
            if(jumpQuery == 2149318568u) goto L_801BFFA8;
            if(jumpQuery == 2149318672u) goto L_801C0010;
            if(jumpQuery == 2149321360u) goto L_801C0A90;
            // Unknown jump address, call dispatcher
            Dispatcher.Call(c, m, c.V0);
            // No return from jump table
            return;
        // Step 0: one-time setup. InitializeEntity gets a pointer to data at 0x80180000+2520, and
        // then the fields the later steps read are seeded.
        L_801BF8F4:
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 2520);
            c.RA = 2149316868u;
            InitializeEntity_rnz0(c, m);
            c.V0 = 1u;
            // +86 is set to 1 here, and the shared tail reads it. A non-zero value picks end-node
            // value 51 over 10 and picks the first half of the 16-byte tile row over the second.
            mem.WriteU16((uint)(c.S1 + 84), (ushort)0);
            mem.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 13308));
            c.V0 = 579u;
            mem.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            mem.WriteU16((uint)(c.S1 + 20), (ushort)0);
            // +36 gets the halfword at 0x80070000+13308 minus 32. Chain nodes get the same derived
            // value at +38 below.
            c.V1 = (uint)(c.V1 - 32);
            mem.WriteU16((uint)(c.S1 + 36), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = (uint)(c.V0 + 31);
            c.V1 = c.V1 & 256u;
            // Bit 0x100 of +48 selects the mirrored layout everywhere in this method. Here it
            // makes the offset stored at +134 equal to -4 when set (0xFFFC as 16 bits) and +4 when
            // clear.
            if(c.V1 == 0) goto d2;
            mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
            c.V0 = 4294967292u;
            goto L_80925584;
        d2:
            mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
            c.V0 = 4u;
        L_80925584:
            mem.WriteU16((uint)(c.S1 + 134), (ushort)c.V0);
            // +2 is shifted by the +134 offset. The 16-bit store wraps, so 0xFFFC acts as -4, for
            // example 100 becomes 96.
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.S1 + 134));
            c.A0 = 4u;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
            c.V0 = 0x80040000u;
            // Calls through the function pointer stored at 0x80040000-14408 with A0=4 and A1=4.
            // The 16-bit result is sign-extended so that 0xFFFF compares equal to -1.
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 4u;
            c.RA = 2149316988u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V0))));
            c.V1 = 4294967295u;
            // A result of -1 is still stored at +100. The method then calls 2149253148 with the
            // entity and leaves through the epilogue, so no chain setup or tail runs.
            if(c.V0 != c.V1) goto d3;
            mem.WriteU32((uint)(c.S1 + 100), c.V0);
            c.A0 = c.S1;
            c.RA = 2149317016u;
            Dispatcher.Call(c, m, 2149253148u);
            goto L_80256674;
        d3:
            mem.WriteU32((uint)(c.S1 + 100), c.V0);
            // The node address is 0x80080000+28652 + index*52. The shifts and adds give 2v, 3v,
            // 12v, 13v and then 52v, so index 2 lands at base+104.
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.T1 = 0x80180000u;
            c.T1 = (uint)(c.T1 + 7308);
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S1 + 52));
            // Sets bit 23 (0x800000) of the 32-bit word at +52 and leaves its other bits
            // unchanged.
            c.V1 = 8388608u;
            c.V0 = c.V0 | c.V1;
            c.V1 = mem.ReadU16((uint)(c.S1 + 6));
            c.S2 = 0u;
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            // The first word of each node links to the next node. If the first node's link is
            // zero, the loop is skipped and only the final-node setup at d4 runs.
            c.V0 = mem.ReadU32((uint)(c.S0));
            // T0 and A3 are +6 minus 31 and +6 plus 31. Each looped node uses them as its two
            // values at +10/+22 and +34/+46.
            c.T0 = (uint)(c.V1 - 31);
            if(c.V0 == 0) goto d4;
            c.A3 = (uint)(c.V1 + 31);
            c.T2 = 127u;
            // T1 points at an 8-byte source record and A2 points at its last byte. A2-6..A2
            // therefore read bytes 1..7, and both pointers step by 8 for each node.
            c.A2 = (uint)(c.T1 + 7);
        // The loop fills every node whose link is non-zero. The last node in the chain, whose link
        // is zero, is left for d4.
        L_802556E4:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8((uint)(c.T1));
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 -6));
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 -5));
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 -4));
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 -3));
            mem.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 -2));
            mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.A2 -1));
            mem.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
            c.V1 = mem.ReadU8((uint)(c.A2));
            c.V0 = 21u;
            mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V0 = 578u;
            mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
            mem.WriteU8((uint)(c.S0 + 49), (byte)c.V1);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16((uint)(c.V0 + 13308));
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.A3);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.A3);
            c.V0 = (uint)(c.V0 - 32);
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            if(c.S2 != 0) goto L_80255A00;
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.T0);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.A3);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.A3);
        L_80255A00:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.T2);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.T2);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.T2);
            c.V1 = mem.ReadU32((uint)(c.S0 + 4));
            c.A0 = mem.ReadU32((uint)(c.S0 + 4));
            c.A1 = mem.ReadU32((uint)(c.S0 + 4));
            c.V0 = 6u;
            // Each looped node starts with 6 at +50. Bit 8 is then ORed in for node 2 when bit
            // 0x100 of +48 is clear, or for node 1 when it is set. The rendering loop skips any
            // node with bit 8 set.
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU32((uint)(c.S0 + 16), c.V1);
            mem.WriteU32((uint)(c.S0 + 28), c.A0);
            mem.WriteU32((uint)(c.S0 + 40), c.A1);
            if(c.S2 != c.V0) goto d6;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0) goto d6;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        d6:
            c.V0 = 1u;
            c.A2 = (uint)(c.A2 + 8);
            if(c.S2 != c.V0) goto L_80255BC8;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 == 0) goto L_80255BC8;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        L_80255BC8:
            c.S2 = (uint)(c.S2 + 1);
            // S0 moves to the next node before its link is tested. When the loop exits, S0 is the
            // last node, which is why d4 writes to S0.
            c.S0 = mem.ReadU32((uint)(c.S0));
            c.V0 = mem.ReadU32((uint)(c.S0));
            if(c.V0 == 0) goto d13;
            c.T1 = (uint)(c.T1 + 8);
            goto L_802556E4;
        d13:
            c.T1 = (uint)(c.T1 + 8);
        // The last node gets fixed byte values. Its +8/+32 and +20/+44 are 8 either side of the
        // entity's +2, its +10/+22 and +34/+46 are 36 either side of +6, and it gets 51 at +50.
        d4:
            c.V0 = 21u;
            mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V1 = mem.ReadU16((uint)(c.S1 + 22));
            c.V0 = 64u;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 80u;
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = 72u;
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
            c.V0 = 170u;
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = 51u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V1 = (uint)(c.V1 + 36);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V1);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V1);
            c.RA = 2149317600u;
            // SealedDoorIsNearPlayer decides between opening now and waiting. A zero result goes
            // to step 1's body with A0 already set to the entity.
            SealedDoorIsNearPlayer_rnz0(c, m);
            c.A0 = c.S1;
            if(c.V0 == 0) goto L_80925848;
            // The angle at +132 starts at 4096 when bit 0x100 is clear and at 2048 when it is set.
            // The second test of the same bit can only fall through to d18.
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0) goto d16;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V1 = 4096u;
            c.V0 = c.V0 & 256u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V1);
            if(c.V0 == 0) goto d18;
        d16:
            c.V0 = 2048u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        d18:
            c.V0 = 24u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12028), (uint)c.V0);
            c.V0 = 4u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 13284), 0u);
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12020), 0u);
            mem.WriteU16((uint)(c.S1 + 86), (ushort)0);
            goto L_80925A38;
        // Step 1: the waiting state. Step 0 also falls into it when the entity is not near the
        // player, and step 5 returns here.
        L_801BFC40:
            c.A0 = c.S1;
        L_80925848:
            c.A1 = 8u;
            c.A2 = 32u;
            c.A3 = 5u;
            c.RA = 2149317716u;
            // Calls 2149257424 with the entity plus 8, 32 and 5 in A1..A3. The angle is then reset
            // to 3072, which is where step 5 also stops.
            Dispatcher.Call(c, m, 2149257424u);
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.V0 = 3072u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.S2 = 0u;
            if(c.V0 == 0) goto d19;
            c.V1 = 6u;
        // Node 0 gets exactly 6 at +50 and every later looped node gets bit 8 ORed in. The final
        // node, reached on exit, is set to 51.
        L_802558D4:
            Interrupts.Poll(c, m);
            if(c.S2 == 0) goto d20;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            goto d21;
        d20:
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V1);
        d21:
            c.S0 = mem.ReadU32((uint)(c.S0));
            c.V0 = mem.ReadU32((uint)(c.S0));
            if(c.V0 == 0) goto d22;
            c.S2 = (uint)(c.S2 + 1);
            goto L_802558D4;
        d22:
            c.S2 = (uint)(c.S2 + 1);
        d19:
            c.V0 = 51u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.S0 = 0x80070000u;
            // If the halfword at 0x80070000+13292 equals the result of 2149254028, nothing else
            // happens this update and the step stays at 1.
            c.S0 = mem.ReadU16((uint)(c.S0 + 13292));
            c.RA = 2149317860u;
            Dispatcher.Call(c, m, 2149254028u);
            if(c.S0 != c.V0) goto d23;
            c.V0 = 25u;
            goto L_80925A3C;
        d23:
            c.V0 = 25u;
            // The door goes on to check the player only when the halfword at 0x80070000+13316 is
            // 1, or is 25 while the word at 0x80040000-13920 is non-zero. Any other value goes to
            // the tail.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 13316));
            if(c.V1 != c.V0) goto d25;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 13920));
            if(c.V0 == 0) goto d25;
            c.V0 = 1u;
            goto d27;
        d25:
            c.V0 = 1u;
            if(c.V1 != c.V0) goto L_80925A3C;
        d27:
            c.A0 = c.S1;
            c.RA = 2149317924u;
            SealedDoorIsNearPlayer_rnz0(c, m);
            if(c.V0 == 0) goto L_80925A3C;
            c.V0 = 0x80090000u;
            // Bit 2 of the byte at 0x80090000+31092 selects opening (d29). Without that bit, the
            // entity spawns a single helper entity instead.
            c.V0 = mem.ReadU8((uint)(c.V0 + 31092));
            c.V0 = c.V0 & 2u;
            if(c.V0 != 0) goto d29;
            c.V0 = mem.ReadU8((uint)(c.S1 + 137));
            // +137 is a one-shot guard. After a helper has been spawned it becomes 1, and later
            // updates skip the spawn.
            if(c.V0 != 0) goto L_80925A3C;
            c.A0 = 0x80080000u;
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149317988u;
            // The spawn needs the slot returned by 2149255308 for the range 0x80080000-10152 to
            // 6016 bytes further on. A zero result spawns nothing and leaves +137 clear, so the
            // next update tries again.
            Dispatcher.Call(c, m, 2149255308u);
            c.S0 = c.V0;
            c.A0 = 14u;
            if(c.S0 == 0) goto d30;
            c.A1 = c.S0;
            c.V0 = 1u;
            mem.WriteU8((uint)(c.S1 + 137), (byte)c.V0);
            c.RA = 2149318016u;
            CreateEntityFromCurrentEntity_rnz0(c, m);
            c.V0 = 128u;
            // The new entity gets 128 at +2, 176 at +6, and the address 0x80180000+7396 at +124.
            mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = 176u;
            mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            c.V0 = 0x80180000u;
            c.V0 = (uint)(c.V0 + 7396);
            mem.WriteU32((uint)(c.S0 + 124), c.V0);
        d30:
            goto L_80925A3C;
        d29:
            c.V0 = mem.ReadU32((uint)(c.S1 + 100));
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 0x80080000u;
            c.V0 = (uint)(c.V0 + 28652);
            c.S0 = (uint)(c.V1 + c.V0);
            c.S2 = 0u;
            if(c.S0 == 0) goto d31;
            c.A0 = 1u;
            c.V1 = 2u;
        L_80255A78:
            Interrupts.Poll(c, m);
            if(c.S2 != c.A0) goto d32;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0) goto d32;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 65527u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        d32:
            if(c.S2 != c.V1) goto d34;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 == 0) goto d34;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 65527u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        d34:
            if(c.S2 != 0) goto d36;
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 65527u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        d36:
            c.S0 = mem.ReadU32((uint)(c.S0));
            if(c.S0 == 0) goto d37;
            c.S2 = (uint)(c.S2 + 1);
            goto L_80255A78;
        d37:
            c.S2 = (uint)(c.S2 + 1);
        d31:
            c.V0 = 2u;
            // Opening resets +86 and writes 0 and 2 to the globals at +12020 and +12028.
            mem.WriteU16((uint)(c.S1 + 86), (ushort)0);
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12020), 0u);
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12028), (uint)c.V0);
            c.RA = 2149318264u;
            Dispatcher.Call(c, m, 2149254028u);
            // +136 becomes 1 when the low bit of the 2149254028 result is 0, and 0 when it is 1.
            // Steps 3 and 4 use it to choose between 8192 and 32768.
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU8((uint)(c.S1 + 136), (byte)c.V0);
            c.V0 = 0x80040000u;
            // Calls the function pointer at 0x80040000-14372 with 1602. Step 4 makes the same call
            // when the entity is no longer near the player.
            c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1602u;
            c.RA = 2149318296u;
            Dispatcher.Call(c, m, c.V0);
            // This path can only be reached from step 1, so the increment stores step 2.
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_80925A38;
        // Step 2: rotates the angle at +132 by 32 per update. It goes up to 4096 when bit 0x100 is
        // clear and down to 2048 when it is set, clamping any overshoot. From 3072 either end
        // takes 32 updates.
        L_801BFEA4:
            c.V0 = 24u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12020), 0u);
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12028), (uint)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0) goto d38;
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 + 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V0))));
            c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
            if(c.V0 != 0) goto d40;
            c.V0 = 4096u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        d40:
            c.V1 = (uint)(((int)((int)(short)mem.ReadU16((uint)(c.S1 + 132)))));
            c.V0 = 4096u;
            // The step only advances on the update where the clamped angle exactly equals its end
            // value.
            if(c.V1 != c.V0) goto L_80925A3C;
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_80925A38;
        d38:
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 - 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V0))));
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if(c.V0 == 0) goto d42;
            c.V0 = 2048u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        d42:
            c.V1 = (uint)(((int)((int)(short)mem.ReadU16((uint)(c.S1 + 132)))));
            c.V0 = 2048u;
            if(c.V1 != c.V0) goto L_80925A3C;
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_80925A38;
        // Step 3: waits while the signed word at 0x80070000+12028 is 4 or more. That wait leaves
        // through the epilogue and skips the shared tail.
        L_801BFF54:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32((uint)(c.V0 + 12028));
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if(c.V0 == 0) goto L_80256674;
            // +136 selects the value for the word at +12020: 8192 when it is 0 and 32768
            // otherwise. The word at +12028 is set to 3.
            c.V0 = mem.ReadU8((uint)(c.S1 + 136));
            if(c.V0 != 0) goto d43;
            c.V0 = 8192u;
            goto d44;
        d43:
            c.V0 = 32768u;
        d44:
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12020), (uint)c.V0);
            c.V0 = 3u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12028), (uint)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            goto L_80925A38;
        // Step 4: rewrites both globals on every update, with 4 at +12028, until
        // SealedDoorIsNearPlayer returns 0.
        L_801BFFA8:
            c.V0 = mem.ReadU8((uint)(c.S1 + 136));
            if(c.V0 == 0) goto d45;
            c.V0 = 32768u;
            goto d46;
        d45:
            c.V0 = 32768u;
            // The first assignment is overwritten, so when +136 is 0 the value is 8192.
            c.V0 = 8192u;
        d46:
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12020), (uint)c.V0);
            c.S0 = 0x80070000u;
            c.S0 = (uint)(c.S0 + 12028);
            c.V0 = 4u;
            mem.WriteU32((uint)(c.S0), c.V0);
            c.A0 = c.S1;
            c.RA = 2149318620u;
            SealedDoorIsNearPlayer_rnz0(c, m);
            if(c.V0 != 0) goto L_80925A3C;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1602u;
            c.RA = 2149318648u;
            // When the player is no longer near, the call at 0x80040000-14372 is made with 1602
            // and the step moves to 5. The word at +12028 is zeroed through S0, which still holds
            // its address.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            mem.WriteU32((uint)(c.S0), 0u);
            goto L_80925A3C;
        // Step 5: brings the angle back to 3072, 32 per update. From 4096 or 2048 this takes 32
        // updates, with a clamp on whichever side it approaches from.
        L_801C0010:
            c.V0 = 4u;
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12020), 0u);
            c.At = 0x80070000u;
            mem.WriteU32((uint)(c.At + 12028), (uint)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0) goto d47;
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 - 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V0))));
            c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
            if(c.V0 == 0) goto d52;
            goto d50;
        d47:
            c.V0 = mem.ReadU16((uint)(c.S1 + 132));
            c.V0 = (uint)(c.V0 + 32);
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V0))));
            c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
            if(c.V0 != 0) goto d52;
        d50:
            c.V0 = 3072u;
            mem.WriteU16((uint)(c.S1 + 132), (ushort)c.V0);
        d52:
            c.V1 = (uint)(((int)((int)(short)mem.ReadU16((uint)(c.S1 + 132)))));
            c.V0 = 3072u;
            if(c.V1 != c.V0) goto L_80925A3C;
            c.V0 = mem.ReadU32((uint)(c.S1 + 100));
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 0x80080000u;
            c.V0 = (uint)(c.V0 + 28652);
            c.S0 = (uint)(c.V1 + c.V0);
            c.S2 = 0u;
            if(c.S0 == 0) goto d53;
        L_80255C44:
            Interrupts.Poll(c, m);
            // Bit 8 is ORed into every node the walk visits, including the last one. The one
            // exception is node 0 when bit 0x1000 of +48 is set.
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 4096u;
            if(c.V0 == 0) goto d54;
            if(c.S2 == 0) goto d55;
        d54:
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 | 8u;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
        d55:
            c.S0 = mem.ReadU32((uint)(c.S0));
            if(c.S0 == 0) goto d56;
            c.S2 = (uint)(c.S2 + 1);
            goto L_80255C44;
        d56:
            c.S2 = (uint)(c.S2 + 1);
        d53:
            c.V0 = 1u;
            mem.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
        L_80925A38:
            mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
        L_80925A3C:
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
        // Steps of 6 or more also arrive here. Every step except 1 makes two calls through the
        // function pointers at 0x80040000-14304 (1, 32) and -14300 (1, 1).
        d1:
            c.V0 = 1u;
            if(c.V1 != c.V0) goto d57;
            c.A0 = 1u;
            goto d58;
        d57:
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14304));
            c.A1 = 32u;
            c.RA = 2149318968u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14300));
            c.A1 = 1u;
            c.RA = 2149318992u;
            Dispatcher.Call(c, m, c.V0);
        d58:
            c.A0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.S1 + 134));
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 == 0) goto d59;
            c.A0 = (uint)(c.A0 - c.V1);
            c.S4 = (uint)(c.A0 - 1);
            goto d60;
        d59:
            c.A0 = (uint)(c.A0 - c.V1);
            c.S4 = (uint)(c.A0 + 1);
        d60:
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0));
            c.V1 = mem.ReadU16((uint)(c.S1 + 132));
            c.S2 = 0u;
            if(c.V0 == 0) goto d61;
            // S3 is the signed angle. The result of S3<3585 is kept at SP+16 because the rcos and
            // rsin calls may change T3.
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V1))));
            c.S3 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V0))));
            c.T3 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            mem.WriteU32((uint)(c.SP + 16), c.T3);
            // FP is the low 10 bits of the angle divided by 16, so it runs from 0 to 63. For
            // example, 3584 gives 512>>4 = 32. S6 holds FP and S5 holds FP+63.
            c.V0 = c.V1 & 1023u;
            c.FP = (uint)(c.V0 >> 4);
            c.S6 = c.FP;
            c.S5 = (uint)(c.FP + 63);
        // Like the setup loop, this loop stops at the node whose link is zero. The last node is
        // handled after d61, and any node with bit 8 of +50 set is left untouched.
        L_80255D64:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V0 = c.V0 & 8u;
            if(c.V0 != 0) goto L_8025620C;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0) goto L_80255EF0;
            c.V0 = 4096u;
            if(c.S2 != 0) goto d62;
            c.A0 = c.S3;
            c.RA = 2149319176u;
            // Only node 0 calls rcos and rsin. It sets S7 to S4 plus twice rcos>>8, so a result of
            // 4096 gives S4+32. Later nodes reuse S7 from node 0.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)(((int)c.V0 >> 8));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.S4 + c.V0);
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.S7);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.S7);
            c.RA = 2149319208u;
            SoTN_main.rsin(c, m);
            // The other pair of values is offset by (rsin>>4)*3>>7. At 4096 that is 256*3>>7 = 6.
            // From angle 3969 up, the pair is forced to one more than +8.
            c.V0 = (uint)(((int)c.V0 >> 4));
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S0 + 8));
            c.V1 = (uint)(((int)c.V1 >> 7));
            c.V0 = (uint)(c.V0 - c.V1);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
            if(c.V0 != 0) goto d63;
            c.V0 = mem.ReadU16((uint)(c.S0 + 8));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        d63:
            c.T3 = mem.ReadU32((uint)(c.SP + 16));
            // An angle of 3585 or more gives bytes 4 and 12. A lower angle gives 3 and 13.
            if(c.T3 != 0) goto d64;
            c.V0 = 4u;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 12u;
            goto d65;
        d64:
            c.V0 = 3u;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 13u;
        d65:
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = 4096u;
            // At exactly 4096 the bytes at +16..+18 and +40..+42 get a flat 63. Otherwise they get
            // 127-FP, and the fall into L_8025620A stores it there.
            if(c.S3 != c.V0) goto d66;
            c.V0 = 63u;
            goto L_8025620A;
        d66:
            c.V0 = 127u;
            goto L_80256208;
        d62:
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.S4);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.S4);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.S7);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.S7);
            if(c.S3 != c.V0) goto d67;
            c.V0 = 63u;
            goto L_802561F8;
        d67:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 29), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 30), (byte)c.S6);
            mem.WriteU8((uint)(c.S0 + 28), (byte)c.S6);
            goto L_8025620C;
        L_80255EF0:
            c.V0 = (uint)(c.S7 - 1);
            if(c.S2 != 0) goto d68;
            c.A0 = c.S3;
            c.RA = 2149319420u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)(((int)c.V0 >> 8));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.S4 + c.V0);
            c.S7 = c.V0;
            c.A0 = c.S3;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.S7);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.S7);
            c.RA = 2149319452u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)(((int)c.V0 >> 4));
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = mem.ReadU16((uint)(c.S0 + 20));
            c.V1 = (uint)(((int)c.V1 >> 7));
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            // In the mirrored layout, an angle below 2176 pins +8/+32 to one less than +20.
            c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
            if(c.V0 == 0) goto d69;
            c.V0 = mem.ReadU16((uint)(c.S0 + 20));
            c.V0 = (uint)(c.V0 - 1);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
        d69:
            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
            if(c.V0 == 0) goto d70;
            c.V0 = 4u;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 12u;
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
        d70:
            c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
            if(c.V0 != 0) goto d72;
            c.V0 = 3u;
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
            c.V0 = 13u;
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
        d72:
            c.V0 = 2048u;
            if(c.S3 != c.V0) goto d73;
            c.V0 = 127u;
            goto L_802561F8;
        d73:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 29), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 30), (byte)c.S5);
            mem.WriteU8((uint)(c.S0 + 28), (byte)c.S5);
            goto L_8025620C;
        L_802561F8:
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 29), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 30), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 28), (byte)c.V0);
            goto L_8025620C;
        d68:
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = 2048u;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.S4);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.S4);
            if(c.S3 != c.V0) goto d74;
            c.V0 = 63u;
            goto L_8025620A;
        d74:
            c.V0 = 63u;
        L_80256208:
            c.V0 = (uint)(c.V0 - c.FP);
        L_8025620A:
            mem.WriteU8((uint)(c.S0 + 17), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 18), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 16), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 41), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 42), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 40), (byte)c.V0);
        L_8025620C:
            c.S0 = mem.ReadU32((uint)(c.S0));
            c.V0 = mem.ReadU32((uint)(c.S0));
            if(c.V0 == 0) goto d75;
            c.S2 = (uint)(c.S2 + 1);
            goto L_80255D64;
        d75:
            c.S2 = (uint)(c.S2 + 1);
        d61:
            c.V0 = (uint)(((int)((uint)(int)(int)(short)mem.ReadU16((uint)(c.S1 + 86)))));
            if(c.V0 == 0) goto d76;
            c.V0 = 51u;
            goto d77;
        d76:
            c.V0 = 51u;
            c.V0 = 10u;
        d77:
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 22));
            mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
            // +130 grows by 32 per update and is negated once it reaches 897 or more. From 896 it
            // goes to 928 and then to -928, which swings its magnitude back and forth between 0
            // and 928.
            c.V0 = mem.ReadU16((uint)(c.S1 + 130));
            c.V1 = (uint)(c.V0 + 32);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)((ushort)c.V1))));
            c.V0 = (uint)((int)c.V0 < 897 ? 1 : 0);
            mem.WriteU16((uint)(c.S1 + 130), (ushort)c.V1);
            if(c.V0 != 0) goto d79;
            c.V0 = 0u - c.V1;
            mem.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
        d79:
            c.V0 = (uint)(((int)((uint)(int)(int)(short)mem.ReadU16((uint)(c.S1 + 130)))));
            if((int)(c.V0) >= 0) goto d80;
            c.V0 = 0u - c.V0;
        d80:
            c.V0 = (uint)(((int)c.V0 >> 8));
            c.V0 = (uint)(c.V0 + 579);
            mem.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            c.V0 = (uint)(((int)((uint)(int)(int)(short)mem.ReadU16((uint)(c.S1 + 86)))));
            // The low byte of +48 picks a 16-byte row at 0x80180000+7332. +86 set uses its first
            // four halfwords. Clear, the second loop uses the four at +8.
            c.A0 = mem.ReadU8((uint)(c.S1 + 48));
            c.S2 = 0u;
            if(c.V0 == 0) goto L_8025666C;
            c.A3 = 0x80070000u;
            c.A3 = (uint)(c.A3 + 12430);
            c.V1 = 0x80180000u;
            c.V1 = (uint)(c.V1 + 7332);
            c.V0 = (uint)(c.A0 << 4);
            c.A2 = (uint)(c.V0 + c.V1);
            // A1 runs -24, -8, 8, 24 over the four writes. Each write uses +6 plus A1 plus the
            // halfword at A3+4, and the value kept is that 16-bit sum arithmetic-shifted right by
            // 4.
            c.A1 = 4294967272u;
        L_802563C0:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            c.V1 = mem.ReadU16((uint)(c.A3 + 4));
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = mem.ReadU32((uint)(c.A3 + 22));
            c.V0 = (uint)(((int)c.V0 >> 20));
            // The row index is multiplied by the word at A3+22. Only the low 32 bits (LO) are
            // used, scaled by 16 and added to the column from +2 plus the halfword at A3, shifted
            // right by 4 the same way.
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16((uint)(c.A2));
            c.A2 = (uint)(c.A2 + 2);
            c.S2 = (uint)(c.S2 + 1);
            c.S4 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.A3));
            c.V1 = (uint)(c.S4 + c.V1);
            c.V1 = (uint)(c.V1 << 16);
            c.V1 = (uint)(((int)c.V1 >> 20));
            c.V0 = c.LO;
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = (uint)(c.V1 + c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32((uint)(c.V1 + 12420));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            // The target is the word at 0x80070000+12420 plus twice the cell index. With row 11,
            // multiplier 4 and column 6, that is base+2*(6+704).
            mem.WriteU16((uint)(c.V0), (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if(c.V0 == 0) goto d81;
            c.A1 = (uint)(c.A1 + 16);
            goto L_802563C0;
        // Same four writes as the loop above, except that each halfword comes from 8 bytes further
        // into the row.
        L_8025666C:
            c.A3 = 0x80070000u;
            c.A3 = (uint)(c.A3 + 12430);
            c.V1 = 0x80180000u;
            c.V1 = (uint)(c.V1 + 7332);
            c.V0 = (uint)(c.A0 << 4);
            c.A2 = (uint)(c.V0 + c.V1);
            c.A1 = 4294967272u;
        L_802566D4:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            c.V1 = mem.ReadU16((uint)(c.A3 + 4));
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = mem.ReadU32((uint)(c.A3 + 22));
            c.V0 = (uint)(((int)c.V0 >> 20));
            long product2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.A0 = mem.ReadU16((uint)(c.A2 + 8));
            c.A2 = (uint)(c.A2 + 2);
            c.S2 = (uint)(c.S2 + 1);
            c.S4 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = mem.ReadU16((uint)(c.A3));
            c.V1 = (uint)(c.S4 + c.V1);
            c.V1 = (uint)(c.V1 << 16);
            c.V1 = (uint)(((int)c.V1 >> 20));
            c.V0 = c.LO;
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = (uint)(c.V1 + c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32((uint)(c.V1 + 12420));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.V0), (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if(c.V0 == 0) goto d81;
            c.A1 = (uint)(c.A1 + 16);
            goto L_802566D4;
        d81:
            c.A1 = (uint)(c.A1 + 16);
        L_80256674:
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
            return;
        // Calls InitializeEntity with the address 0x80180000+2736, then SetStep with 2, then hands
        // control to func_801C1644.
        L_801C0A90:
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 2736);
            c.RA = 2149321376u;
            InitializeEntity_rnz0(c, m);
            c.A0 = 2u;
            c.RA = 2149321384u;
            SetStep_rnz0(c, m);
            func_801C1644(c, m);
        }
    }
}
