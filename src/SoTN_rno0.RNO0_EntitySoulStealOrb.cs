/*
 * Three per-frame entity routines that each take an entity address in A0 and work on memory
 * reached through PSMemory and the CpuContext registers. RNO0_EntitySoulStealOrb and
 * RNO0_EntityEnemyBlood branch on the halfword step at entity+44: step 0 sets the entity up, step
 * 1 updates it, and any other value just returns. Both first get an index from a function pointer
 * read at a fixed address and keep it at entity+100. That index selects 52-byte records at a fixed
 * base, and a result of -1 destroys the entity instead. RNO0_EntityRoomForeground copies a 20-byte
 * table entry chosen by entity+48 into the entity on step 0, and passes that entry's word +16 to a
 * fixed routine on every call. Each method saves the callee-saved registers it uses and RA in its
 * own stack frame and restores them at one exit label.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0109

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Moves an entity along an angle that turns toward a target, and each frame fills in one
        /// 52-byte record that its setup step obtained. Step 0 gets the record index, sets the
        /// heading and speed, and returns. Step 1 counts frames and speeds up and turns the entity
        /// until byte +72 is set, then destroys it. The offset-2 and offset-6 halfwords and the
        /// target structure at the fixed address plus 13272 decide which way the heading is pushed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntitySoulStealOrb(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 32-byte frame holds S0, S1 and RA at +16, +20 and +24. Every path ends at L3, so
            // these are always restored.
            c.SP = c.SP - 32U;
            mem.WriteU32(c.SP + 20U, c.S1);
            // S1 keeps the entity address for the whole call, because A0 is overwritten before
            // each callee.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24U, c.RA);
            mem.WriteU32(c.SP + 16U, c.S0);
            // Step 0 falls through to setup, step 1 jumps to L0, and any other step goes straight
            // to L3 and does nothing.
            c.V1 = mem.ReadU16(c.S1 + 44U);
            if (c.V1 == 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    // V1 = 16 is the frame count that L0 compares the counter at +130 against.
                    c.V1 = 16U;
                    goto L0;
                }

                c.V1 = 16U;
                goto L3;
            }

            // Calls the function pointer stored at the fixed address with arguments 4 and 1. It
            // then sign-extends the low 16 bits of the result, so 0xFFFF becomes -1.
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14408U);
            c.A1 = 1U;
            c.RA = 2149341244U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 means no record index was produced, and the entity is destroyed
            // through L1.
            if (c.S0 == c.V0)
            {
                goto L1;
            }

            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2628U;
            c.RA = 2149341280U;
            RNO0_InitializeEntity(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400U;
            c.A1 = c.A1 + 13272U;
            // Record offset is index*52, built as ((index*2 + index)*4 + index)*4. For example,
            // index 3 gives ((6+3)*4+3)*4 = 156. With the 28702 displacement this writes offset 50
            // of the record whose base is 28652, the same halfword that step 1 clears.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8U;
            c.At = 2148007936U;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702U, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S1 + 52U);
            c.V1 = 8388608U;
            // The record index is kept at +100 so that step 1 can find the same record again.
            mem.WriteU32(c.S1 + 100U, c.S0);
            mem.WriteU16(c.S1 + 84U, 0);
            // ORs bit 0x800000 into the 32-bit flag word at +52 and leaves its other bits as they
            // were.
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52U, c.V0);
            c.RA = 2149341356U;
            RNO0_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0;
            // A2 = 1 when the signed halfword at +6 is below 113. V1 = 1 when the signed halfword
            // at +2 is below the target's halfword at 13274.
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6U);
            c.A0 = 2147942400U;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274U);
            c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2U);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            // The result is A2 when +2 is left of the target value and !A2 otherwise. For example,
            // +2 below the target with +6 = 200 gives A1 = 0, so a table offset is added to the
            // angle.
            if (c.V1 == 0U)
            {
                c.A1 = c.A2 ^ 1U;
            }
            else
            {
                c.A1 = c.A2 ^ 1U;
                c.A1 = c.A2;
            }

            c.V0 = c.A1 & 65535U;
            if (c.V0 != 0U)
            {
                c.RA = 2149341420U;
                // Random_rno0 & 7 picks one of eight halfwords in the table at the fixed address
                // plus 7352, at a byte offset of 0 to 14. Here the offset is subtracted from the
                // angle to the target, and the other branch adds it.
                Random_rno0(c, m);
                c.V0 = c.V0 & 7U;
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 7352U);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 2149341456U;
                Random_rno0(c, m);
                c.V0 = c.V0 & 7U;
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 7352U);
                c.V0 = c.V0 + c.S0;
            }

            // +124 holds the current heading, +128 the speed (starting at 1024), and +126 the turn
            // rate (starting at 0). Clearing +60 starts the flag that step 1 sets after 16 frames.
            mem.WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.V0 = 1024U;
            mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
            mem.WriteU16(c.S1 + 126U, 0);
            mem.WriteU16(c.S1 + 60U, 0);
            goto L3;
        L0:
            c.V0 = mem.ReadU16(c.S1 + 130U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S1 + 130U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                mem.WriteU16(c.S1 + 60U, (ushort)c.V0);
            }

            // A nonzero byte at +72 ends the orb. If the shared halfword at 12150 is still 0, it
            // is set to 1 and 8 is written to 12152. The entity is destroyed either way.
            c.V0 = mem.ReadU8(c.S1 + 72U);
            if (c.V0 == 0U)
            {
                goto L2;
            }

            c.V1 = 2147942400U;
            c.V1 = c.V1 + 12150U;
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 8U;
                c.At = 2147942400U;
                mem.WriteU16(c.At + 12152U, (ushort)c.V0);
            }

        // L1 serves both a failed record index in step 0 and the end condition in step 1.
        L1:
            c.A0 = c.S1;
            c.RA = 2149341608U;
            DestroyEntity_rno0(c, m);
            goto L3;
        L2:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26U);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = mem.ReadU16(c.S1 + 28U);
                c.V0 = c.V0 + 16U;
                mem.WriteU16(c.S1 + 28U, (ushort)c.V0);
                mem.WriteU16(c.S1 + 26U, (ushort)c.V0);
            }

            // The turn rate at +126 rises by 2 per frame until it reaches 512. The speed at +128
            // rises by 4 per frame until it reaches 2048. Both stop at the first value at or above
            // the limit, because the check comes before the add.
            c.V0 = mem.ReadU16(c.S1 + 126U);
            c.V0 = (uint)(c.V0 < 512U ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = mem.ReadU16(c.S1 + 126U);
                c.V0 = c.V0 + 2U;
                mem.WriteU16(c.S1 + 126U, (ushort)c.V0);
            }

            c.V0 = mem.ReadU16(c.S1 + 128U);
            c.V0 = (uint)(c.V0 < 2048U ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = mem.ReadU16(c.S1 + 128U);
                c.V0 = c.V0 + 4U;
                mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
            }

            c.A1 = 2147942400U;
            c.A1 = c.A1 + 13272U;
            c.A0 = c.S1;
            c.RA = 2149341744U;
            RNO0_GetAngleBetweenEntities(c, m);
            // RNO0_GetNormalizedAngle receives the turn rate, the current heading and the fresh
            // angle to the target, and its result becomes the new heading at +124.
            c.A0 = mem.ReadU16(c.S1 + 126U);
            c.A1 = mem.ReadU16(c.S1 + 124U);
            c.A2 = c.V0 & 65535U;
            c.RA = 2149341760U;
            RNO0_GetNormalizedAngle(c, m);
            c.A1 = mem.ReadU16(c.S1 + 128U);
            c.A0 = c.V0 & 65535U;
            mem.WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.RA = 2149341776U;
            // The fixed routine gets the new heading in A0 and the speed in A1. func_801BAAF0 is
            // then called with the entity.
            Dispatcher.Call(c, m, 2149298656U);
            c.A0 = c.S1;
            c.RA = 2149341784U;
            func_801BAAF0(c, m);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 7464U;
            c.V1 = mem.ReadU32(c.S1 + 100U);
            c.A1 = c.S1;
            // The record base is 28652 + index*52, recomputed from +100. S0 holds it across the
            // following Dispatcher.Call, because S0 is preserved by callees.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149341836U;
            Dispatcher.Call(c, m, 2149296236U);
            c.V0 = 24U;
            mem.WriteU16(c.S0 + 26U, (ushort)c.V0);
            c.V0 = 404U;
            mem.WriteU16(c.S0 + 14U, (ushort)c.V0);
            // Selects an entry by the halfword n at +86. The entry's byte offset is ((n*8 - 8) &
            // 0xFFFF) * 2, so entries are 16 bytes long, n = 1 selects the first, and n = 3 gives
            // offset 32. When n is 0 the mask yields 65528, which puts the offset 131056 bytes
            // past the table start.
            c.V0 = mem.ReadU16(c.S1 + 86U);
            c.V1 = 2149056512U;
            c.V1 = c.V1 + 7368U;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8U;
            c.V0 = c.V0 & 65535U;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // The first two halfwords of the entry are added to the entity's +2 and +6 and written
            // to record +8/+32 and +10/+22. The next two halfwords are added to those results and
            // written to +20/+44 and +34/+46.
            c.V1 = mem.ReadU16(c.S1 + 2U);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2U;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S0 + 32U, (ushort)c.V1);
            mem.WriteU16(c.S0 + 8U, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S1 + 6U);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2U;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S0 + 22U, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10U, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 8U);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2U;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S0 + 44U, (ushort)c.V1);
            mem.WriteU16(c.S0 + 20U, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 10U);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2U;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S0 + 46U, (ushort)c.V1);
            mem.WriteU16(c.S0 + 34U, (ushort)c.V1);
            // Bytes at entry offsets 8, 10, 12 and 14 are each copied to two record fields. Only
            // the low byte of each halfword slot is used.
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.V0 + 2U;
            mem.WriteU8(c.S0 + 36U, (byte)c.V1);
            mem.WriteU8(c.S0 + 12U, (byte)c.V1);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.V0 + 2U;
            mem.WriteU8(c.S0 + 25U, (byte)c.V1);
            mem.WriteU8(c.S0 + 13U, (byte)c.V1);
            c.V1 = mem.ReadU8(c.V0);
            mem.WriteU8(c.S0 + 48U, (byte)c.V1);
            mem.WriteU8(c.S0 + 24U, (byte)c.V1);
            c.V0 = mem.ReadU8(c.V0 + 2U);
            mem.WriteU8(c.S0 + 49U, (byte)c.V0);
            mem.WriteU8(c.S0 + 37U, (byte)c.V0);
            // Copies entity +36 to record +38. Clearing record +50 undoes the 8 that step 0 wrote
            // there.
            c.V0 = mem.ReadU16(c.S1 + 36U);
            mem.WriteU16(c.S0 + 38U, (ushort)c.V0);
            mem.WriteU16(c.S0 + 50U, 0);
        // Single exit: restores RA, S1 and S0 and pops the frame.
        L3:
            c.RA = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }

        /// <summary>
        /// Sets up twelve consecutive 52-byte records as particles that start near the entity's
        /// +2/+6 position and then moves them each frame. The entity also carries its own velocity,
        /// lifetime and size values. Step 0 fills the records and sets a horizontal speed whose
        /// sign depends on the halfword at +48. Step 1 counts down +124, destroys the entity when
        /// that count reaches zero, and otherwise steps all twelve records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 40-byte frame saves S0 through S4 and RA. L6 restores all of them on every exit.
            c.SP = c.SP - 40U;
            mem.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 36U, c.RA);
            mem.WriteU32(c.SP + 32U, c.S4);
            mem.WriteU32(c.SP + 28U, c.S3);
            mem.WriteU32(c.SP + 24U, c.S2);
            mem.WriteU32(c.SP + 16U, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44U);
            if (c.V1 == 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                // Step 1 goes to L2, and any step other than 0 or 1 goes to L6.
                if (c.V1 != c.V0)
                {
                    goto L6;
                }

                goto L2;
            }

            // Like the orb's setup, this takes the record index from a function pointer at a fixed
            // address, here with arguments 17 and 12. A sign-extended -1 sends the entity to
            // destruction at L3.
            c.A0 = 17U;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14368U);
            c.A1 = 12U;
            c.RA = 2149342172U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0)
            {
                goto L3;
            }

            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2628U;
            c.S3 = 768U;
            c.RA = 2149342208U;
            RNO0_InitializeEntity(c, m);
            c.A0 = 2148007936U;
            c.A0 = c.A0 + 28702U;
            // S0 = 28702 + index*52 points at offset 50 of the first record, which is why the loop
            // uses negative displacements. S2 = 12 counts the records, and S3 = 768 sets the
            // spread of launch angles.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            mem.WriteU32(c.S1 + 100U, c.S2);
            c.S2 = 12U;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // S4 holds the halfword at +48 and picks the side for both the particle angles and the
            // entity's own speed.
            c.S4 = mem.ReadU16(c.S1 + 48U);
            c.V0 = 1U;
            // Sets +60 = 1 to allow one pickup check in step 1, +124 = 48 as the lifetime in
            // frames, byte +71 = 8, byte +70 = 0, +36 = 192, and ORs 0x800000 into the flag word
            // at +52.
            mem.WriteU16(c.S1 + 60U, (ushort)c.V0);
            c.V0 = 48U;
            mem.WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.V0 = 8U;
            mem.WriteU8(c.S1 + 71U, (byte)c.V0);
            c.V0 = 192U;
            mem.WriteU16(c.S1 + 36U, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 52U);
            c.V1 = 8388608U;
            mem.WriteU16(c.S1 + 84U, 0);
            mem.WriteU8(c.S1 + 70U, 0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52U, c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.RA = 2149342316U;
                // Each record starts at the entity's +2 and +6 halfwords plus (Random_rno0 & 7) -
                // 5, so the offset is from -5 to +2. Record +16 and +20 are zeroed, and bytes +12
                // and +13 are set to 4.
                Random_rno0(c, m);
                c.V0 = c.V0 & 7U;
                c.V1 = mem.ReadU16(c.S1 + 2U);
                c.V0 = c.V0 - 5U;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 - 42U, (ushort)c.V1);
                c.RA = 2149342340U;
                Random_rno0(c, m);
                c.V1 = 4U;
                c.V0 = c.V0 & 7U;
                c.A0 = mem.ReadU16(c.S1 + 6U);
                c.V0 = c.V0 - 5U;
                mem.WriteU32(c.S0 - 34U, 0U);
                mem.WriteU32(c.S0 - 30U, 0U);
                mem.WriteU8(c.S0 - 38U, (byte)c.V1);
                mem.WriteU8(c.S0 - 37U, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                if (c.S4 == 0U)
                {
                    mem.WriteU16(c.S0 - 40U, (ushort)c.A0);
                }
                else
                {
                    mem.WriteU16(c.S0 - 40U, (ushort)c.A0);
                    c.RA = 2149342392U;
                    Random_rno0(c, m);
                    // The angle passed to the fixed routine is S3 + 3264 when S4 is nonzero and
                    // 2880 - S3 otherwise. S3 drops by 64 per record, so record k gets 4032 - 64k
                    // or 2112 + 64k. The random draw made before this does not affect A0, and its
                    // low four bits then set A1 = 384 + 16*(0..15).
                    c.A0 = c.S3 + 3264U;
                    goto L0;
                }

                c.RA = 2149342408U;
                Random_rno0(c, m);
                c.A0 = 2880U;
                c.A0 = c.A0 - c.S3;
            L0:
                c.V0 = c.V0 & 15U;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 384U;
                c.RA = 2149342432U;
                Dispatcher.Call(c, m, 2149298656U);
                // After the fixed routine returns, the entity words at +8 and +12 are copied into
                // record +24 and +28.
                c.V0 = mem.ReadU32(c.S1 + 8U);
                mem.WriteU32(c.S0 - 26U, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 12U);
                c.A0 = mem.ReadU32(c.S0 - 26U);
                // Adding 63 to a negative value before the arithmetic shift by 6 gives signed
                // division by 64 rounded toward zero. For example, -640 becomes -577, which shifts
                // to -10, and the negated result 10 is stored at record +40.
                if ((int)c.A0 >= 0)
                {
                    mem.WriteU32(c.S0 - 22U, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 - 22U, c.V0);
                    c.A0 = c.A0 + 63U;
                }

                // The product with 0x2AAAAAAB keeps the high word, which is about x/6, and shifts
                // it right by 3. Subtracting x >> 31 rounds negative values toward zero, so the
                // result is x/48. For example, x = 4800 gives 100, and record +44 gets 3072 - 100
                // = 2972.
                c.V0 = 715784192U;
                c.V1 = mem.ReadU32(c.S0 - 22U);
                c.V0 = c.V0 | 43691U;
                var __mult0_result = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)__mult0_result;
                c.HI = (uint)(__mult0_result >> 32);
                c.S3 = c.S3 - 64U;
                c.S2 = c.S2 - 1U;
                c.V0 = (uint)((int)c.A0 >> 6);
                c.V0 = 0U - c.V0;
                c.V1 = (uint)((int)c.V1 >> 31);
                mem.WriteU32(c.S0 - 10U, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0U - c.V0;
                c.V0 = c.V0 + 3072U;
                mem.WriteU32(c.S0 - 6U, c.V0);
                c.RA = 2149342536U;
                Random_rno0(c, m);
                // Record +32 and +34 both get 7 to 14. +32 is a countdown and +34 is the value it
                // reloads from.
                c.V0 = c.V0 & 7U;
                c.V0 = c.V0 + 7U;
                mem.WriteU16(c.S0 - 16U, (ushort)c.V0);
                mem.WriteU16(c.S0 - 18U, (ushort)c.V0);
                c.V0 = 128U;
                mem.WriteU8(c.S0 - 46U, (byte)c.V0);
                c.V0 = 16U;
                mem.WriteU8(c.S0 - 44U, (byte)c.V0);
                mem.WriteU8(c.S0 - 45U, 0);
                c.V1 = mem.ReadU16(c.S1 + 36U);
                c.V0 = 2U;
                // Record +50 is set to 2. The loop ends after the twelfth record, without
                // advancing S0 past it.
                mem.WriteU16(c.S0 + 0U, (ushort)c.V0);
                if (c.S2 == 0U)
                {
                    mem.WriteU16(c.S0 - 12U, (ushort)c.V1);
                    break;
                }

                mem.WriteU16(c.S0 - 12U, (ushort)c.V1);
                c.S0 = c.S0 + 52U;
            }

            // A nonzero S4 sets the entity's +8 word to 0x14000 (81920) and +128 to -512. A zero
            // S4 sets +8 to -81920 and +128 to +512. The +12 word is cleared in both cases.
            if (c.S4 == 0U)
            {
                c.V0 = 65536U;
            }
            else
            {
                c.V0 = 65536U;
                c.V0 = c.V0 | 16384U;
                mem.WriteU32(c.S1 + 8U, c.V0);
                c.V0 = 4294966784U;
                goto L1;
            }

            c.V0 = 4294836224U;
            c.V0 = c.V0 | 49152U;
            mem.WriteU32(c.S1 + 8U, c.V0);
            c.V0 = 512U;
        L1:
            mem.WriteU32(c.S1 + 128U, c.V0);
            mem.WriteU32(c.S1 + 12U, 0U);
            goto L6;
        L2:
            c.V0 = mem.ReadU16(c.S1 + 124U);
            c.V0 = c.V0 - 1U;
            mem.WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.V0 = c.V0 & 65535U;
            if (c.V0 != 0U)
            {
                goto L4;
            }

        L3:
            c.A0 = c.S1;
            c.RA = 2149342688U;
            DestroyEntity_rno0(c, m);
            goto L6;
        L4:
            c.V0 = mem.ReadU16(c.S1 + 60U);
            if (c.V0 == 0U)
            {
                c.V1 = 33554432U;
            }
            else
            {
                c.V1 = 33554432U;
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 + 12076U);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0U)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.V0 = mem.ReadU32(c.S1 + 8U);
                    c.V1 = mem.ReadU32(c.S1 + 128U);
                    c.S0 = mem.ReadU16(c.S1 + 2U);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S1 + 8U, c.V0);
                    c.RA = 2149342760U;
                    func_801BAAF0(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 2U);
                    // The 16-bit change in the offset-2 halfword is made non-negative by testing
                    // its sign after shifting left 16. While +124 is at least 17, that change adds
                    // to +126, and bytes +70 and +71 become +126/2 and +126/4 + 8. For example,
                    // +126 = 40 gives 20 and 18. Once +124 is below 17, +60 is cleared.
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = 0U - c.V1;
                    }

                    c.V0 = mem.ReadU16(c.S1 + 124U);
                    c.V0 = (uint)(c.V0 < 17U ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 126U);
                        c.V0 = c.S0 + c.V0;
                        mem.WriteU16(c.S1 + 126U, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 126U);
                        c.V1 = mem.ReadU16(c.S1 + 126U);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8U;
                        mem.WriteU8(c.S1 + 70U, (byte)c.V0);
                        mem.WriteU8(c.S1 + 71U, (byte)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 60U, 0);
                    }

                    // A nonzero byte at +72 claims the shared halfword at 12150 if it is still 0,
                    // setting it to 1 and writing 8 to 12152. The routine called with 60 and 4
                    // doubles 12152 to 16 when it returns nonzero. The word at 12080 is then
                    // incremented. A zero byte jumps to L5 and skips the clear of +60 that
                    // follows.
                    c.V0 = mem.ReadU8(c.S1 + 72U);
                    if (c.V0 == 0U)
                    {
                        goto L5;
                    }

                    c.V1 = 2147942400U;
                    c.V1 = c.V1 + 12150U;
                    c.V0 = mem.ReadU16(c.V1);
                    if (c.V0 != 0U)
                    {
                        c.A0 = 60U;
                    }
                    else
                    {
                        c.A0 = 60U;
                        c.V0 = 1U;
                        mem.WriteU16(c.V1, (ushort)c.V0);
                        c.V1 = 2147745792U;
                        c.V1 = mem.ReadU32(c.V1 - 14236U);
                        c.V0 = 8U;
                        c.At = 2147942400U;
                        mem.WriteU16(c.At + 12152U, (ushort)c.V0);
                        c.A1 = 4U;
                        c.RA = 2149342936U;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0U)
                        {
                            c.V0 = 2147942400U;
                            c.V0 = mem.ReadU16(c.V0 + 12152U);
                            c.V0 = c.V0 << 1;
                            c.At = 2147942400U;
                            mem.WriteU16(c.At + 12152U, (ushort)c.V0);
                        }
                    }

                    c.V1 = 2147942400U;
                    c.V1 = c.V1 + 12080U;
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU32(c.V1, c.V0);
                }

                mem.WriteU16(c.S1 + 60U, 0);
            }

        L5:
            c.A0 = 2148007936U;
            c.A0 = c.A0 + 28684U;
            c.V1 = mem.ReadU32(c.S1 + 100U);
            c.S2 = 12U;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Velocity words +24/+28 grow by the acceleration words +40/+44, and the
                // accumulators +16/+20 grow by the new velocity. Halfwords +18 and +22 lie inside
                // those accumulators: the position is written into them before the add, and the
                // result read from them after the add becomes the new +8/+10 position.
                c.V0 = mem.ReadU16(c.A2 - 24U);
                c.V1 = mem.ReadU16(c.A2 - 22U);
                c.A0 = mem.ReadU32(c.A2 + 8U);
                c.A1 = mem.ReadU32(c.A2 + 12U);
                mem.WriteU16(c.A2 - 14U, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A2 - 8U);
                mem.WriteU16(c.A2 - 10U, (ushort)c.V1);
                c.V1 = mem.ReadU32(c.A2 - 4U);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.A2 - 8U, c.V0);
                c.V0 = mem.ReadU32(c.A2 - 16U);
                c.A0 = mem.ReadU32(c.A2 - 8U);
                c.V1 = c.V1 + c.A1;
                mem.WriteU32(c.A2 - 4U, c.V1);
                c.V1 = mem.ReadU32(c.A2 - 12U);
                c.A1 = mem.ReadU32(c.A2 - 4U);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.A2 - 16U, c.V0);
                c.A0 = mem.ReadU16(c.A2 - 14U);
                c.V0 = mem.ReadU16(c.A2 + 0U);
                c.V1 = c.V1 + c.A1;
                mem.WriteU32(c.A2 - 12U, c.V1);
                c.V1 = mem.ReadU16(c.A2 - 10U);
                // The countdown at +32 is checked only in its low 16 bits. When it reaches 0 while
                // byte +12 is nonzero, bytes +12 and +13 each drop by one. If the new +12 is even,
                // positions +8 and +10 each grow by 1. For example, starting from 4 the bump
                // happens at 2 and at 0. The reload from +34 happens only in that branch.
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.A2 + 0U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                mem.WriteU16(c.A2 - 24U, (ushort)c.A0);
                if (c.V0 != 0U)
                {
                    mem.WriteU16(c.A2 - 22U, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.A2 - 22U, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.A2 - 20U);
                    if (c.V0 != 0U)
                    {
                        c.V0 = mem.ReadU8(c.A2 - 19U);
                        c.V1 = mem.ReadU8(c.A2 - 20U);
                        c.V0 = c.V0 - 1U;
                        c.V1 = c.V1 + 255U;
                        mem.WriteU8(c.A2 - 20U, (byte)c.V1);
                        c.V1 = c.V1 & 1U;
                        if (c.V1 != 0U)
                        {
                            mem.WriteU8(c.A2 - 19U, (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU8(c.A2 - 19U, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.A2 - 24U);
                            c.V1 = mem.ReadU16(c.A2 - 22U);
                            c.V0 = c.V0 + 1U;
                            c.V1 = c.V1 + 1U;
                            mem.WriteU16(c.A2 - 24U, (ushort)c.V0);
                            mem.WriteU16(c.A2 - 22U, (ushort)c.V1);
                        }

                        c.V0 = mem.ReadU16(c.A2 + 2U);
                        mem.WriteU16(c.A2 + 0U, (ushort)c.V0);
                    }
                }

                c.S2 = c.S2 - 1U;
                if (c.S2 == 0U)
                {
                    break;
                }

                c.A2 = c.A2 + 52U;
            }

            c.A2 = c.A2 + 52U;
        L6:
            c.RA = mem.ReadU32(c.SP + 36U);
            c.S4 = mem.ReadU32(c.SP + 32U);
            c.S3 = mem.ReadU32(c.SP + 28U);
            c.S2 = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntityRoomForeground(CpuContext c, IMemory m)
        {
            // The 32-byte frame saves S0, S1 and RA. This method has only one path, so it always
            // reaches the restore at the end.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32U;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24U, c.RA);
            mem.WriteU32(c.SP + 20U, c.S1);
            // S1 = the fixed table address plus 7500 plus n*20, where n is the halfword at +48,
            // computed as (n*4 + n)*4. For example, n = 3 selects the entry at 60.
            c.V1 = mem.ReadU16(c.S0 + 48U);
            c.A0 = mem.ReadU16(c.S0 + 44U);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512U;
            c.V1 = c.V1 + 7500U;
            // A nonzero step skips setup and goes straight to the final call.
            if (c.A0 != 0U)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2736U;
                c.RA = 2149343356U;
                RNO0_InitializeEntity(c, m);
                // The entry's halfwords 0, 2, 4 and 6 go to entity +84, +36, +90 and +22, and its
                // bytes at 8 and 10 go to +25 and +24.
                c.V0 = mem.ReadU16(c.S1 + 0U);
                mem.WriteU16(c.S0 + 84U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2U);
                mem.WriteU16(c.S0 + 36U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 4U);
                mem.WriteU16(c.S0 + 90U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6U);
                mem.WriteU16(c.S0 + 22U, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 8U);
                mem.WriteU8(c.S0 + 25U, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 10U);
                mem.WriteU8(c.S0 + 24U, (byte)c.V0);
                // Only a nonzero word at entry+12 replaces the flag word at +52. A zero leaves the
                // value that RNO0_InitializeEntity set.
                c.V0 = mem.ReadU32(c.S1 + 12U);
                if (c.V0 != 0U)
                {
                    mem.WriteU32(c.S0 + 52U, c.V0);
                }

                // For n of 5 or more, +30 is set to 2048 and bit 4 is ORed into byte +25, after
                // that byte was copied from the entry.
                c.V0 = mem.ReadU16(c.S0 + 48U);
                c.V0 = (uint)(c.V0 < 5U ? 1 : 0);
                if (c.V0 != 0U)
                {
                    c.V1 = 2048U;
                }
                else
                {
                    c.V1 = 2048U;
                    c.V0 = mem.ReadU8(c.S0 + 25U);
                    mem.WriteU16(c.S0 + 30U, (ushort)c.V1);
                    c.V0 = c.V0 | 4U;
                    mem.WriteU8(c.S0 + 25U, (byte)c.V0);
                }
            }

            // On every call, including the setup call, the fixed routine gets the entry's word +16
            // in A0 and the entity in A1. The orb's step 1 calls the same routine with a table
            // address and the entity.
            c.A0 = mem.ReadU32(c.S1 + 16U);
            c.A1 = c.S0;
            c.RA = 2149343496U;
            Dispatcher.Call(c, m, 2149296236U);
            c.RA = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }
    }
}
