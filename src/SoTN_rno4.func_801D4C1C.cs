/*
 * Two per-frame entity update routines, each driven by the 16-bit step value at entity offset 44:
 * step 0 initializes the entity and calls a function pointer read from memory whose 16-bit result
 * is a record index, and step 1 advances an entity already set up. Records are located as base +
 * index * 52 and linked through their first word, so the loops walk the chain until a zero link.
 * The index is saved at entity offset 100 so later steps find the same chain. A -1 index, a faded
 * head record or an expired counter leads to DestroyEntity_rno4. Both methods save RA and the S
 * registers they use in their own stack frame and restore them on every exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        /// <summary>
        /// Takes the entity address in A0 and keeps it in S1. The halfword at offset 48 is split
        /// into a 0xFF00-masked high part (S5, copied to S6) and a low byte (S4) that selects an
        /// 8-byte table row. Step 0 seeds the records. Step 1 calls 0x801CD9B0 and subtracts offset
        /// 124 from offset 12. Every path not destroyed at init ends in the shared fade code at L1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4C1C(CpuContext c, IMemory m)
        {
            PSMemory b = (PSMemory)m;
            // Reserves a 56-byte frame; RA and S0–S6 go to slots 24–52 and are reloaded from the
            // same slots at L3, so both lists must stay in step.
            c.SP = c.SP - 56u;
            b.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            b.WriteU32(c.SP + 52u, c.RA);
            b.WriteU32(c.SP + 48u, c.S6);
            b.WriteU32(c.SP + 44u, c.S5);
            b.WriteU32(c.SP + 40u, c.S4);
            b.WriteU32(c.SP + 36u, c.S3);
            b.WriteU32(c.SP + 32u, c.S2);
            b.WriteU32(c.SP + 24u, c.S0);
            // Example: 0x0105 at offset 48 gives S5 = 0x0100 and S4 = 5.
            c.S4 = b.ReadU16(c.S1 + 48u);
            c.V1 = b.ReadU16(c.S1 + 44u);
            c.S5 = c.S4 & 65280u;
            c.S4 = c.S4 & 255u;
            // Step 0 falls through to initialization, step 1 jumps to L0, and any other step goes
            // straight to the fade code at L1.
            if (c.V1 == 0u) 
            {
                c.S6 = c.S5;
            }
            else 
            {
                c.S6 = c.S5;
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2864u;
            c.RA = 2149403776u;
            RNO4_InitializeEntity(c, m);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = b.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149403800u;
            // Calls the stored function pointer with A0 = 1 and A1 = 1; the low 16 bits,
            // sign-extended, are the record index, and -1 jumps to destroy.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L2;
            }
            // Computes index * 52 with shifts and adds: ((index * 3) * 4 + index) * 4; index 2
            // gives 104, so S0 is the record at base + 104.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.S2 = b.ReadU16(c.S1 + 2u);
            c.S3 = b.ReadU16(c.S1 + 6u);
            // Sets bit 0x800000 in the word at offset 52 and stores the index at offset 100 for
            // later steps.
            c.V0 = b.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            b.WriteU32(c.S1 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            b.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 2149403880u;
            // Jitters the position by 0 to 3. Offset 6 always moves down by rand & 3. Offset 2
            // moves up only when the high byte of offset 48 is 1 to 0x7F, because only then is S5
            // << 16 positive; for 0 or 0x80 and above it moves down.
            SoTN_rno4.Random_rno4(c, m);
            c.V0 = c.V0 & 3u;
            c.S3 = c.S3 - c.V0;
            c.V0 = c.S5 << 16;
            if ((int)(c.V0) > (int)(0u))
            {
                c.RA = 2149403908u;
                SoTN_rno4.Random_rno4(c, m);
                c.V0 = c.V0 & 3u;
                c.S2 = c.S2 + c.V0;
            }
            else 
            {
                c.RA = 2149403928u;
                SoTN_rno4.Random_rno4(c, m);
                c.V0 = c.V0 & 3u;
                c.S2 = c.S2 - c.V0;
            }
            b.WriteU16(c.S1 + 2u, (ushort)(c.S2));
            // Walks the chain until a zero link, giving each record the jittered position at 8 and
            // 10, bytes 96, 96, 128 at offsets 4–6, 2 at bytes 12 and 13, 51 at offset 50, and the
            // entity's offset-36 value plus 2 at offset 38.
            if (c.S0 == 0u)
            {
                b.WriteU16(c.S1 + 6u, (ushort)(c.S3));
            }
            else 
            {
                b.WriteU16(c.S1 + 6u, (ushort)(c.S3));
                c.A0 = 2u;
                c.V1 = 96u;
                c.A2 = 128u;
                c.A1 = 51u;
                do 
                {
                    Interrupts.Poll(c, m);
                    b.WriteU8(c.S0 + 12u, (byte)c.A0);
                    b.WriteU8(c.S0 + 13u, (byte)c.A0);
                    b.WriteU16(c.S0 + 8u, (ushort)(c.S2));
                    b.WriteU16(c.S0 + 10u, (ushort)(c.S3));
                    b.WriteU8(c.S0 + 4u, (byte)c.V1);
                    b.WriteU8(c.S0 + 5u, (byte)c.V1);
                    b.WriteU8(c.S0 + 6u, (byte)c.A2);
                    c.V0 = b.ReadU16(c.S1 + 36u);
                    b.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    c.V0 = c.V0 + 2u;
                    b.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.S0 = b.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Reads the table row at low byte * 8. Offset 8 gets the row's first word plus the
            // sign-extended high part times 16, with the word negated when that high part is
            // positive; offset 12 gets the row's second word. Example: high part 0x0100 gives 256
            // * 16 = 4096 minus the first word; 0xFF00 gives the first word minus 4096.
            c.A1 = c.S4 << 3;
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V1 = b.ReadU32(c.At + 8876u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8876u;
            c.V0 = c.S6 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)(c.V0) > (int)(0u))
            {
                c.V1 = 0u - c.V1;
            }
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            b.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = c.A0 + c.A1;
            c.V1 = b.ReadU32(c.V0 + 4u);
            c.V0 = 16384u;
            // Offset 124 gets 16384, which step 1 subtracts from offset 12 on each later pass.
            b.WriteU32(c.S1 + 124u, c.V0);
            b.WriteU32(c.S1 + 12u, c.V1);
            goto L1;
            // Step 1: calls 0x801CD9B0 with the entity in A0, then lowers offset 12 by offset 124.
            L0:
            c.A0 = c.S1;
            c.RA = 2149404112u;
            Dispatcher.Call(c, m, 0x801CD9B0u);
            c.V0 = b.ReadU32(c.S1 + 12u);
            c.V1 = b.ReadU32(c.S1 + 124u);
            c.V0 = c.V0 - c.V1;
            b.WriteU32(c.S1 + 12u, c.V0);
            // Copies the entity position at offsets 2 and 6 into the head record only, found again
            // from the index at offset 100.
            L1:
            c.S2 = b.ReadU16(c.S1 + 2u);
            c.V1 = b.ReadU32(c.S1 + 100u);
            c.S3 = b.ReadU16(c.S1 + 6u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = b.ReadU8(c.S0 + 6u);
            b.WriteU16(c.S0 + 8u, (ushort)(c.S2));
            // The signed compare sees a 0–255 byte, so only 0–7 counts as faded and falls through
            // to destroy. Otherwise byte 6 drops by 8 (adding 248 wraps in the byte) and bytes 4
            // and 5 drop by 6. Starting from 128 and 96, there are 16 fading passes, and the pass
            // that reads 0 destroys.
            c.V0 = (uint)((int)(c.V0) < (int)(8u) ? 1 : 0);
            if (c.V0 != 0)
            {
                b.WriteU16(c.S0 + 10u, (ushort)(c.S3));
            }
            else 
            {
                b.WriteU16(c.S0 + 10u, (ushort)(c.S3));
                c.V1 = b.ReadU8(c.S0 + 5u);
                c.V0 = b.ReadU8(c.S0 + 6u);
                c.V1 = c.V1 - 6u;
                c.V0 = c.V0 + 248u;
                b.WriteU8(c.S0 + 6u, (byte)c.V0);
                b.WriteU8(c.S0 + 5u, (byte)c.V1);
                b.WriteU8(c.S0 + 4u, (byte)c.V1);
                goto L3;
            }
            // Reached when the init index is -1 or the head record has faded.
            L2:
            c.A0 = c.S1;
            c.RA = 2149404236u;
            SoTN_rno4.DestroyEntity_rno4(c, m);
            L3:
            c.RA = b.ReadU32(c.SP + 52u);
            c.S6 = b.ReadU32(c.SP + 48u);
            c.S5 = b.ReadU32(c.SP + 44u);
            c.S4 = b.ReadU32(c.SP + 40u);
            c.S3 = b.ReadU32(c.SP + 36u);
            c.S2 = b.ReadU32(c.SP + 32u);
            c.S1 = b.ReadU32(c.SP + 28u);
            c.S0 = b.ReadU32(c.SP + 24u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Uses the same step layout at offset 44, taking the start position from offsets 2 (S5)
        /// and 6 (S4). Step 0 seeds the chain with random spread and velocity. Step 1 counts offset
        /// 124 down and moves the records. Any other step returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4E78_rno4(CpuContext c, IMemory m)
        {
            PSMemory b = (PSMemory)m;
            // Reserves a 48-byte frame; slots 16–40 are reloaded at L5.
            c.SP = c.SP - 48u;
            b.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            b.WriteU32(c.SP + 40u, c.RA);
            b.WriteU32(c.SP + 36u, c.S5);
            b.WriteU32(c.SP + 32u, c.S4);
            b.WriteU32(c.SP + 28u, c.S3);
            b.WriteU32(c.SP + 24u, c.S2);
            b.WriteU32(c.SP + 16u, c.S0);
            c.S5 = b.ReadU16(c.S1 + 2u);
            c.V1 = b.ReadU16(c.S1 + 44u);
            c.S4 = b.ReadU16(c.S1 + 6u);
            if (c.V1 == 0u) 
            {
                c.V0 = 1u;
            }
            else 
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L5;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2864u;
            c.RA = 2149404368u;
            RNO4_InitializeEntity(c, m);
            c.A0 = 17u;
            c.V0 = 2147745792u;
            c.V0 = b.ReadU32(c.V0 - 14368u);
            c.A1 = 33u;
            c.RA = 2149404392u;
            // Calls the stored function pointer with A0 = 17 and A1 = 33. A -1 result destroys the
            // entity at once; any other index selects base + index * 52.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L1;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.S2 = 255u;
            c.S3 = 2u;
            c.V0 = 47u;
            // Offset 124 becomes the lifetime counter decremented in step 1.
            b.WriteU16(c.S1 + 124u, (ushort)(c.V0));
            c.V0 = b.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            b.WriteU32(c.S1 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            b.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 115u;
            // Loops until the current record's link is zero. That last record gets only offsets 50
            // and 38 before L2 clears it; each earlier record also gets a random start.
            while (true) 
            {
                Interrupts.Poll(c, m);
                b.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.V0 = b.ReadU16(c.S1 + 36u);
                c.V1 = b.ReadU32(c.S0 + 0u);
                c.V0 = c.V0 + 2u;
                if (c.V1 == 0)
                {
                    b.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                    goto L2;
                }
                b.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                // Clears halfwords 16 and 20. Sets word 28 to entity offset 12 minus rand * 8,
                // offset 22 to the offset-6 value plus 0–15, offset 18 to the offset-2 value from
                // -16 to +15, and countdown 36 to 32–47.
                b.WriteU16(c.S0 + 20u, (ushort)(0u));
                b.WriteU16(c.S0 + 16u, (ushort)(0u));
                c.RA = 2149404516u;
                SoTN_main.rand(c, m);
                c.V1 = b.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                b.WriteU32(c.S0 + 28u, c.V1);
                c.RA = 2149404536u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 15u;
                c.V0 = c.S4 + c.V0;
                b.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.RA = 2149404552u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 31u;
                c.V0 = c.S5 + c.V0;
                c.V0 = c.V0 - 16u;
                b.WriteU16(c.S0 + 18u, (ushort)(c.V0));
                c.RA = 2149404572u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 15u;
                c.V1 = b.ReadU16(c.S0 + 18u);
                c.A0 = b.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 32u;
                b.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                // Bytes 4–6 start at 255 and bytes 12–13 at 2; offsets 8 and 10 copy the values
                // just stored at 18 and 22.
                b.WriteU8(c.S0 + 4u, (byte)c.S2);
                b.WriteU8(c.S0 + 5u, (byte)c.S2);
                b.WriteU8(c.S0 + 6u, (byte)c.S2);
                b.WriteU8(c.S0 + 12u, (byte)c.S3);
                b.WriteU8(c.S0 + 13u, (byte)c.S3);
                b.WriteU16(c.S0 + 8u, (ushort)(c.V1));
                b.WriteU16(c.S0 + 10u, (ushort)(c.A0));
                c.S0 = b.ReadU32(c.S0 + 0u);
                // Reloads 115 because the rand calls overwrote V0; the next pass stores it at
                // offset 50.
                c.V0 = 115u;
            }
            // Step 1 decrements the counter at 124 as 16 bits. Nonzero goes to the motion loop and
            // zero destroys, so 47 from init gives 46 motion passes.
            L0:
            c.V0 = b.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            b.WriteU16(c.S1 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto L3;
            }
            L1:
            c.A0 = c.S1;
            c.RA = 2149404668u;
            SoTN_rno4.DestroyEntity_rno4(c, m);
            goto L5;
            // Shared tail for the zero-link record: clears byte 12 and offsets 8 and 10, and
            // clears bit 8 at offset 50 with mask 65527.
            L2:
            Interrupts.Poll(c, m);
            c.V0 = b.ReadU16(c.S0 + 50u);
            b.WriteU8(c.S0 + 12u, (byte)0u);
            b.WriteU16(c.S0 + 8u, (ushort)(0u));
            b.WriteU16(c.S0 + 10u, (ushort)(0u));
            c.V0 = c.V0 & 65527u;
            b.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            goto L5;
            // Step 1 motion walks the chain from the head found through offset 100 and stops at
            // the zero-link record, which L2 clears on each pass.
            L3:
            c.V0 = b.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            while (true) 
            {
                Interrupts.Poll(c, m);
                c.V0 = b.ReadU32(c.S0 + 0u);
                if (c.V0 == 0)
                {
                    goto L2;
                }
                c.V0 = b.ReadU16(c.S0 + 8u);
                // Decrements countdown 36 and copies offsets 8 and 10 into 18 and 22; when the
                // countdown reaches 0 it sets bit 8 at offset 50.
                c.V1 = b.ReadU16(c.S0 + 36u);
                c.A0 = b.ReadU16(c.S0 + 10u);
                c.V1 = c.V1 - 1u;
                b.WriteU16(c.S0 + 36u, (ushort)(c.V1));
                c.V1 = c.V1 << 16;
                b.WriteU16(c.S0 + 18u, (ushort)(c.V0));
                if (c.V1 != 0u)
                {
                    b.WriteU16(c.S0 + 22u, (ushort)(c.A0));
                }
                else 
                {
                    b.WriteU16(c.S0 + 22u, (ushort)(c.A0));
                    c.V0 = b.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    b.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                }
                // Adds word 28 to word 20, which overlaps halfword 22, so the value later copied
                // to offset 10 moves. Word 28 then drops by 14336 per pass until it is below
                // -32768. From then on it stays fixed, and bytes 4–6 each drop by 4 (adding 252
                // wraps). Example: 0 becomes -14336, -28672 and -43008, and the next pass starts
                // fading.
                c.V0 = b.ReadU32(c.S0 + 20u);
                c.V1 = b.ReadU32(c.S0 + 28u);
                c.A0 = b.ReadU32(c.S0 + 28u);
                c.V0 = c.V0 + c.V1;
                b.WriteU32(c.S0 + 20u, c.V0);
                c.V0 = (uint)((int)(c.A0) < -32768 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 - 14336u;
                }
                else 
                {
                    c.V0 = c.A0 - 14336u;
                    c.V0 = b.ReadU8(c.S0 + 4u);
                    c.V1 = b.ReadU8(c.S0 + 6u);
                    c.V0 = c.V0 + 252u;
                    b.WriteU8(c.S0 + 4u, (byte)c.V0);
                    c.V0 = b.ReadU8(c.S0 + 5u);
                    c.V1 = c.V1 + 252u;
                    b.WriteU8(c.S0 + 6u, (byte)c.V1);
                    c.V0 = c.V0 + 252u;
                    b.WriteU8(c.S0 + 5u, (byte)c.V0);
                    goto L4;
                }
                b.WriteU32(c.S0 + 28u, c.V0);
                // Writes the updated halfwords at 18 and 22 back to offsets 8 and 10 before
                // following the link.
                L4:
                c.V0 = b.ReadU16(c.S0 + 18u);
                c.V1 = b.ReadU16(c.S0 + 22u);
                b.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                b.WriteU16(c.S0 + 10u, (ushort)(c.V1));
                c.S0 = b.ReadU32(c.S0 + 0u);
            }
            L5:
            c.RA = b.ReadU32(c.SP + 40u);
            c.S5 = b.ReadU32(c.SP + 36u);
            c.S4 = b.ReadU32(c.SP + 32u);
            c.S3 = b.ReadU32(c.SP + 28u);
            c.S2 = b.ReadU32(c.SP + 24u);
            c.S1 = b.ReadU32(c.SP + 20u);
            c.S0 = b.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
